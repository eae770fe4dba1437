/*
 * Maps each event name to one multicast delegate; adding a listener combines its handler into that
 * delegate and removing takes it back out.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Named events with typed listeners, reached through NormalSingleton&lt;Messenger&gt;.
/// </summary>
public class Messenger
{
    private Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

    public void AddEventListener<T, U>(string eventType, Action<T, U> handler)
    {
        Delegate d;
        eventTable.TryGetValue(eventType, out d);
        // The first handler added fixes the event's delegate type; for example, after an
        // Action<int,string>, adding an Action<string,int> throws ListenerException.
        if (d != null && d.GetType() != handler.GetType())
        {
            throw new ListenerException("Attempting to add listener with inconsistent signature for event type " + eventType);
        }
        eventTable[eventType] = Delegate.Combine(d, handler);
    }

    public void RemoveEventListener<T, U>(string eventType, Action<T, U> handler)
    {
        Delegate d;
        if (eventTable.TryGetValue(eventType, out d))
        {
            // A name that was never added is ignored; removing the last handler makes
            // Delegate.Remove return null, so the next add accepts any signature again.
            eventTable[eventType] = Delegate.Remove(d, handler);
        }
    }
}
