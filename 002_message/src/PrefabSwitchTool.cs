/*
 * Holds a prefab path and loads a GameObject from the path that the overridable realSourcePath
 * returns, refusing when prefabPath is unset.
 */
using UnityEngine;

public class PrefabSwitchTool : MonoBehaviour
{
    public virtual GameObject targetPrefab { get; set; }
    public string prefabPath;
    public virtual string realSourcePath { get; set; }

    public GameObject LoadRealResPrefab()
    {
        if (string.IsNullOrEmpty(prefabPath))
        {
            LogWrapper.LogError("prefab:" + gameObject.name + "prefabPath is not init!");
            return null;
        }

        // Subclass realSourcePath getters rewrite prefabPath and may update their locale state as
        // a side effect of this call.
        return ResourceManager.LoadResource<GameObject>(realSourcePath);
    }

    [ContextMenu("Get Target Prefab Path")]
    public void GetPrefabResPath()
    {
    }
}
