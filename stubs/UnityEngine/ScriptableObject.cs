// Stands in for the Unity engine: the engine's ScriptableObject (a data object outside the scene).
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            EngineHost.Call(so, "Awake", null, false);
            EngineHost.Call(so, "OnEnable", null, false);
            return so;
        }

        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }
    }
}
