/*
 * BB node kinds, a byte-order enum, and an event dispatcher contract in which listeners register
 * per event-type string with a priority.
 */
using System;

namespace Spark
{
    public enum BBNodeTypes
    {
        Text = 0,
        Tag = 1,
        Document = 2
    }

    public enum Endian
    {
        BIG_ENDIAN = 0,
        LITTLE_ENDIAN = 1
    }

    public interface IEventDispatcher
    {
        void AddEventListener(string type, Action<SparkEvent> listener, int priority);
        /// <summary>
        /// The generic overloads take a listener typed to a SparkEvent subtype; removal takes the
        /// same type string and listener.
        /// </summary>
        void AddEventListener<T>(string type, Action<T> listener, int priority) where T : SparkEvent;
        void RemoveEventListener(string type, Action<SparkEvent> listener);
        void RemoveEventListener<T>(string type, Action<T> listener) where T : SparkEvent;
        void RemoveEventListeners(string type);
        bool HasEventListener(string type);
        void DispatchEvent(SparkEvent evt);
    }
}
