/*
 * Process-wide event bus. Handlers are stored as (event type, handler) pairs in one list.
 * notifyEvent calls each handler registered for that type, in the order they were registered. A
 * handler can be removed for one type, for every type, or all registrations can be cleared at
 * once.
 */
using UnityEngine;
using System.Collections.Generic;


public class Notifier {
    protected static Notifier _instance;
    protected List<KeyValuePair<NotifierEventType, EventHandler>> eventHandlers = new List<KeyValuePair<NotifierEventType, EventHandler>>();

    private Notifier() { }

    public static Notifier getInstance()
    {
        if (_instance == null)
        {
            _instance = new Notifier();
        }
        return _instance;
    }

    public void addEventHandler(NotifierEventType evt, EventHandler handler)
    {
        // A registration counts as a duplicate only when both the event type and the delegate
        // compare equal. The same handler can still be registered for several event types.
        List<KeyValuePair<NotifierEventType, EventHandler>> duplicates = eventHandlers.FindAll(delegate(KeyValuePair<NotifierEventType, EventHandler> obj)
        {
            return obj.Key == evt && obj.Value == handler;
        });
        if (duplicates.Count > 0)
        {
            return;
        }
        eventHandlers.Add(new KeyValuePair<NotifierEventType, EventHandler>(evt, handler));
    }

    public void removeEventHandler(NotifierEventType evt, EventHandler handler)
    {
        eventHandlers.RemoveAll(delegate(KeyValuePair<NotifierEventType, EventHandler> obj)
        {
			return obj.Key == evt && obj.Value == handler;
        });
    }

    public void removeAllEventHandler(EventHandler handler)
    {
        eventHandlers.RemoveAll(delegate(KeyValuePair<NotifierEventType, EventHandler> obj)
        {
            return obj.Value == handler;
        });
    }

    public void removeAllEventHandlers()
    {
        eventHandlers.Clear();
    }


    public void notifyEvent(NotifierEventType evt, object param)
    {
        // Matching pairs are copied into a new list first. A handler that adds or removes
        // registrations during dispatch therefore does not disturb this loop, but a handler
        // removed mid-dispatch is still called.
        List<KeyValuePair<NotifierEventType, EventHandler>> handlers = eventHandlers.FindAll(delegate(KeyValuePair<NotifierEventType, EventHandler> obj)
        {
            return obj.Key == evt;
        });

        foreach(KeyValuePair<NotifierEventType, EventHandler> item in handlers)
        {
            item.Value(evt, param);
        }
    }
}
