/*
 * Loads a prefab from the path passed to SetData, spawns it, and fits its first child camera
 * between two anchor transforms through a UISceneViewport at a set depth. Each SetData call
 * replaces the previous instance, and disabling the component destroys it; only another SetData
 * call spawns it again.
 */
using UnityEngine;

public class UIFullScreenDynamicSpineSpawner : MonoBehaviour {

    public int _spineCamDepth;
    public Transform _topLeftAnchor;
    public Transform _bootomRightAnchor;

    private GameObject mSpineInst;
    private string mSpinePath;

    public void SetData(string spinePath)
    {
        mSpinePath = spinePath;
        SpawnSpineObj();
    }

    void SpawnSpineObj()
    {
        if (string.IsNullOrEmpty(mSpinePath))
        {
            return;
        }

        // Unity's overloaded null check treats an instance already destroyed in OnDisable as null,
        // so that case goes straight to loading.
        if (mSpineInst != null)
        {
            Object.DestroyImmediate(mSpineInst);
            mSpineInst = null;
        }

        Object res = ResourceManager.LoadResource(mSpinePath);
        if (res == null)
        {
            LogWrapper.LogError("can't load spine: " + mSpinePath);
            return;
        }

        mSpineInst = Object.Instantiate(res) as GameObject;
        Camera cam = mSpineInst.GetComponentInChildren<Camera>();
        if(cam != null)
        {
            cam.depth = _spineCamDepth;

            UISceneViewport viewportComp = NGUITools.AddMissingComponent<UISceneViewport>(cam.gameObject);
            viewportComp.topLeft = _topLeftAnchor;
            viewportComp.bottomRight = _bootomRightAnchor;
            viewportComp.keepSize = true;
        }
        NGUITools.SetActive(mSpineInst, true);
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
        Object.DestroyImmediate(mSpineInst);
    }
    void Start()
    {

    }
}
