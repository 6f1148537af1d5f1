/*
 * Shows one full-screen Spine animation, chosen by index from the configured resource names, each
 * with a matching duration. SetData loads and parents the holder prefab, then refreshes the
 * anchors and hands the corner anchors to the spawner before spawning. Dispose destroys the holder
 * so that the next SetData loads again.
 */
using UnityEngine;

public class SpinePanel : UIBasePane
{
    public string spineResRootPath;
    public string[] spineResNames;
    public float[] spineDurations;

    public Transform topLeftAnchor;
    public Transform bottomRightAnchor;
    public UIAnchor[] anchors;

    GameObject ojSpineHolder;

    Object abResOj;

    public int testSpineIndex = 0;

    public void SetData(int spineIndex)
    {
        if (spineIndex >= spineResNames.Length || spineIndex < 0)
        {
            LogWrapper.LogError("Invalid spineIndex:" + spineIndex + " when spineResNames has " + spineResNames.Length);
            return;
        }
        // Only the first call after Dispose loads a resource. A later call with a different index
        // reuses the holder that is already loaded.
        if (null == ojSpineHolder)
        {
            abResOj = ResourceManager.LoadResource(spineResRootPath + spineResNames[spineIndex]);
            if (null != abResOj)
            {
                ojSpineHolder = Instantiate(abResOj) as GameObject;

                Transform t = ojSpineHolder.transform;
                t.parent = transform;
                t.localPosition = Vector3.zero;
                t.localRotation = Quaternion.identity;
                t.localScale = Vector3.one;

                // Only the root object gets the panel's layer.
                ojSpineHolder.layer = gameObject.layer;
            }
        }
        if (null != ojSpineHolder)
        {
            UIFullScreenSpineSpawner sss = ojSpineHolder.GetComponent<UIFullScreenSpineSpawner>();
            if (null != sss)
            {
                // The anchors are refreshed before their corners are passed on, so the spawner
                // sizes to current screen positions.
                for (int i = 0; i < anchors.Length; i++)
                {
                    anchors[i].Refresh();
                }
                sss._topLeftAnchor = topLeftAnchor;
                sss._bootomRightAnchor = bottomRightAnchor;

                sss.SpawnSpineObj();
            }
        }
    }

    public void Dispose()
    {
        if (null != ojSpineHolder)
        {
            GameObject.Destroy(ojSpineHolder);
            ojSpineHolder = null;
        }
    }

    public float GetDuration(int spineIndex)
    {
        // An out-of-range index gives 0, so a caller waiting on the duration continues at once.
        if (spineIndex < 0 || spineIndex >= spineDurations.Length)
        {
            return 0;
        }
        return spineDurations[spineIndex];
    }
}
