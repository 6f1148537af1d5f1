// Replaces NGUI: NGUITools, helpers for the object tree (children, activation, layers, parents).
using UnityEngine;

public static class NGUITools
{
    public static float soundVolume = 1f;

    public static AudioSource PlaySound(AudioClip clip)
    {
        float volume = soundVolume;
        if (clip == null || volume <= 0.01f)
        {
            return null;
        }
        // The sound plays through a source on the camera that listens, or else on a new object.
        AudioListener listener = Object.FindObjectOfType(typeof(AudioListener)) as AudioListener;
        GameObject host = listener != null ? listener.gameObject : null;
        if (host == null)
        {
            Camera cam = Camera.main;
            // When there is neither a listener nor a main camera, this stub plays the sound on a
            // new object it makes. NGUI instead puts a listener on some camera and plays nothing
            // if there is no camera.
            host = cam != null ? cam.gameObject : new GameObject("_NGUISound");
        }
        AudioSource source = host.GetComponent<AudioSource>();
        if (source == null)
        {
            source = host.AddComponent<AudioSource>();
        }
        source.PlayOneShot(clip, volume);
        return source;
    }

    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        Attach(parent, go);
        return go;
    }

    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        if (go != null)
        {
            go.name = prefab.name;
            Attach(parent, go);
        }
        return go;
    }

    // The child takes the parent's layer and sits at its origin with no rotation and unit scale.
    static void Attach(GameObject parent, GameObject go)
    {
        if (parent == null)
        {
            return;
        }
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
    }

    public static T AddMissingComponent<T>(this GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        return comp;
    }

    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        if (go == null)
        {
            return null;
        }
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box == null)
        {
            box = go.AddComponent<BoxCollider>();
            box.isTrigger = true;
        }
        UIWidget w = go.GetComponent<UIWidget>();
        if (w != null)
        {
            Vector3[] corners = w.localCorners;
            Vector3 min = corners[0];
            Vector3 max = corners[2];
            box.center = (min + max) * 0.5f;
            box.size = new Vector3(max.x - min.x, max.y - min.y, 0f);
        }
        else
        {
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(go.transform, false);
            box.center = b.center;
            box.size = new Vector3(b.size.x, b.size.y, 0f);
        }
        return box;
    }

    public static void SetActive(GameObject go, bool state)
    {
        if (go == null)
        {
            return;
        }
        // This stub turns on or off only the object itself. NGUI's version also goes down through
        // the children when it turns an object on.
        go.SetActive(state);
    }

    public static void SetActiveSelf(GameObject go, bool state)
    {
        if (go != null && go.activeSelf != state)
        {
            go.SetActive(state);
        }
    }

    public static bool GetActive(GameObject go)
    {
        return go != null && go.activeInHierarchy;
    }

    public static bool GetActive(Behaviour mb)
    {
        return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null)
        {
            return null;
        }
        return FindInParents<T>(go.transform);
    }

    public static T FindInParents<T>(Transform trans) where T : Component
    {
        for (Transform t = trans; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null)
            {
                return comp;
            }
        }
        return null;
    }

    public static void Destroy(Object obj)
    {
        if (obj == null)
        {
            return;
        }
        // A destroyed object leaves its parent at once, so a Reposition in the same frame skips it.
        GameObject go = obj as GameObject;
        if (go != null)
        {
            go.transform.parent = null;
        }
        // This stub calls Object.Destroy even outside play mode, where Unity does not allow it.
        // NGUI calls DestroyImmediate there instead.
        Object.Destroy(obj);
    }

    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; ++i)
        {
            SetLayer(t.GetChild(i).gameObject, layer);
        }
    }

    public static void SetTag(GameObject go, string tag)
    {
        go.tag = tag;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; ++i)
        {
            SetTag(t.GetChild(i).gameObject, tag);
        }
    }

    public static string GetHierarchy(GameObject obj)
    {
        if (obj == null)
        {
            return "";
        }
        string path = obj.name;
        for (Transform t = obj.transform.parent; t != null; t = t.parent)
        {
            path = t.name + "\\" + path;
        }
        return "\"" + path + "\"";
    }

    // The depth a ray hit on the object counts at: its own widget's, else the lowest of the widgets below it.
    public static int CalculateRaycastDepth(GameObject go)
    {
        UIWidget w = go.GetComponent<UIWidget>();
        if (w != null)
        {
            return w.raycastDepth;
        }
        // With no enabled widget it is int.MaxValue: nothing of the UI was hit.
        UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>();
        // When there are no widgets below at all, NGUI returns 0. In this stub that case also
        // gives int.MaxValue.
        int depth = int.MaxValue;
        for (int i = 0; i < widgets.Length; ++i)
        {
            if (widgets[i].enabled)
            {
                depth = Mathf.Min(depth, widgets[i].raycastDepth);
            }
        }
        return depth;
    }

    public static void ImmediatelyCreateDrawCalls(GameObject root)
    {
        if (root == null)
        {
            return;
        }
        UIPanel[] panels = root.GetComponentsInChildren<UIPanel>(true);
        for (int i = 0; i < panels.Length; ++i)
        {
            panels[i].Refresh();
        }
    }

    public static Vector2 screenSize
    {
        get { return new Vector2(Screen.width, Screen.height); }
    }
}
