/*
 * Lists reward tier rows and the purchase total. SetData resizes the row pool to the list length,
 * hands each row the claim handler and a view object built by onGetRewardsVoHandler, then asks the
 * grid to re-lay out; both delegates must be assigned beforehand, as the controller does on open.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllPeopleRewardsWindow : UIBasePane
{
    public UILabel buyCountLabel;

    public UIButton goToBuyBt;
    public UIButton chargeBt;

    public UIPrefabPool rItemPrefabPool;

    public UIGridPlusComp gridPlus;

    public delegate GameSmallHeadItemVO OnGetRewardsVoHandler(DailyQuestResourceReward mReward);
    public OnGetRewardsVoHandler onGetRewardsVoHandler;

    public AllPeopleRewardsItem.OnReceiveRewardBtnHandler onReceiveRewardBtnHander;

    private List<AllPeopleRewardsItem> aItems = new List<AllPeopleRewardsItem>();

    public void SetData(List<AllPeopleWelfare> allPeopleWelfares, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, int haveBuyCount)
    {
        int cout = allPeopleWelfares.Count;
        rItemPrefabPool.SetSpawnCount<AllPeopleRewardsItem>(cout, ref aItems);
        for (int i = 0; i < cout; i++)
        {
            AllPeopleWelfare welfare = allPeopleWelfares[i];
            // The handler is copied onto each row before SetData so a click on a freshly spawned
            // row already reaches the controller.
            aItems[i].mOnReceiveRewardBtnHander = onReceiveRewardBtnHander;
            aItems[i].SetData(welfare, onGetRewardsVoHandler(welfare.mReward), onSmallHeadItemClickHandler, haveBuyCount);
        }

        gridPlus.repositionNow = true;
        buyCountLabel.text = haveBuyCount.ToString();
    }
}
