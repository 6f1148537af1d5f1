/*
 * One row of the registration reward list. SetData stores the entry, maps its status to a style
 * state, shows the day number and spawns one small head item per reward. Each head item gets a
 * drag helper linked to the row's horizontal scroll view and to the list's vertical one. The
 * receive button passes the row's entry to the stored handler, and Dispose unbinds that handler
 * and disposes every head item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RegisterRewardItem : UIStyleStateItem
{
    public delegate void OnReceiveRewardBtnHandler(RegisterRewardInfo register);

    public UILabel dayLabel;
    public UIButton receiveBtn;
    public UIScrollView horiScrollView;
    public UIGridPlusComp grid;
    public UIPrefabPool gridPrefabPool;
    private RegisterRewardInfo register;
    private OnReceiveRewardBtnHandler mOnReceiveRewardBtnHander;
    private List<GameSmallHeadItem> headItems = new List<GameSmallHeadItem>();

    public RegisterRewardInfo Register
    {
        get
        {
            return this.register;
        }
    }

    /// <summary>
    /// Tells the base class which enum supplies the style state names. SetState writes the name of
    /// the enum member as the state.
    /// </summary>
    protected override Type stateType
    {
        get
        {
            return typeof(RegisterRewardStatus);
        }
    }

    public void SetState(RegisterRewardStatus state)
    {
        this.styleState = state.ToString();
    }

    public void SetData(RegisterRewardInfo rewardInfo, List<GameSmallHeadItemVO> voList, UIScrollView verScrollView,
        GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler
        , OnReceiveRewardBtnHandler onReceiveRewardBtnHandler)
    {
        this.register = rewardInfo;
        this.SetState(rewardInfo.mHasRecived);
        this.dayLabel.text = string.Format(LanguageMgr.languageData.registerRaw_dayLabel, rewardInfo.mRegisterNum);
        List<ResourceRewardInfo> infoList = rewardInfo.mRewards;
        this.gridPrefabPool.SetSpawnCount(infoList.Count, ref this.headItems);
        // voList is indexed in step with the spawned items, so it must have at least as many
        // entries as mRewards.
        for (int i = 0; i < this.headItems.Count; i++)
        {
            this.headItems[i].SetData(voList[i], onSmallHeadItemClickHandler, false);
            // AddMissingComponent keeps a single helper per item when SetData runs again on reused
            // items.
            UIBidirectionalDragScrollView dragScrollView = NGUITools.AddMissingComponent<UIBidirectionalDragScrollView>(this.headItems[i].gameObject);
            dragScrollView.horizontalScrollView = this.horiScrollView;
            dragScrollView.verticalScrollView = verScrollView;
        }
        this.grid.repositionNow = true;
        this.mOnReceiveRewardBtnHander = onReceiveRewardBtnHandler;
        // EventDelegate.Set replaces the button's callbacks, so repeated SetData calls do not
        // stack ReceiveHandler.
        EventDelegate.Set(this.receiveBtn.onClick, new EventDelegate.Callback(ReceiveHandler));
    }

    private void ReceiveHandler()
    {
        if (this.mOnReceiveRewardBtnHander != null)
        {
            this.mOnReceiveRewardBtnHander(this.register);
        }
    }

    public void Dispose(GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, OnReceiveRewardBtnHandler onReceiveRewardBtnHandler)
    {
        this.mOnReceiveRewardBtnHander -= onReceiveRewardBtnHandler;
        EventDelegate.Remove(this.receiveBtn.onClick, new EventDelegate.Callback(this.ReceiveHandler));
        // Refills headItems from the pool, so the loop disposes the items the pool holds.
        this.gridPrefabPool.GetAllSpawnList(ref this.headItems);
        for (int i = 0; i < this.headItems.Count; i++)
        {
            this.headItems[i].Dispose(onSmallHeadItemClickHandler);
        }
    }
}
