/*
 * Lays out the draw result cards and plays their flip animations one at a time. Either SetData
 * overload (regular or limited draw) fills the cost labels, spawns the card items, shows cards
 * before mSelectIndex as already open, and plays the card at mSelectIndex with the buttons
 * disabled. Each finished animation calls OnAnimationFinishHandler, which flips the next card or
 * passes a high-quality card to mOnPlayResultEffect. After the last card, the buttons are enabled
 * and UnLockUI is called. Tapping the collider asks the controller to run VipOpenAll, which plays
 * all remaining cards at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RefreshGeneralMultResultWindow : UIBasePane
{
    public GameResourceItem silverNum;
    public UIRichText bottomRichText;
    public UIRichText freeTips;
    public GameResourceItem consumeNum;
    public GameResourceItem consume10Num;
    public UIButton refreshGeneralBtn;
    public UIButton refreshGeneral10Btn;
    public UIButton closeBtn;
    public BoxCollider boxCollider;
    public OnQuickFinishAni mOnQuickFinishAni;
    public UIPrefabPool rewardPool;
    public UIGridPlusComp rewardGrid;
    public UISelectOneComp selectRewardComp;
    public UILabel onceBtnLabel;

    private int mSelectIndex;
    private int mShowEffectQua;
    /// <summary>
    /// VipOpenAll sets this; it stops the finish handler from moving on to the next card.
    /// </summary>
    private bool isOpenAll;

    private List<MultCardItem> perflopItems = new List<MultCardItem>();
    private List<GeneralsTemplate> mGeneralsTemplates;
    public OnPlayResultEffect mOnPlayResultEffect;
    public ControllerVoidDelegate UnLockUI;

    public void SetData(List<GameSmallHeadItemVO> voList, List<GeneralsTemplate> generalsTemplates,RefreshGeneral refreshGeneral, int rewar_silver, int showEffectQua, OnPlayResultEffect onPlayResultEffect, int selectIndex,int coinNum,bool vip8User)
    {
        onceBtnLabel.text = LanguageMgr.languageData.refreshGeneral_continueRefresh;
        mGeneralsTemplates = generalsTemplates;
        mOnPlayResultEffect = onPlayResultEffect;
        mShowEffectQua = showEffectQua;
        mSelectIndex = selectIndex;
        isOpenAll = false;

        consumeNum.SetData(refreshGeneral.mCostGold,coinNum);
        // The free tip and the single cost are exclusive: exactly one is shown, depending on
        // whether the free time has arrived.
        NGUITools.SetActive(freeTips.gameObject, refreshGeneral.mFreeTime <= TimeUtil.GetNowUnixTicks());
        NGUITools.SetActive(consumeNum.gameObject, refreshGeneral.mFreeTime > TimeUtil.GetNowUnixTicks());
        consume10Num.SetData(refreshGeneral.mMultiCostGold, coinNum);

        silverNum.SetData(rewar_silver,-1);
        RefreshGeneralTipsUtil.RefreshPromptDesc(bottomRichText, refreshGeneral.mNextHighGeneral);

        // The loop below reads templates by item index, so the pool must not produce more items
        // than there are templates.
        rewardPool.SetSpawnCount<MultCardItem>(mGeneralsTemplates.Count, ref perflopItems);

        for (int i = 0, count = perflopItems.Count; i < count; ++i)
        {
            perflopItems[i].SetData(mGeneralsTemplates[i],false);//渲染但不展示
            if (i < mSelectIndex)//0~9 用户之前领取的卡片
            {
                perflopItems[i].InitOpen();
            }
            else
            {
                perflopItems[i].Init();
                perflopItems[i].onPerflopItemAnimationFinishHandler = OnAnimationFinishHandler;
            }

        }

        rewardGrid.repositionNow = true;
        // mSelectIndex must fall inside the item list; an empty draw list would throw here.
        perflopItems[mSelectIndex].Play(false);

        SetButtonState(false);

        UIEventListener.Get(boxCollider.gameObject).onClick = OnClickHandler;
        // The tap-to-open-all collider is active only when the controller's VIP check passed.
        boxCollider.enabled = vip8User;
    }
    public void SetData(List<GameSmallHeadItemVO> voList, List<GeneralsTemplate> generalsTemplates, LimitRefreshGeneral refreshGeneral, int rewar_silver, int showEffectQua, OnPlayResultEffect onPlayResultEffect, int selectIndex, int coinNum, bool vip8User)
    {
        NGUITools.SetActive(freeTips.gameObject, false);
        mGeneralsTemplates = generalsTemplates;
        mOnPlayResultEffect = onPlayResultEffect;
        mShowEffectQua = showEffectQua;
        mSelectIndex = selectIndex;
        isOpenAll = false;
        if(refreshGeneral.mCanScoreRefresh)
        {
            NGUITools.SetActive(consumeNum.gameObject, false);
            onceBtnLabel.text = LanguageMgr.languageData.activity_LimitRGBy_Score;
            // When score refresh is available, the single cost is hidden and the multi-draw label
            // shows the multi cost minus the single cost, for example 2800 − 280 = 2520.
            consume10Num.SetData(refreshGeneral.mGoldMulitCost - refreshGeneral.mGoldCost, coinNum);
        }
        else
        {
            onceBtnLabel.text = LanguageMgr.languageData.activity_LimitRGOn_Once;
            NGUITools.SetActive(consumeNum.gameObject, true);
            consumeNum.SetData(refreshGeneral.mGoldCost, coinNum);
            consume10Num.SetData(refreshGeneral.mGoldMulitCost, coinNum);
        }

        silverNum.SetData(rewar_silver, -1);
        RefreshGeneralTipsUtil.RefreshPromptDesc(bottomRichText, refreshGeneral.mNextHighGeneral);

        rewardPool.SetSpawnCount<MultCardItem>(mGeneralsTemplates.Count, ref perflopItems);

        for (int i = 0, count = perflopItems.Count; i < count; ++i)
        {
            perflopItems[i].SetData(mGeneralsTemplates[i], false);//渲染但不展示
            if (i < mSelectIndex)//0~9 用户之前领取的卡片
            {
                perflopItems[i].InitOpen();
            }
            else
            {
                perflopItems[i].Init();
                perflopItems[i].onPerflopItemAnimationFinishHandler = OnAnimationFinishHandler;
            }

        }

        rewardGrid.repositionNow = true;
        perflopItems[mSelectIndex].Play(false);

        SetButtonState(false);

        UIEventListener.Get(boxCollider.gameObject).onClick = OnClickHandler;
        boxCollider.enabled = vip8User;
    }

    public void VipOpenAll()
    {
        // The collider is turned off so the open-all tap cannot repeat.
        boxCollider.enabled = false;
        isOpenAll = true;
        //做自动点击
        for (int i = mSelectIndex + 1, count = perflopItems.Count; i < count; ++i)
        {
            perflopItems[i].Play(false);
            perflopItems[i].onPerflopItemAnimationFinishHandler = null;
            if (i == perflopItems.Count - 1)
            {
                perflopItems[i].onPerflopItemAnimationFinishHandler = OnAnimationFinishHandler;
            }
        }
    }
    private void OnAnimationFinishHandler(int index)
    {
        mSelectIndex = index;
        // When the last card is reached, the buttons come back and UnLockUI is called; this is the
        // window's only call to UnLockUI.
        if (mSelectIndex == perflopItems.Count - 1)
        {
            boxCollider.enabled = false;
            SetButtonState(true);
            UnLockUI();
        }
        else if(!isOpenAll)
        {
            ++mSelectIndex;
            // A template quality at or above mShowEffectQua (GOODS_CARD_QUA from the controller)
            // sends the card to the effect view instead of flipping it. The sequence resumes when
            // the controller opens the window again at that index.
            if (mGeneralsTemplates[mSelectIndex].mQua >= mShowEffectQua)
            {
                mOnPlayResultEffect(mSelectIndex, mGeneralsTemplates[mSelectIndex]);
            }
            else
            {
                perflopItems[mSelectIndex].Play(false);
            }
        }
    }


    private void SetButtonState(bool isEnabled)
    {
        refreshGeneralBtn.isEnabled = isEnabled;
        refreshGeneral10Btn.isEnabled = isEnabled;
        closeBtn.isEnabled = isEnabled;
    }


    /// <summary>
    /// The default parameter lets this method match UIEventListener's GameObject click delegate.
    /// </summary>
    private void OnClickHandler(GameObject go=null)
    {
        if (mOnQuickFinishAni != null)
        {
            mOnQuickFinishAni();
        }
    }

    public delegate void OnPlayResultEffect(int cardIndex, GeneralsTemplate generalsTemplate);
    public delegate void OnQuickFinishAni();
}
