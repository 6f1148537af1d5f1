// Stands in for the Unity engine: what Object.Instantiate copies (object tree, components' fields).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class ObjectCloner
    {
        const BindingFlags kDeclared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        // The engine stops copying nested plain data classes at this depth.
        const int kMaxDepth = 7;

        public static Object Clone(Object original)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject go = original as GameObject;
            Component comp = original as Component;
            if (go == null && comp == null)
            {
                return CloneAsset(original);
            }
            GameObject source = go ?? comp.gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<GameObject> sources = new List<GameObject>();
            GameObject copy = CopyTree(source, null, map, sources);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map);
                    Behaviour b = pair.Key as Behaviour;
                    if (b != null)
                    {
                        ((Behaviour)pair.Value).mEnabled = b.mEnabled;
                    }
                }
            }
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = source.transform.position;
            copy.transform.localRotation = source.transform.rotation;
            foreach (GameObject s in sources)
            {
                ((GameObject)map[s]).mActiveSelf = s.mActiveSelf;
            }
            // Awake and OnEnable run only once the whole copy holds its fields.
            EngineHost.OnActivityChanged(copy, false);
            return go != null ? copy : map[comp];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<GameObject> sources)
        {
            GameObject dst = new GameObject(src.name);
            dst.mActiveSelf = false;
            dst.layer = src.layer;
            dst.tag = src.tag;
            dst.hideFlags = src.hideFlags;
            RectTransform srcRect = src.mTransform as RectTransform;
            if (srcRect != null)
            {
                RectTransform rect = dst.AddComponent<RectTransform>();
                rect.offsetMin = srcRect.offsetMin;
                rect.offsetMax = srcRect.offsetMax;
            }
            Transform t = dst.mTransform;
            t.SetParent(parent, false);
            t.localPosition = src.mTransform.localPosition;
            t.localRotation = src.mTransform.localRotation;
            t.localScale = src.mTransform.localScale;
            map[src] = dst;
            map[src.mTransform] = t;
            sources.Add(src);
            foreach (Component c in src.mComponents)
            {
                if (!(c is Transform) && !c.mDestroyed)
                {
                    map[c] = dst.AddComponent(c.GetType());
                }
            }
            foreach (Transform child in src.mTransform.mChildren)
            {
                CopyTree(child.mGameObject, t, map, sources);
            }
            return dst;
        }

        static Object CloneAsset(Object original)
        {
            Type type = original.GetType();
            Object copy;
            if (type.GetConstructor(kDeclared & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null)
            {
                copy = (Object)Activator.CreateInstance(type, true);
            }
            else
            {
                copy = (Object)RuntimeHelpers.GetUninitializedObject(type);
                copy.NewInstanceId();
            }
            CopyFields(original, copy, new Dictionary<Object, Object>());
            copy.name = original.name + "(Clone)";
            if (copy is ScriptableObject)
            {
                EngineHost.Call(copy, "Awake", null, false);
                EngineHost.Call(copy, "OnEnable", null, false);
            }
            return copy;
        }

        static bool IsEngineBase(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject);
        }

        static bool IsEngineType(Type t)
        {
            return t.Assembly == typeof(Object).Assembly;
        }

        // Engine types keep all their state; the project's types copy what the engine serializes.
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            CopyFields(src, dst, map, 0);
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = src.GetType(); t != null && t != typeof(object) && !IsEngineBase(t); t = t.BaseType)
            {
                bool engine = IsEngineType(t);
                foreach (FieldInfo f in t.GetFields(kDeclared))
                {
                    if (f.IsLiteral || (!engine && !IsSerialized(f)))
                    {
                        continue;
                    }
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
                }
            }
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
            {
                return false;
            }
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
            {
                return false;
            }
            return IsSerializableType(f.FieldType);
        }

        static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
            {
                return true;
            }
            // A List or one-dimensional array whose elements are themselves such Lists or arrays
            // counts as serializable here, while Unity's serializer skips jagged arrays and nested
            // containers.
            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            }
            if (t.IsGenericType)
            {
                return t.GetGenericTypeDefinition() == typeof(List<>) && IsSerializableType(t.GetGenericArguments()[0]);
            }
            if (IsEngineType(t))
            {
                return t.IsValueType || t == typeof(AnimationCurve);
            }
            return t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t) && !t.IsAbstract;
        }

        static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            // A null field stays null in the copy, while Unity's serializer fills a null field of
            // a [Serializable] class type with a new default instance.
            if (value == null || value is string || value.GetType().IsValueType)
            {
                return value;
            }
            Object o = value as Object;
            if (o != null)
            {
                Object copy;
                return map.TryGetValue(o, out copy) ? copy : o;
            }
            if (value is Delegate)
            {
                return value;
            }
            Type type = value.GetType();
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map, depth), i);
                }
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    copy.Add(CopyValue(item, map, depth));
                }
                return copy;
            }
            IDictionary dict = value as IDictionary;
            if (dict != null && type.GetConstructor(Type.EmptyTypes) != null)
            {
                IDictionary copy = (IDictionary)Activator.CreateInstance(type);
                foreach (DictionaryEntry e in dict)
                {
                    copy[e.Key] = CopyValue(e.Value, map, depth);
                }
                return copy;
            }
            // A plain object is rebuilt as its runtime type with that type's fields, whereas
            // Unity's serializer, for a field without SerializeReference, keeps only the field's
            // declared type, so a derived instance comes back as the base type.
            if (depth < kMaxDepth && IsSerializableType(type))
            {
                object copy = type.GetConstructor(kDeclared & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(type, true)
                    : RuntimeHelpers.GetUninitializedObject(type);
                CopyFields(value, copy, map, depth + 1);
                return copy;
            }
            return value;
        }
    }
}
