/*
 * Draws one level gift row: a style state taken from the reward status, a title, a claim button,
 * and a horizontal strip of pooled reward icons. SetData turns the rewards into view objects
 * through a handler supplied by the caller, fills the icons and binds the button so a click
 * reports the row's required level. Dispose unbinds the button and each icon's click handler.
 */
using System;
using System.Collections.Generic;

public class LevelGiftBagItem : UIStyleStateItem
{
    public delegate void ClickGetBtnSendRewardRequest(int lev);
    public delegate List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<ResourceRewardInfo> rInfos);

    private ClickGetBtnSendRewardRequest clickGetBtnSendRewardRequest;

    public UIRichText tittleRichText;
    public UIButton getBtn;
    public UIScrollView horiScollView;
    public UIGridPlusComp grid;
    public UIPrefabPool prefabPool;
    private int curItemLevel;

    private List<GameSmallHeadItem> headItems = new List<GameSmallHeadItem>();

    protected override Type stateType
    {
        get { return typeof(LevelRewardStatus); }
    }

    public void SetState(LevelRewardStatus state)
    {
        styleState = state.ToString();
        // Only LRS_CanRecive enables the button; every other status disables it.
        getBtn.isEnabled = state == LevelRewardStatus.LRS_CanRecive ? true : false;
    }

    public void SetData(LevelReward levelReward, UIScrollView vertScrollView, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, OnGetRewardsVoListHandler onGetRewardsVoListHandler, ClickGetBtnSendRewardRequest clickGetBtnSendRewardRequest)
    {
        curItemLevel = levelReward.mNeedLevel;
        SetState(levelReward.mStatus);

        tittleRichText.text = levelReward.mShowName;
        List<GameSmallHeadItemVO> vos = onGetRewardsVoListHandler(levelReward.mRewards);

        // The loop below indexes vos by icon index, so it relies on this call leaving no more
        // icons than view objects.
        prefabPool.SetSpawnCount<GameSmallHeadItem>(vos.Count, ref headItems);

        for (int i = 0; i < headItems.Count; i++)
        {
            headItems[i].SetData(vos[i], onSmallHeadItemClickHandler, false);
            // The drag component is added only once per pooled icon; reused icons keep it. It
            // links the icon to both the row's horizontal scroll view and the outer vertical one.
            if (null == headItems[i].GetComponent<UIBidirectionalDragScrollView>())
            {
                UIBidirectionalDragScrollView v = headItems[i].gameObject.AddComponent<UIBidirectionalDragScrollView>();
                v.horizontalScrollView = horiScollView;
                v.verticalScrollView = vertScrollView;
            }
        }
        grid.repositionNow = true;

        this.clickGetBtnSendRewardRequest = clickGetBtnSendRewardRequest;
        // EventDelegate.Set replaces any earlier handler, so refilling a pooled row keeps a single
        // binding.
        EventDelegate.Set(getBtn.onClick, OnClickGetBtnHandler);
    }

    void OnClickGetBtnHandler()
    {
        if (clickGetBtnSendRewardRequest != null)
            clickGetBtnSendRewardRequest(curItemLevel);
    }

    public void Dispose(GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, ClickGetBtnSendRewardRequest clickGetBtnSendRewardRequest)
    {
        EventDelegate.Remove(getBtn.onClick, OnClickGetBtnHandler);
        for (int i = 0; i < headItems.Count; i++)
        {
            headItems[i].Dispose(onSmallHeadItemClickHandler);
        }
        // Removes the given delegate from the stored callback; if a different delegate is passed,
        // the stored one stays.
        this.clickGetBtnSendRewardRequest -= clickGetBtnSendRewardRequest;
    }
}
