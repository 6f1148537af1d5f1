/*
 * Shows the multi-draw result. It turns each drawn item into a general template, fills the window
 * with the rewards, costs and balance, and lets the player draw again once or as a multi draw.
 * Revealing a high-quality card plays the shared reveal effect, after which this view is shown
 * again with mSelectIndex set to that card. The player's VIP level decides whether the window
 * opens unlocked. Draw replies go to LimitRefreshGeneralController.OnRefreshGeneralCb, and a lack
 * of diamonds leads through a charge-info request to the charge view.
 */
using System.Collections.Generic;
using UnityEngine;

public class LimitRefreshGeneralMultResultController : GameUIController
{
    /// <summary>
    /// The caller sets the draw results and rewards before the view opens. The order of draws also
    /// sets the order of mGeneralTemplates.
    /// </summary>
    public List<ResourceRewardInfo> draws;
    public int rewar_silver;
    public int reward_score;

    /// <summary>
    /// VIP level from which the window opens unlocked. Level 8 passes true to SetData and skips
    /// LockUI. Level 7 stays locked until the window calls UnLockUI.
    /// </summary>
    const int VipPurviewLevel = 8;

    public int userVipLevel
    {
        get
        {
            return GetGameModule<IUser>().mUserInfo.mVipLevel;
        }
    }

    LimitRefreshGeneral mRefreshGeneral;

    List<GeneralsTemplate> mGeneralTemplates;

    /// <summary>
    /// Card index handed to the window on open. It is 0 when the main controller opens this view,
    /// or the revealed card's index when onPlayResultEffect reactivates it.
    /// </summary>
    public int mSelectIndex = 0;

    protected override void OnOpenView()
    {
        CoverMask(true, null);
        base.ShowMenu(true, CloseHandler);

        RefreshGeneralMultResultWindow window = GameView<RefreshGeneralMultResultWindow>();
        window.mOnQuickFinishAni = OnQuickFinishAni;

        ILimitRefresh limitRefreshMoudle = GetGameModule<ILimitRefresh>();
        limitRefreshMoudle.mOnRefreshGeneralCb += GetController<LimitRefreshGeneralController>(GameViewTag.limitRefreshGeneral).OnRefreshGeneralCb;

        EventDelegate.Set(window.closeBtn.onClick, CloseHandler);
        EventDelegate.Set(window.refreshGeneral10Btn.onClick, RefreshGeneral10Handler);
        EventDelegate.Set(window.refreshGeneralBtn.onClick, RefreshGeneralHandler);

        mRefreshGeneral = GetGameModule<ILimitRefresh>().mCurRefreshGeneral;
        // Plain assignment replaces any charge-info handler. The single result and select views do
        // the same, so whichever of them opened last receives the reply.
        GetGameModule<ICharge>().mOnGetChargeInfoCb = OnGetChargeInfoCbHandle;

        // Built in the same order as draws, so OnSelectRewardHandler can index it with the
        // window's reward index.
        mGeneralTemplates = new List<GeneralsTemplate>();
        for (int i = 0; i < draws.Count; i++)
        {
            mGeneralTemplates.Add(GetGameModule<IGenerals>().GetGeneralsTemplate(draws[i].mTemplateId));
        }

        List<GameSmallHeadItemVO> rewards = GetController<CardLogicController>(GameViewTag.cardLogic).GetRewardsListVO(draws);
        window.selectRewardComp.onSeletItemTriggerHandler = OnSelectRewardHandler;
        window.SetData(rewards, mGeneralTemplates, mRefreshGeneral, rewar_silver, RefreshGeneralController.GOODS_CARD_QUA, onPlayResultEffect, mSelectIndex, GetGameModule<IUser>().mUserInfo.mDiamond, userVipLevel >= VipPurviewLevel);


        window.selectRewardComp.selectIndex = -1;

        if (userVipLevel < VipPurviewLevel)
        {
            LockUI();
        }

        window.UnLockUI = UnLockUI;
    }

    /// <summary>
    /// The window calls this for a card. It plays the reveal effect for that general, and once the
    /// effect reports done, it stores the card index, reactivates this view and tells the guide the
    /// get animation has finished.
    /// </summary>
    void onPlayResultEffect(int cardIndex, GeneralsTemplate generalsTemplate)
    {
        CloseAllView(GameViewTag.gameGuide);
        RefreshGeneralResultEffectController resultEffectCtrl = GetController<RefreshGeneralResultEffectController>(GameViewTag.refreshGeneralResultEffect);
        resultEffectCtrl.generalsTemplate = generalsTemplate;
        resultEffectCtrl.SetViewActive(true);
        resultEffectCtrl.mOnOpenWindowHandler = () =>
        {
            mSelectIndex = cardIndex;
            SetViewActive(true);
            GetController<GameGuideController>(GameViewTag.gameGuide).CheckForContinueGuide(GuideNotifyEventType.generalGetAniComplete);
        };
    }

    /// <summary>
    /// Does not hide this view right away. It installs a hook on the activity menu and then
    /// switches it to the limited draw tab. Only when the menu's pre-send request succeeds does
    /// this view hide and the menu show.
    /// </summary>
    void CloseHandler()
    {
		ActivityMainMenuController rgpCtrl = GetController<ActivityMainMenuController>(GameViewTag.activityMainMenu);
		rgpCtrl.onSelectPreSendRequestHanlder = (bool sucReq) =>
        {
            if(sucReq){
                SetViewActive(false);
                rgpCtrl.SetViewActive(true);
            }
        };
		rgpCtrl.checkTabItemState = false;
        rgpCtrl.tabSelectIndexType = ActivityTabType.limitRefreshGeneral;
    }

    protected override void OnCloseView()
    {
        CoverMask(false, null);
        base.OnCloseView();
        RefreshGeneralMultResultWindow window = GameView<RefreshGeneralMultResultWindow>();
        window.mOnQuickFinishAni -= OnQuickFinishAni;

        window.selectRewardComp.onSeletItemTriggerHandler -= OnSelectRewardHandler;
        GetGameModule<ICharge>().mOnGetChargeInfoCb -= OnGetChargeInfoCbHandle;
        ILimitRefresh limitRefreshMoudle = GetGameModule<ILimitRefresh>();
        limitRefreshMoudle.mOnRefreshGeneralCb -= GetController<LimitRefreshGeneralController>(GameViewTag.limitRefreshGeneral).OnRefreshGeneralCb;

        EventDelegate.Remove(window.closeBtn.onClick, CloseHandler);
        EventDelegate.Remove(window.refreshGeneral10Btn.onClick, RefreshGeneral10Handler);
        EventDelegate.Remove(window.refreshGeneralBtn.onClick, RefreshGeneralHandler);

        window.UnLockUI -= UnLockUI;
    }

    /// <summary>
    /// The window's quick-finish request opens all cards through VipOpenAll.
    /// </summary>
    void OnQuickFinishAni()
    {
        RefreshGeneralMultResultWindow window = GameView<RefreshGeneralMultResultWindow>();
        window.VipOpenAll();
    }

    void RefreshGeneralHandler()
    {
        ILimitRefresh limitRefreshMoudle = GetGameModule<ILimitRefresh>();
        // The top-up prompt appears only when the player lacks diamonds and cannot pay with score
        // either, as in the single result view. Otherwise a gold-or-score draw is sent.
        if (mRefreshGeneral.mGoldCost > GetGameModule<IUser>().mUserInfo.mDiamond && !mRefreshGeneral.mCanScoreRefresh)
            ShowPayMessageWinow();
        else
            limitRefreshMoudle.SendRefreshGeneralRequest(LimitRefreshType.LRT_GoldAndScore);
    }

    /// <summary>
    /// The multi draw checks only mGoldMulitCost against diamonds and has no score path. A cost of
    /// 2800 with 2000 diamonds shows the pay prompt, while 2800 diamonds or more sends LRT_Multi.
    /// </summary>
    void RefreshGeneral10Handler()
    {
        
        ILimitRefresh limitRefreshMoudle = GetGameModule<ILimitRefresh>();
        if (mRefreshGeneral.mGoldMulitCost > GetGameModule<IUser>().mUserInfo.mDiamond)
            ShowPayMessageWinow();
        else
            limitRefreshMoudle.SendRefreshGeneralRequest(LimitRefreshType.LRT_Multi);
        
    }

    /// <summary>
    /// Confirm closes the box and requests charge info, and the charge view then opens in
    /// OnGetChargeInfoCbHandle. Cancel only closes the box.
    /// </summary>
    private void ShowPayMessageWinow()
    {
        MessageBox(LanguageMgr.languageData.confirmBox_title, LanguageMgr.languageData.text_lackGold,
            () =>
            {
                CloseMessageBox();
                OnClickMonthCardBuy();
            },
            true,
            () =>
            {
                CloseMessageBox();
            },
       LanguageMgr.languageData.FansActi_FirstChargeBtnLabel, string.Empty);
    }

    private void OnClickMonthCardBuy()
    {
        GetGameModule<ICharge>().SendGetChargeInfoRequest();
    }

    /// <summary>
    /// On success, runs CloseAllView with the lobby menu tag and opens the charge view. Errors go
    /// to ProcessErrorCode.
    /// </summary>
    void OnGetChargeInfoCbHandle(int error_code)
    {
        if (error_code == 0)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            ChargeController chargeCtrl = GetController<ChargeController>(GameViewTag.charge);
            chargeCtrl.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    /// <summary>
    /// index follows the order of draws, and the general is shown in the unHaveGeneral state.
    /// </summary>
    private void OnSelectRewardHandler(int index)
    {
        GeneralNormalInfoController generalNormalInfoController =
            GetController<GeneralNormalInfoController>(GameViewTag.generalNormalInfo);

        generalNormalInfoController.SetShowList(mGeneralTemplates[index], GeneralNormalInfoState.unHaveGeneral);
        generalNormalInfoController.SetViewActive(true);
    }
}
