/*
 * Extension helpers for Unity vectors, components, layers, transforms and delayed actions. Vector
 * helpers return new values and leave the argument unchanged. Component helpers add or remove a
 * component only when needed. SetLayer applies a layer through a whole hierarchy, and the
 * transform helpers reset local values. DelayAction runs an action after a delay on a
 * MonoBehaviour's coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UnityExtension
{
    public static class RuntimeExtension
    {
        public static Vector3 ToVector3XY(this Vector2 v, float z = 0)
        {
            return new Vector3(v.x, v.y, z);
        }

        public static Vector3 SetX(this Vector3 v, float x)
        {
            return new Vector3(x, v.y, v.z);
        }

        public static T AddComponentIfNotExist<T>(this GameObject go) where T : Component
        {
            var comp = go.GetComponent<T>();
            if (comp == null)
            {
                comp = go.AddComponent<T>();
            }
            return comp;
        }

        public static void RemoveComponent<T>(this GameObject go) where T : Component
        {
            var comp = go.GetComponent<T>();
            if (comp != null)
            {
                // Destroy takes effect at the end of the frame, so GetComponent can still return
                // the component within the same frame.
                UnityEngine.Object.Destroy(comp);
            }
        }

        public static void SetLayer(this GameObject go, int layer)
        {
            go.layer = layer;

            if (go.transform.childCount == 0)
            {
                return;
            }

            Transform root = go.transform;
            // Recurses depth first, so every descendant gets the layer.
            for (int i = 0; i < root.childCount; ++i)
            {
                SetLayer(root.GetChild(i).gameObject, layer);
            }
        }

        public static void ClearLocal(this Transform tf, bool withScale = false)
        {
            tf.localPosition = Vector3.zero;
            tf.localRotation = Quaternion.identity;
            if (withScale)
            {
                tf.localScale = Vector3.one;
            }
        }

        public static void SetParentAndClearLocal(this Transform tf, Transform parent, bool withScale = false)
        {
            // Assigning parent keeps the world pose, so the local values are cleared afterwards to
            // place tf on the parent's origin and rotation.
            tf.parent = parent;
            tf.ClearLocal(withScale);
        }

        public static void DelayAction(this MonoBehaviour mb, float delay, Action act)
        {
            mb.StartCoroutine(DelayActionCoroutine(delay, act));
        }

        static IEnumerator DelayActionCoroutine(float delay, Action act)
        {
            // WaitForSeconds uses scaled time, so a time scale of zero holds the action back
            // indefinitely. The action is also dropped if the MonoBehaviour is destroyed or its
            // GameObject is deactivated before the delay ends.
            yield return new WaitForSeconds(delay);
            act();
        }
    }
}
