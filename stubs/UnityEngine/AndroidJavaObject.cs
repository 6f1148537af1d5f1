// Stands in for the Unity engine: AndroidJavaClass/AndroidJavaObject, handing every call to AndroidJavaBridge.Handler.
using System;

namespace UnityEngine
{
    // Stand-in only: the platform SDK stand-in sets Handler. It gets the Java class name (for an
    // object reached through a static field, "<class>.<field>", e.g.
    // "com.unity3d.player.UnityPlayer.currentActivity"), the method or field name and the
    // arguments. With no handler, a call returns the default value.
    public static class AndroidJavaBridge
    {
        public static Func<string, string, object[], object> Handler;

        internal static T Invoke<T>(string className, string method, object[] args)
        {
            Func<string, string, object[], object> handler = Handler;
            if (handler == null)
            {
                return default(T);
            }
            object result = handler(className, method, args ?? new object[0]);
            if (result == null)
            {
                return default(T);
            }
            if (result is T)
            {
                return (T)result;
            }
            return (T)Convert.ChangeType(result, typeof(T));
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        private readonly string mClassName;

        public AndroidJavaObject(string className, params object[] args)
        {
            mClassName = className;
        }

        internal string className
        {
            get { return mClassName; }
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return AndroidJavaBridge.Invoke<T>(mClassName, methodName, args);
        }

        public void Call(string methodName, params object[] args)
        {
            AndroidJavaBridge.Invoke<object>(mClassName, methodName, args);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return AndroidJavaBridge.Invoke<T>(className, methodName, args);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            AndroidJavaBridge.Invoke<object>(className, methodName, args);
        }

        // A Java object held in a static field stands for itself: calls on it go to the bridge
        // under "<class>.<field>".
        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(className + "." + fieldName);
            }
            return AndroidJavaBridge.Invoke<T>(className, fieldName, null);
        }
    }
}
