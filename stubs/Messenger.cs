// Stand-in for the Messenger event script: a broadcast calls every handler added under that exact name,
// and does nothing when nobody listens.
using System;
using System.Collections.Generic;

public static class Messenger
{
    internal static readonly Dictionary<string, Delegate> listeners = new Dictionary<string, Delegate>();

    public static void AddListener(string eventType, Action handler) { Add(eventType, handler); }

    internal static void Add(string eventType, Delegate handler)
    {
        listeners.TryGetValue(eventType, out Delegate added);
        listeners[eventType] = Delegate.Combine(added, handler);
    }

    public static void Broadcast(string eventType)
    {
        if (listeners.TryGetValue(eventType, out Delegate handlers)) ((Action)handlers)();
    }

    // Removes every listener, as between scenes.
    public static void Cleanup() { listeners.Clear(); }
}

public static class Messenger<T>
{
    public static void AddListener(string eventType, Action<T> handler) { Messenger.Add(eventType, handler); }

    public static void Broadcast(string eventType, T arg)
    {
        if (Messenger.listeners.TryGetValue(eventType, out Delegate handlers)) ((Action<T>)handlers)(arg);
    }
}
