/*
 * Static Unity helpers built around one hidden, persistent "_Spark" GameObject. Its static
 * constructor creates that object and attaches the nested SparkBehaviour, which then hosts
 * components added through AddComponent and coroutines started through StartCoroutine. Once the
 * application begins quitting, both calls return null. The other methods work on the scene
 * hierarchy: setting layers recursively, walking parents, finding children by slash-separated
 * paths, and a cached lookup that can rename children through an alias map. LoadView puts a
 * prefab's content under a target object, and Ext extracts substrings between two indices.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Spark
{
    /// <summary>
    /// This class contains a bunch of handy functions for working with the Game UI
    /// As well as methods to find game objects, components, and property(NGUI Widget).
    /// </summary>

    public static class SparkTools
    {
        /// <summary>
        /// Shape of the callbacks stored in onScreenSizeChanged, receiving the new width and height
        /// in that order.
        /// </summary>
        public delegate void OnScreenSizeChanged(int width, int height);

        public static readonly string SPARK_UI = "UI";
        public static readonly string SPARK_VIEW = "SparkView";
        public static readonly string SPARK_MODULE = "SparkModule";
        public static readonly string SPARK_IGNORE = "SparkIgnore";
        public static readonly string SPARK_PROPERTY = "SparkProperty";

        public static OnScreenSizeChanged onScreenSizeChanged;

        /// <summary>
        /// Created by a static field initializer, which C# runs before the static constructor body,
        /// so the object already exists when the constructor configures it.
        /// </summary>
        static GameObject m_SparkObject = new GameObject("_Spark");
        static SparkBehaviour m_SparkBehaviour;
        /// <summary>
        /// Set by SparkBehaviour.OnApplicationQuit; from then on AddComponent and StartCoroutine
        /// return null instead of using the hidden object.
        /// </summary>
        static bool m_Quiting = false;
        static bool m_Destroyed = false;

        /// <summary>
        /// Runs once, before the first use of any SparkTools member. The attached SparkBehaviour is
        /// what lets static code start coroutines, and DontDestroyOnLoad keeps the object, its
        /// added components and its running coroutines alive across scene loads.
        /// </summary>
        static SparkTools()
        {
            m_SparkObject.hideFlags = HideFlags.NotEditable;
            m_SparkBehaviour = m_SparkObject.AddComponent<SparkBehaviour>();

            GameObject.DontDestroyOnLoad(m_SparkObject);
        }

        /// <summary>
        /// Spark version
        /// </summary>

        public static string version
        {
            get
            {
                return "2.1.0";
            }
        }

        /// <summary>
        /// Application downloaded assets path
        /// </summary>

        public static string assetsPath
        {
            get
            {
                // Path.Combine inserts the platform separator between the persistent data path and
                // the folder name.
                return Path.Combine(GameAppData.persistentDataPath, "SparkAssetsDownloaded");
            }
        }

        /// <summary>
        /// Throw an exception.
        /// </summary>
        /// <param name="text">exception text.</param>

        public static void Assert(string text = "")
        {
            // Throws unconditionally, whatever the text; only the bool overload checks a
            // condition.
            throw new Exception(text);
        }

        /// <summary>
        /// Throw an exception if value is false.
        /// </summary>
        /// <param name="value">the result of a conditional expression.</param>
        /// <param name="text">exception text.</param>

        public static void Assert(bool value, string text = "")
        {
            if (!value)
                throw new Exception(text);
        }

        /// <summary>
        /// Change game object's active state
        /// </summary>

        public static void SetActive(GameObject go, bool state)
        {
            go.SetActive(state);
        }

        /// <summary>
        /// Get game object's activeInHierarchy
        /// </summary>

        public static bool GetActive(GameObject go)
        {
            return go.activeInHierarchy;
        }

        /// <summary>
        /// Change game object's layer in his children
        /// </summary>
        /// <param name="go">game object</param>
        /// <param name="layer">the new layer</param>

        public static void SetLayer(GameObject go, int layer)
        {
            // Sets the layer depth-first on the whole subtree, because each child recurses into
            // its own children.
            go.layer = layer;

            foreach (Transform c in go.transform)
                SetLayer(c.gameObject, layer);
        }

        /// <summary>
        /// The walk starts at child itself, so IsChild(t, t) is true; it returns false for null
        /// arguments or when parent is not on child's chain up to the root.
        /// </summary>
        public static bool IsChild(Transform parent, Transform child)
        {
            if (parent == null || child == null)
                return false;

            while (child != null)
            {
                if (child == parent)
                    return true;

                child = child.parent;
            }

            return false;
        }

        /// <summary>
        /// Add a new child game object to a given parent game object
        /// </summary>

        public static GameObject AddChild(GameObject parent)
        {
            var go = new GameObject();

            if (parent != null)
            {
                // With worldPositionStays false, the new object keeps local identity values and
                // sits at the parent's origin; only the root object takes the parent's layer.
                go.transform.SetParent(parent.transform, false);
                go.layer = parent.layer;
            }

            return go;
        }

        /// <summary>
        /// Add a new child game object to a given parent game object
        /// </summary>

        public static GameObject AddChild(GameObject parent, GameObject prefab)
        {
            // The instance's own children keep the layers they had in the prefab; if parent is
            // null, the instance stays at the scene root.
            var go = UnityEngine.Object.Instantiate(prefab) as GameObject;

            if (go != null && parent != null)
            {
                go.transform.SetParent(parent.transform, false);
                go.layer = parent.layer;
            }

            return go;
        }

        /// <summary>
        /// Add a new child game object to a given parent game object
        /// </summary>

        public static T AddChild<T>(GameObject parent) where T : Component
        {
            var go = SparkTools.AddChild(parent);
            // Drops the namespace from the full type name, so "Spark.Foo" becomes "Foo". With no
            // dot, LastIndexOf gives -1 and the whole name is kept.
            var name = typeof(T).ToString();
            go.name = name.Substring(name.LastIndexOf(".") + 1);
            return go.AddComponent<T>();
        }

        /// <summary>
        /// Remove all child game objects in a given parent
        /// </summary>

        public static void RemoveChildren(GameObject parent)
        {
            RemoveChildren(parent.transform);
        }

        public static void RemoveChildren(Transform parent)
        {
            // Indexes from the end so every index stays valid whatever removing a child does to
            // the count; Unity defers the actual destruction to the end of the frame.
            for (int i = parent.childCount - 1; i >= 0; i--)
                SparkTools.Destroy(parent.GetChild(i).gameObject);
        }

        /// <summary>
        /// Destroy an object.
        /// </summary>

        public static void Destroy(UnityEngine.Object obj)
        {
            GameObject.Destroy(obj);
        }

        /// <summary>
        /// Find T in go and all parents
        /// </summary>

        public static T FindInParents<T>(GameObject go) where T : Component
        {
            if (go == null)
                return null;

            return FindInParents<T>(go.transform);
        }

        /// <summary>
        /// Find T in transform and all parents
        /// </summary>

        public static T FindInParents<T>(Transform t) where T : Component
        {
            if (t == null)
                return null;

            T comp = null;

            // Checks t itself before its ancestors and returns the first match found; it returns
            // null once it has passed the root.
            do
            {
                comp = t.GetComponent<T>();

                if (comp != null)
                    break;

                t = t.parent;
            } while (t != null);

            return comp;
        }

        /// <summary>
        /// Find a child game object from a given parent
        /// </summary>
        /// <param name="parent">parent game object</param>
        /// <param name="path">the path to be found, formatted as "Child-1/Child-2/Child-3"</param>

        public static UnityEngine.GameObject Find(GameObject parent, string path)
        {
            if (parent != null)
            {
                var t = SparkTools.Find(parent.transform, path);

                if (t != null)
                    return t.gameObject;
            }

            return null;
        }

        /// <summary>
        /// Find a child transform from a given parent
        /// </summary>
        /// <param name="parent">parent transform</param>
        /// <param name="path">the path to be found, formatted as "Child-1/Child-2/Child-3"</param>

        public static Transform Find(Transform parent, string path)
        {
            // Leading, trailing or doubled slashes produce empty segments, which the recursive
            // Find handles.
            string[] names = path.Split('/');

            return Find(parent, names, 0, names.Length - 1);
        }

        /// <summary>
        /// Depth-first search of the whole subtree. A child that does not match is searched with
        /// the same segment, so segments need not be direct children: "A/B" finds B anywhere under
        /// an A anywhere under parent. If a matching child fails on the rest of the path, the
        /// search moves on to later siblings. Empty segments are skipped, so "/A//B" behaves like
        /// "A/B".
        /// </summary>
        static Transform Find(Transform parent, string[] names, int curIndex, int maxIndex)
        {
            string name = null;

            do
            {
                name = names[curIndex];
                if (name != string.Empty)
                    break;
            } while (++curIndex <= maxIndex);

            // Reached when only empty segments remain. A trailing slash therefore never matches:
            // for "A/", the search inside A skips past the last index and returns null.
            if (string.IsNullOrEmpty(name))
                return null;

            Transform result = null;
            bool atEnd = (curIndex == maxIndex);

            foreach (Transform child in parent)
            {
                if (child.name == name)
                {
                    if (atEnd)
                        return child;
                    result = Find(child, names, curIndex + 1, maxIndex);
                }
                else
                    result = Find(child, names, curIndex, maxIndex);

                if (result != null)
                    return result;
            }

            return null;
        }

        public static T FindProperty<T>(Transform root, string path, Dictionary<string, Transform> caches, Dictionary<string, string> alias) where T : Component
        {
            return FindProperty(typeof(T), root, path, caches, alias) as T;
        }

        /// <summary>
        /// Unlike Find, each segment must be a direct child, and empty segments are not skipped.
        /// caches must be non-null and alias may be null. It returns null if a segment is missing
        /// or the final transform lacks the component.
        /// </summary>
        public static Component FindProperty(Type t, Transform root, string path, Dictionary<string, Transform> caches, Dictionary<string, string> alias)
        {
            var names = path.Split('/');

            int curIndex = 0;
            int maxIndex = names.Length - 1;

            //find nearest cache
            var cacheKey = root.GetInstanceID() + ":";
            // Cache keys are the root's instance id plus the cumulative path, for example
            // "123:Panel/" and then "123:Panel/Button/". The loop stops before the last segment,
            // so the final child is always looked up live even when it is cached.
            for (; curIndex < maxIndex; curIndex++)
            {
                var key = cacheKey + names[curIndex] + "/";
                if (!caches.ContainsKey(key))
                    break;
                cacheKey = key;
                root = caches[key];
            }

            for (; curIndex <= maxIndex; curIndex++)
            {
                var found = false;
                var name = names[curIndex];

                foreach (Transform child in root)
                {
                    // A child matches either the segment itself or its alias. A matched aliased
                    // child is renamed to the alias, and its cache entry stays keyed by the
                    // original segment name.
                    if (child.name == name || (alias != null && alias.ContainsKey(name) && child.name == alias[name]))
                    {
                        root = child;
                        caches[cacheKey = cacheKey + name + "/"] = child;

                        if (alias != null && alias.ContainsKey(name))
                            child.gameObject.name = alias[name];

                        found = true;
                        break;
                    }
                }

                if (!found)
                    return null;
            }

            return root.GetComponent(t);
        }

        /// <summary>
        /// Load a view to a game object as a child
        /// </summary>

        public static void LoadView(GameObject go, GameObject prefab)
        {
            // The prefab root must have a RectTransform, or the cast below throws. Zeroing both
            // offsets makes its edges sit on its anchors. Its children then move onto go with
            // world positions kept, go takes the instance's name, and the emptied instance is
            // destroyed.
            var child = AddChild(go, prefab);

            if (child.layer != go.layer)
                SetLayer(child, go.layer);

            var p = go.transform;
            var c = child.transform;

            ((RectTransform)c).offsetMax = ((RectTransform)c).offsetMin = Vector2.zero;

            while (c.childCount > 0)
            {
                // SetParent removes the child from c, so index 0 reaches the next remaining child
                // until none are left.
                c.GetChild(0).SetParent(p, true);
            }

            go.name = child.name;
            UnityEngine.Object.Destroy(child);
        }

        public static T AddComponent<T>() where T : Component
        {
            return SparkTools.AddComponent(typeof(T)) as T;
        }

        public static Component AddComponent(Type type)
        {
            // The null check uses Unity's overloaded equality, so a destroyed hidden object also
            // yields null.
            if (m_SparkObject != null && !m_Quiting)
                return m_SparkObject.AddComponent(type);

            return null;
        }

        public static void RemoveComponent<T>() where T : Component
        {
            RemoveComponent(typeof(T), m_SparkObject);
        }

        public static void RemoveComponent(Type type)
        {
            RemoveComponent(type, m_SparkObject);
        }

        public static void RemoveComponent<T>(GameObject go) where T : Component
        {
            RemoveComponent(typeof(T), go);
        }

        public static void RemoveComponent(Type type, GameObject go)
        {
            if (go != null)
            {
                // GetComponents returns every component of the type, destroyed from last to first.
                var components = go.GetComponents(type);
                for (int i = components.Length - 1; i >= 0; i--)
                    SparkTools.Destroy(components[i]);
            }
        }

        public static Coroutine StartCoroutine(IEnumerator routine)
        {
            // Coroutines run on the persistent SparkBehaviour, not on the caller, so they survive
            // the caller's destruction and scene loads.
            if (m_SparkBehaviour != null && !m_Quiting)
                return m_SparkBehaviour.StartCoroutine(routine);

            return null;
        }

        public static void StopCoroutine(IEnumerator routine)
        {
            // Unity stops only the coroutine started with this same enumerator instance.
            if (m_SparkBehaviour != null)
                m_SparkBehaviour.StopCoroutine(routine);
        }

        class SparkBehaviour : MonoBehaviour
        {
            void OnApplicationQuit()
            {
                m_Quiting = true;
            }

            void OnDestroy()
            {
                m_Destroyed = true;
            }
        }
    }

    static class Ext
    {
        /// <summary>
        /// Inclusive keeps the start character and drops the end one; otherwise both are dropped.
        /// For "a[bc]d" with 1 and 4, inclusive gives "[bc" and exclusive gives "bc". Out-of-range
        /// indices make Substring throw.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public static string Extract(this string str, int indexStart, int indexEnd, bool inclusive)
        {
            if (str == null)
                return null;

            if (inclusive)
                return str.Substring(indexStart, indexEnd - indexStart);

            return str.Substring(indexStart + 1, indexEnd - indexStart - 1);
        }
    }
}
