/*
 * Lays out the reward popup: SetData sets the title, sizes the pool to one small head per view
 * object, fills each head, and asks the grid to reposition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spark;
using UnityEngine;

public class SkyTreasureRewardWindow: UIBasePane
{
    public UIPrefabPool smallHeadPool;
    public UIGridPlusComp headGrid;
    public UIButton takeOnBtn;
    public UIRichText titleLabel;
    private List<GameSmallHeadItem> smamllHeadList = new List<GameSmallHeadItem>();

    public void SetData(List<GameSmallHeadItemVO> vos, GameSmallHeadItem.OnGameSmallHeadItemClick mOnGameSmallHeadItemClick)
    {
        titleLabel.text = LanguageMgr.languageData.rewardStr;
        // The pool writes the spawned heads into smamllHeadList by ref, so index i pairs with
        // vos[i].
        smallHeadPool.SetSpawnCount(vos.Count, ref smamllHeadList);
        for (int i = 0; i < vos.Count; i++)
        {
            smamllHeadList[i].SetData(vos[i], mOnGameSmallHeadItemClick, true);

            //这里是为了遮挡prefab上没有用scollview
            UIDragScrollView drag = smamllHeadList[i].GetComponent<UIDragScrollView>();
            // The component is only added when it is missing, so pooled heads reused by later
            // calls do not get a second copy.
            if (null == drag)
            {
                smamllHeadList[i].gameObject.AddComponent<UIDragScrollView>();
            }
        }
        // Set once after the loop so the grid lays out all heads together.
        headGrid.repositionNow = true;
    }
}
