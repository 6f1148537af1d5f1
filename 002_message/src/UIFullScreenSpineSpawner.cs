/*
 * Spawns a prefab that carries a camera and fits that camera between two anchors. The prefab comes
 * from _spinePrefab, or from abResPath when that field is unset. OnEnable spawns when no instance
 * exists and OnDisable destroys it, so each enable cycle builds a fresh instance.
 */
using UnityEngine;

public class UIFullScreenSpineSpawner : MonoBehaviour {

    public GameObject _spinePrefab;
    public string abResPath;
    public int _spineCamDepth;
    public Transform _topLeftAnchor;
    public Transform _bootomRightAnchor;

    private GameObject mSpineInst;
    private Object abResOj;

    public void SpawnSpineObj()
    {
        // A directly assigned prefab wins; abResPath is read only when _spinePrefab is null, and
        // an empty path or a failed load returns without logging.
        Object spinePrefab = _spinePrefab;
        if (_spinePrefab == null)
        {
            if (string.IsNullOrEmpty(abResPath))
            {
                return;
            }

            abResOj = ResourceManager.LoadResource(abResPath);
            spinePrefab = abResOj;

            if (abResOj == null)
            {
                return;
            }
        }

        //spine挂在任务界面 复用 以防止界面关闭销毁
        if (mSpineInst == null)
        {
            mSpineInst = Object.Instantiate(spinePrefab) as GameObject;
        }
        // Camera setup runs even when an existing instance is reused, so depth and anchors are
        // reapplied on every call.
        Camera cam = mSpineInst.GetComponentInChildren<Camera>();
        if (cam != null)
        {
            cam.depth = _spineCamDepth;

            UISceneViewport viewportComp = NGUITools.AddMissingComponent<UISceneViewport>(cam.gameObject);
            viewportComp.topLeft = _topLeftAnchor;
            viewportComp.bottomRight = _bootomRightAnchor;
            viewportComp.keepSize = true;

            // Turns off any listener on the spawned camera, so that camera does not act as an
            // audio listener.
            AudioListener listener = cam.GetComponent<AudioListener>();
            if(listener != null)
            {
                listener.enabled = false;
            }
        }
        NGUITools.SetActive(mSpineInst, true);
    }

    void OnEnable()
    {
        if (mSpineInst == null)
        {
            SpawnSpineObj();
        }
    }

    void OnDisable()
    {
        if (mSpineInst != null)
        {
            Object.DestroyImmediate(mSpineInst);
        }
    }

    void OnDestroy()
    {
        if (mSpineInst != null)
        {
            Object.DestroyImmediate(mSpineInst);
        }
    }
}
