// Stand-in for the Unity engine's own part, which has no API in Unity: the scene, the frame loop, key presses and
// collisions, driven by the host (the example or a test). Time, Random, Input, KeyCode and Debug sit beside it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static IReadOnlyList<GameObject> objects { get { return scene; } }

        /// <summary>
        /// A frame here calls only Start, Update, due Invoke targets and the audio clock; Unity
        /// also runs FixedUpdate, physics, LateUpdate and rendering each frame.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            keysDown.UnionWith(pressed);
            pressed.Clear();

            List<Behaviour> live = scene.Where(g => g.active).SelectMany(g => g.components).OfType<Behaviour>().ToList();
            foreach (Behaviour b in live.Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (Behaviour b in live.Where(b => b.enabled && b.started && !b.destroyed && b.gameObject.active)) Call(b, "Update");

            foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(due);
                if (!due.target.destroyed && !due.target.gameObject.destroyed) Call(due.target, due.method);
            }
            foreach (AudioSource source in live.OfType<AudioSource>()) source.Advance(deltaTime);

            foreach (Object obj in destroyed)
            {
                if (obj is GameObject g) scene.Remove(g);
                else if (obj is Component c) c.gameObject.components.Remove(c);
            }
            destroyed.Clear();
            keysDown.Clear();
        }

        // The key is down during the next frame.
        public static void PressKey(KeyCode key) { pressed.Add(key); }

        // Physics' part: OnCollisionEnter on the components of both objects, each given the other's collider.
        public static void Collide(GameObject a, GameObject b)
        {
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                Collision collision = new Collision { collider = other.GetComponent<Collider>() };
                foreach (Component component in self.components.ToArray()) Call(component, "OnCollisionEnter", collision);
            }
        }

        public static void Reset()
        {
            scene.Clear();
            destroyed.Clear();
            invokes.Clear();
            pressed.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
        }

        // Calls the method of that name, private ones too, as the engine's messages do; false when there is none.
        internal static bool Call(object target, string name, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo method = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                if (method == null) continue;
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
                return true;
            }
            return false;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
    }

    public static class Debug
    {
        /// <summary>
        /// Prints to standard output, where Unity writes to its own console and log.
        /// </summary>
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }
}
