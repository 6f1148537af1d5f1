/*
 * Shows one reward as a small head: SetData takes a single pooled GameSmallHeadItem and gives it
 * the data and the click handler.
 */
using UnityEngine;
using Spark;

public class SkyRewardItem : MonoBehaviour
{
    public UILabel nameLable;
    public UIPrefabPool smallHeadPool;

    public void SetData(GameSmallHeadItemVO vo, GameSmallHeadItem.OnGameSmallHeadItemClick mOnGameSmallHeadItemClick)
    {
        GameSmallHeadItem smallHead = smallHeadPool.SetSpawnCount<GameSmallHeadItem>();
        smallHead.SetData(vo, mOnGameSmallHeadItemClick, true);
    }
}
