// Stands in for the Unity engine: the base of every engine object (lifetime, cloning, lookup).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int sNextInstanceId = 1;

        string mName = "";
        int mInstanceId;
        internal bool mDestroyed;
        internal bool mDestroyPending;

        public Object()
        {
            mInstanceId = sNextInstanceId++;
        }

        internal void NewInstanceId()
        {
            mInstanceId = sNextInstanceId++;
        }

        public virtual string name
        {
            get { return mName; }
            set { mName = value; }
        }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID()
        {
            return mInstanceId;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            // Like ==, a destroyed object equals null; otherwise only itself.
            return ReferenceEquals(this, other) || (other == null && mDestroyed);
        }

        public override int GetHashCode()
        {
            return mInstanceId;
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.mDestroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a);
            bool bNull = IsNull(b);
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        /// <summary>
        /// Only the one-argument Instantiate is here; Unity also has overloads taking a position,
        /// rotation or parent, and a generic Instantiate&lt;T&gt;.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            return ObjectCloner.Clone(original);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj))
            {
                return;
            }
            if (obj is Transform)
            {
                EngineHost.Warn("Destroying the transform component is not allowed.");
                return;
            }
            EngineHost.QueueDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            DestroyImmediate(obj, false);
        }

        /// <summary>
        /// allowDestroyingAssets is ignored in this stub; Unity refuses to destroy an asset unless
        /// it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsNull(obj) || obj is Transform)
            {
                return;
            }
            EngineHost.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component)
            {
                go = ((Component)target).gameObject;
            }
            if (go != null)
            {
                go.transform.root.gameObject.mKeepOnLoad = true;
            }
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in EngineHost.FindObjects(type))
            {
                return o;
            }
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return new List<Object>(EngineHost.FindObjects(type)).ToArray();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (Object o in EngineHost.FindObjects(typeof(T)))
            {
                found.Add((T)o);
            }
            return found.ToArray();
        }
    }
}
