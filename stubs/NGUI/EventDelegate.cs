// Replaces NGUI: EventDelegate, a callback kept in a list and run by the list's owner; a scene
// holds one as a script's method by name, with the objects (or their members) handed to it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    // An argument: the object itself, or the value of its field or property of that name.
    [Serializable]
    public class Parameter
    {
        public UnityEngine.Object obj;
        public string field;

        public Parameter()
        {
        }

        public Parameter(UnityEngine.Object obj, string field)
        {
            this.obj = obj;
            this.field = field;
        }

        public object value
        {
            get
            {
                if (obj == null || string.IsNullOrEmpty(field))
                {
                    return obj;
                }
                PropertyInfo property = obj.GetType().GetProperty(field);
                // A name that is neither a property nor a field throws here, because GetField
                // gives null; NGUI's Parameter falls back to returning obj.
                return property != null ? property.GetValue(obj, null) : obj.GetType().GetField(field).GetValue(obj);
            }
        }
    }

    Callback mCallback;
    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;

    public bool oneShot = false;
    public Parameter[] parameters;

    public EventDelegate()
    {
    }

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    public EventDelegate(MonoBehaviour target, string methodName, params Parameter[] parameters)
    {
        mTarget = target;
        mMethodName = methodName;
        this.parameters = parameters;
    }

    public bool isValid
    {
        get { return mCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); }
    }

    public bool Execute()
    {
        if (mCallback != null)
        {
            mCallback();
            return true;
        }
        if (!isValid)
        {
            return false;
        }
        object[] args = Array.ConvertAll(parameters ?? new Parameter[0], p => p.value);
        mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(mTarget, args);
        return true;
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return !isValid;
        }
        // A callback matches only a delegate that holds that same callback; NGUI also matches a
        // delegate whose target and method name are the callback's.
        if (obj is Callback)
        {
            return Equals((Callback)obj, mCallback);
        }
        EventDelegate other = obj as EventDelegate;
        return other != null && Equals(other.mCallback, mCallback) && other.mTarget == mTarget && other.mMethodName == mMethodName;
    }

    public override int GetHashCode()
    {
        return mCallback != null ? mCallback.GetHashCode() : mMethodName != null ? mMethodName.GetHashCode() : 0;
    }

    // Two callbacks are the same when they call the same method on the same target.
    static bool Equals(Callback a, Callback b)
    {
        if (a == null || b == null)
        {
            return a == b;
        }
        return a.Method == b.Method && ReferenceEquals(a.Target, b.Target);
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        // A callback may change the list (Set, Remove), so each step looks at it anew.
        for (int i = 0; i < list.Count; )
        {
            EventDelegate del = list[i];
            // Null entries are removed here; NGUI skips them and leaves them in the list.
            if (del == null)
            {
                list.RemoveAt(i);
                continue;
            }
            // An exception from a callback leaves this loop here and stops the rest of the list;
            // NGUI catches and logs it, then goes on.
            del.Execute();
            if (i >= list.Count)
            {
                break;
            }
            if (list[i] != del)
            {
                continue;
            }
            if (del.oneShot)
            {
                list.RemoveAt(i);
                continue;
            }
            ++i;
        }
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null)
        {
            return null;
        }
        EventDelegate del = new EventDelegate(callback);
        list.Clear();
        list.Add(del);
        return del;
    }

    public static void Set(List<EventDelegate> list, EventDelegate del)
    {
        if (list == null)
        {
            return;
        }
        list.Clear();
        list.Add(del);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        return Add(list, callback, false);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null)
        {
            return null;
        }
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate existing = list[i];
            if (existing != null && existing.Equals(callback))
            {
                return existing;
            }
        }
        EventDelegate del = new EventDelegate(callback);
        del.oneShot = oneShot;
        list.Add(del);
        return del;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev)
    {
        Add(list, ev, ev.oneShot);
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
    {
        if (list == null)
        {
            return;
        }
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate existing = list[i];
            if (existing != null && existing.Equals(ev))
            {
                return;
            }
        }
        // The copy keeps only ev's callback, not its target, method name or parameters; NGUI's
        // copy keeps all three.
        EventDelegate copy = new EventDelegate(ev.mCallback);
        copy.oneShot = oneShot;
        list.Add(copy);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null)
        {
            return false;
        }
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate del = list[i];
            if (del != null && del.Equals(callback))
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }

    public static bool Remove(List<EventDelegate> list, EventDelegate ev)
    {
        if (list == null)
        {
            return false;
        }
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate del = list[i];
            if (del != null && del.Equals(ev))
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }
}
