// Stand-in for the Unity engine's components (Component, Behaviour, MonoBehaviour, Transform, Rigidbody,
// colliders) and the small types the scripts use beside them. No physics is simulated.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal bool awake, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        internal void Wake()
        {
            if (awake) return;
            awake = true;
            Engine.Call(this, "Awake");
        }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }

        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObject.SendMessage(methodName, options);
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObject.BroadcastMessage(methodName, options);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it calls no OnEnable or OnDisable, as Unity's enabled property
        /// does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Time.time + time)); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public void Translate(Vector3 translation) { position = position + rotation * translation; }
        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Defaults to false here, while Unity's Rigidbody starts with gravity on; nothing reads
        /// it, since no physics runs.
        /// </summary>
        public bool useGravity;
        public Vector3 force;

        public void AddForce(Vector3 force) { this.force = this.force + force; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class MeshCollider : Collider { }

    public class Collision
    {
        public Collider collider;
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
