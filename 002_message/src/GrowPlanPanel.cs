/*
 * Fills the grow plan list. It shows or hides the buy button and price depending on whether the
 * plan is open, sizes a pooled set of GrowPlanItem rows to the plan count, sorts the plans and
 * hands each row its plan and the claim callback. CloseSucceedPanel either shows the purchase
 * banner with a slide-in or hides it, and Dispose unbinds every row.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class GrowPlanPanel : UIBasePane
{
    public UILabel needGoldLabel;
    public UIScrollView vertScrollView;
    public UIGridPlusComp grid;
    public UIPrefabPool prefabPool;
    public UIButton buyGrowPlanBtn;
    public UIButton payBtn;
    public GameObject buySucceedPanel;
    public UIGridPlusComp btnGrid;
    List<GrowPlanItem> growItemList = new List<GrowPlanItem>();
    public TweenPosition twPos;
    public UISprite goldConsume;
    GrowPlanItem.ClickGetBtnSendRewardRequest ClickGetBtnSendRewardRequest;

    public void SetData(List<VipGrowPlan> mGrowPlans, int playerLevel, bool openGrowPlan, int needGold, GrowPlanItem.ClickGetBtnSendRewardRequest mClickGetBtnSendRewardRequest)
    {
        this.ClickGetBtnSendRewardRequest = mClickGetBtnSendRewardRequest;
        needGoldLabel.text = needGold.ToString();
        switch (openGrowPlan)
        {
            case true:
                {
                    NGUITools.SetActive(buyGrowPlanBtn.gameObject, false);
                    NGUITools.SetActive(needGoldLabel.gameObject, false);
                    break;
                }
            case false:
                {
                    NGUITools.SetActive(buyGrowPlanBtn.gameObject, true);
                    NGUITools.SetActive(needGoldLabel.gameObject, true);
                    break;
                }
        }
        btnGrid.repositionNow = true;
        // The loop below indexes mGrowPlans by row index, so it relies on this call leaving no
        // more rows than plans.
        prefabPool.SetSpawnCount<GrowPlanItem>(mGrowPlans.Count, ref growItemList);
        // Sorts the caller's list in place, by status enum value and then by required level; for
        // example, two plans with the same status and levels 30 and 10 come out as 10, 30.
        mGrowPlans.Sort((x, y) =>
        {
            if (x.mStatus.CompareTo(y.mStatus) == 0)
            {
                int a = x.mNeedLevel.CompareTo(y.mNeedLevel);
                return a;
            }
            else
            {
                return x.mStatus.CompareTo(y.mStatus);
            }
        });
        for (int i = 0; i < growItemList.Count; i++)
        {
            growItemList[i].SetData(mGrowPlans[i], playerLevel, mClickGetBtnSendRewardRequest);
        }
        // Repositions after every row is filled so the grid lays out the final set.
        grid.repositionNow = true;
    }

    public void CloseSucceedPanel(bool show)
    {
        if (show)
        {
            // ResetToBeginning runs first so a repeat purchase plays the slide from the start.
            twPos.ResetToBeginning();
            // Slides the banner from x -708 to x -196 at a fixed y of -14.
            twPos.from = new Vector3(-708f, -14f, 0f);
            twPos.to = new Vector3(-196f, -14f, 0f);
            twPos.Play();
        }
        NGUITools.SetActive(buySucceedPanel, show);
    }

    public void Dispose()
    {
        for (int i = 0; i < growItemList.Count; i++)
        {
            growItemList[i].Dispose(ClickGetBtnSendRewardRequest);
        }
    }
}
