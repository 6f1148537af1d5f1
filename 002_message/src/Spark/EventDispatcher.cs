using System;
using System.Collections.Generic;

namespace Spark
{
    public class SparkEvent
    {
        public SparkEvent(string type)
        {
            this.type = type;
        }

        public string type { get; private set; }
    }

    public class SocketEvent : SparkEvent
    {
        public const string CONNECT_SUCCESS = "connectSuccess";
        public const string CONNECT_FAILED = "connectFailed";
        public const string CLOSE = "close";
        public const string DATA = "data";

        public SocketEvent(string type)
            : this(type, null)
        {
        }

        public SocketEvent(string type, ByteArray data)
            : base(type)
        {
            this.data = data;
        }

        public ByteArray data { get; private set; }
    }

    /// <summary>
    /// Listeners run in falling priority order; listeners of equal priority run in the order they
    /// were added. Adding the same listener twice for a type keeps one entry.
    /// </summary>
    public class EventDispatcher : IEventDispatcher
    {
        private Dictionary<string, List<Listener>> mListeners = new Dictionary<string, List<Listener>>();

        public void AddEventListener(string type, Action<SparkEvent> listener, int priority)
        {
            Add(type, listener, listener, priority);
        }

        public void AddEventListener<T>(string type, Action<T> listener, int priority) where T : SparkEvent
        {
            Add(type, listener, delegate(SparkEvent evt) { listener((T)evt); }, priority);
        }

        public void RemoveEventListener(string type, Action<SparkEvent> listener)
        {
            Remove(type, listener);
        }

        public void RemoveEventListener<T>(string type, Action<T> listener) where T : SparkEvent
        {
            Remove(type, listener);
        }

        public void RemoveEventListeners(string type)
        {
            mListeners.Remove(type);
        }

        public bool HasEventListener(string type)
        {
            List<Listener> list;
            return mListeners.TryGetValue(type, out list) && list.Count > 0;
        }

        public void DispatchEvent(SparkEvent evt)
        {
            List<Listener> list;
            if (!mListeners.TryGetValue(evt.type, out list) || list.Count == 0)
            {
                return;
            }
            // A copy, so listeners may add or remove listeners while the event is sent.
            Listener[] listeners = list.ToArray();
            for (int i = 0; i < listeners.Length; ++i)
            {
                listeners[i].call(evt);
            }
        }

        public void DispatchEvent<T>(T evt) where T : SparkEvent
        {
            DispatchEvent((SparkEvent)evt);
        }

        private void Add(string type, Delegate key, Action<SparkEvent> call, int priority)
        {
            if (key == null)
            {
                throw new ArgumentNullException("listener");
            }
            List<Listener> list;
            if (!mListeners.TryGetValue(type, out list))
            {
                list = new List<Listener>();
                mListeners.Add(type, list);
            }
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].key.Equals(key))
                {
                    return;
                }
            }
            int index = 0;
            while (index < list.Count && list[index].priority >= priority)
            {
                ++index;
            }
            list.Insert(index, new Listener(key, call, priority));
        }

        private void Remove(string type, Delegate key)
        {
            List<Listener> list;
            if (!mListeners.TryGetValue(type, out list))
            {
                return;
            }
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].key.Equals(key))
                {
                    list.RemoveAt(i);
                    return;
                }
            }
        }

        private class Listener
        {
            public Delegate key;
            public Action<SparkEvent> call;
            public int priority;

            public Listener(Delegate key, Action<SparkEvent> call, int priority)
            {
                this.key = key;
                this.call = call;
                this.priority = priority;
            }
        }
    }
}
