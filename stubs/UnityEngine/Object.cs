// Stand-in for the Unity engine's Object and GameObject: the members the game's scripts call, over the scene kept by Engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Object does not overload == as Unity's does, so a destroyed object still compares unequal to
    /// null.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static void Destroy(Object obj)
        {
            if (obj == null || obj.destroyed) return;
            obj.destroyed = true;
            Engine.destroyed.Add(obj);
        }

        public static void DestroyObject(Object obj) { Destroy(obj); }

        // An inactive object stands for a prefab: the copy is active, with the original's public fields.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name) { tag = source.tag, active = false };
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                Component made = copy.Attach(component.GetType());
                // Only public fields are copied, and references are kept as they are. Unity also
                // copies serialized private fields and points references to the original's own
                // objects at their copies.
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    field.SetValue(made, field.GetValue(component));
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Unity keeps the original's active state, so there a copy of an inactive object stays
            // inactive.
            copy.active = true;
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool isActive = true;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(typeof(Transform));
            Engine.scene.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        // Awake runs when a component is added to an active object, or when its object is activated.
        public bool active
        {
            get { return isActive; }
            set
            {
                isActive = value;
                if (value) foreach (Component component in components.ToArray()) component.Wake();
            }
        }

        public void SetActiveRecursively(bool state) { active = state; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(string className)
        {
            return AddComponent(AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .First(t => t.Name == className && t.IsSubclassOf(typeof(Component))));
        }

        Component AddComponent(Type type)
        {
            Component component = Attach(type);
            if (isActive) component.Wake();
            return component;
        }

        internal Component Attach(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (Component component in components.ToArray()) received |= Engine.Call(component, methodName);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // The stand-in keeps no hierarchy, so a broadcast reaches this object's components only.
        public void BroadcastMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            SendMessage(methodName, options);
        }

        public static GameObject Find(string name) { return Engine.scene.FirstOrDefault(g => g.active && !g.destroyed && g.name == name); }

        public static GameObject FindGameObjectWithTag(string tag) { return Engine.scene.FirstOrDefault(g => g.active && !g.destroyed && g.tag == tag); }
    }
}
