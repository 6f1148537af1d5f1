// Stands in for the Unity engine: the engine's GameObject (components, activity, lookup, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal List<Component> mComponents = new List<Component>();
        internal Transform mTransform;
        internal bool mActiveSelf = true;
        internal bool mKeepOnLoad;
        // Set on the root of a loaded prefab: its tree lives outside the scene and gets no messages.
        internal bool mIsAsset;
        int mLayer;
        string mTag = "Untagged";

        public GameObject()
            : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            mTransform = new Transform();
            mTransform.mGameObject = this;
            mComponents.Add(mTransform);
            EngineHost.AddRoot(this);
        }

        internal bool InScene
        {
            get { return !mTransform.root.mGameObject.mIsAsset; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform
        {
            get { return mTransform; }
        }

        public int layer
        {
            get { return mLayer; }
            set { mLayer = value; }
        }

        public string tag
        {
            get { return mTag; }
            set { mTag = value; }
        }

        public bool CompareTag(string tag)
        {
            return mTag == tag;
        }

        public bool activeSelf
        {
            get { return mActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = mTransform; t != null; t = t.mParent)
                {
                    if (!t.mGameObject.mActiveSelf)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (mActiveSelf == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            mActiveSelf = value;
            EngineHost.OnActivityChanged(this, wasActive);
        }

        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(RectTransform))
            {
                return mTransform as RectTransform ?? ReplaceTransform();
            }
            if (componentType == typeof(Transform))
            {
                return mTransform;
            }
            // As in the engine, the components the type requires come first.
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type required in new Type[] { require.m_Type0, require.m_Type1, require.m_Type2 })
                {
                    if (required != null && GetComponent(required) == null)
                    {
                        AddComponent(required);
                    }
                }
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.mGameObject = this;
            mComponents.Add(c);
            EngineHost.OnComponentAdded(c);
            return c;
        }

        RectTransform ReplaceTransform()
        {
            RectTransform rt = new RectTransform();
            rt.mGameObject = this;
            rt.CopyHierarchyFrom(mTransform);
            mComponents[mComponents.IndexOf(mTransform)] = rt;
            mTransform.mDestroyed = true;
            mTransform = rt;
            return rt;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in mComponents)
            {
                if (!c.mDestroyed && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            return Cast<T>(GetComponents(typeof(T)));
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> found = new List<Component>();
            Collect(type, found, false, false);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return (T)(object)GetComponentInChildren(typeof(T));
        }

        internal Component GetComponentInChildren(Type type)
        {
            List<Component> found = new List<Component>();
            Collect(type, found, true, false);
            return found.Count > 0 ? found[0] : null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Cast<T>(GetComponentsInChildren(typeof(T), includeInactive));
        }

        internal Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> found = new List<Component>();
            Collect(type, found, true, includeInactive);
            return found.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            return (T)(object)GetComponentInParent(typeof(T));
        }

        internal Component GetComponentInParent(Type type)
        {
            for (Transform t = mTransform; t != null; t = t.mParent)
            {
                if (t.mGameObject.activeInHierarchy)
                {
                    Component c = t.mGameObject.GetComponent(type);
                    if (c != null)
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        // Depth first: this object's components, then each child's subtree; inactive objects are
        // skipped in children searches unless asked for.
        void Collect(Type type, List<Component> found, bool children, bool includeInactive)
        {
            if (children && !includeInactive && !activeInHierarchy)
            {
                return;
            }
            foreach (Component c in mComponents)
            {
                if (!c.mDestroyed && type.IsInstanceOfType(c))
                {
                    found.Add(c);
                }
            }
            if (children)
            {
                foreach (Transform child in mTransform.mChildren)
                {
                    child.mGameObject.Collect(type, found, true, includeInactive);
                }
            }
        }

        static T[] Cast<T>(Component[] items)
        {
            T[] result = new T[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                result[i] = (T)(object)items[i];
            }
            return result;
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!EngineHost.SendMessageTo(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
            {
                EngineHost.Warn("SendMessage " + methodName + " has no receiver on " + name);
            }
        }

        public static GameObject Find(string name)
        {
            if (name.IndexOf('/') >= 0)
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string first = path.Substring(0, slash);
                foreach (GameObject root in EngineHost.Roots())
                {
                    if (root.name == first && root.activeInHierarchy)
                    {
                        Transform t = root.mTransform.Find(path.Substring(slash + 1));
                        if (t != null && t.mGameObject.activeInHierarchy)
                        {
                            return t.mGameObject;
                        }
                    }
                }
                return null;
            }
            foreach (GameObject go in EngineHost.AllGameObjects())
            {
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in EngineHost.AllGameObjects())
            {
                if (go.mTag == tag && go.activeInHierarchy)
                {
                    found.Add(go);
                }
            }
            return found.ToArray();
        }
    }
}
