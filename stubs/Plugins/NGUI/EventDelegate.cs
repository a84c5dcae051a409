// Stands in for NGUI's EventDelegate: a callback kept in a list (UIButton.onClick …) and run when the event fires.
using System;
using System.Collections.Generic;

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    [NonSerialized] Callback mCallback;

    public EventDelegate(Callback call) { mCallback = call; }

    public void Execute()
    {
        if (mCallback != null) mCallback();
    }

    bool Same(Callback call)
    {
        return mCallback != null && mCallback.Equals(call);
    }

    // Runs every delegate of the list, in order.
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate del = list[i];
            if (del != null) del.Execute();
        }
    }

    // Adds the callback unless the list holds it already.
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        foreach (EventDelegate del in list)
            if (del != null && del.Same(callback)) return del;
        EventDelegate added = new EventDelegate(callback);
        list.Add(added);
        return added;
    }

    // Removes the callback from the list; true when it was there.
    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        return list.RemoveAll(del => del != null && del.Same(callback)) > 0;
    }
}
