/*
 * Each type maps to one combined delegate; EventHandlerIni drops every handler of every type, so
 * handlers added before it are lost.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// An event bus: RaiseMessage calls every handler added for the message's type.
/// </summary>
public class GameUtils
{
    static Dictionary<Type, Delegate> handlers = new Dictionary<Type, Delegate>();

    public static void EventHandlerIni()
    {
        handlers = new Dictionary<Type, Delegate>();
    }

    public static void AddHandler<T>(Action<T> handler)
    {
        Delegate current;
        handlers.TryGetValue(typeof(T), out current);
        // Combine with no current delegate gives the handler itself; adding one handler twice
        // makes it run twice.
        handlers[typeof(T)] = Delegate.Combine(current, handler);
    }

    public static void RemoveHandler<T>(Action<T> handler)
    {
        Delegate current;
        if (handlers.TryGetValue(typeof(T), out current))
        {
            // This removes one copy, the last one added; once none remain the entry holds null,
            // which RaiseMessage skips.
            handlers[typeof(T)] = Delegate.Remove(current, handler);
        }
    }

    public static void RaiseMessage<T>(T message)
    {
        Delegate current;
        if (handlers.TryGetValue(typeof(T), out current) && current != null)
        {
            ((Action<T>)current)(message);
        }
    }
}
