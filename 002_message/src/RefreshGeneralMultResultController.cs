/*
 * Drives the multi-draw result screen. On open it registers button and result callbacks, looks up
 * a general template for each drawn reward, and passes them with the draw settings to the window,
 * which flips the cards in order. A card at or above the effect quality pauses the sequence: the
 * effect view is shown, and when it closes this view is activated again at the saved mSelectIndex.
 * Players below the VIP threshold have the UI locked until the window calls UnLockUI after the
 * last card. OnCloseView removes the handlers that OnOpenView added.
 */
using System.Collections.Generic;

public class RefreshGeneralMultResultController : GameUIController
{
    public RefreshGeneralType draw_type;
    public List<ResourceRewardInfo> draws;
    public int rewar_silver;
    /// <summary>
    /// Index of the card to play when the view opens; cards before it are shown already open.
    /// onPlayResultEffect sets it so the sequence resumes after the effect view.
    /// </summary>
    public int mSelectIndex;//当前展示的item  指针

    private RefreshGeneral mRefreshGeneral;
    private List<GeneralsTemplate> mGeneralTemplates;

    public int userVipLevel { get { return GetGameModule<IUser>().mUserInfo.mVipLevel; } }

    /// <summary>
    /// From this VIP level on, the window's tap-to-open-all collider is enabled and the UI is not
    /// locked.
    /// </summary>
    private const int VipPurviewLevel = 7; //快速返回权限
    protected override void OnOpenView()
    {
        ShowMenu(true, CloseHandler);
        var window = GameView<RefreshGeneralMultResultWindow>();
        window.mOnQuickFinishAni = OnQuickFinishAni;
        var refreshGeneralModule = GetGameModule<IRefreshGeneral>();
        // Results of draws made from this screen go to the main draw controller's handler.
        // OnCloseView removes this subscription.
        refreshGeneralModule.mOnRefreshGeneralCB += GetController<RefreshGeneralController>(GameViewTag.refreshGeneral).OnRefreshGeneralResult;
        EventDelegate.Set(window.closeBtn.onClick, CloseHandler);
        EventDelegate.Set(window.refreshGeneral10Btn.onClick, RefreshGeneral10Handler);
        EventDelegate.Set(window.refreshGeneralBtn.onClick, RefreshGeneralHandler);

        mRefreshGeneral = GetGameModule<IRefreshGeneral>().GetRefreshGeneral(draw_type);
        mGeneralTemplates = new List<GeneralsTemplate>();
        for (int i = 0; i < draws.Count; i++)
        {
            mGeneralTemplates.Add(GetGameModule<IGenerals>().GetGeneralsTemplate(draws[i].mTemplateId));
        }
        List<GameSmallHeadItemVO> itemVOs = GetController<CardLogicController>(GameViewTag.cardLogic).GetRewardsListVO(draws);
        window.selectRewardComp.onSeletItemTriggerHandler = OnSelectRewardHandler;
        window.SetData(itemVOs, mGeneralTemplates, mRefreshGeneral, rewar_silver, RefreshGeneralController.GOODS_CARD_QUA, onPlayResultEffect, mSelectIndex, GetGameModule<IUser>().mUserInfo.mDiamond, userVipLevel >= VipPurviewLevel);
        // Set after SetData so that no reward starts out selected.
        window.selectRewardComp.selectIndex = -1;

        if (userVipLevel < VipPurviewLevel)
        {
            LockUI();
        }
        window.UnLockUI = UnLockUI;
    }

    private void onPlayResultEffect(int cardIndex,GeneralsTemplate generalsTemplate)
    {
        // Views are closed before the effect is shown. When the effect view closes, the callback
        // stores the card index, activates this view again and tells the guide the get-animation
        // has finished.
        CloseAllView(GameViewTag.gameGuide);
        var refreshGeneralResultEffectController = GetController<RefreshGeneralResultEffectController>(GameViewTag.refreshGeneralResultEffect);
        refreshGeneralResultEffectController.generalsTemplate = generalsTemplate;
        refreshGeneralResultEffectController.SetViewActive(true);
        refreshGeneralResultEffectController.mOnOpenWindowHandler = () =>
        {
            mSelectIndex = cardIndex;//为了以后扩充战斗结果中间插入动画奖励 设置
            SetViewActive(true);
            GetController<GameGuideController>(GameViewTag.gameGuide).CheckForContinueGuide(GuideNotifyEventType.generalGetAniComplete);
        };
    }

    private void CloseHandler()
    {
        //关闭自己
        RefreshGeneralController refreshGeneralController = GetController<RefreshGeneralController>(GameViewTag.refreshGeneral);
        refreshGeneralController.SetViewActive(true);
        SetViewActive(false);
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        var window = GameView<RefreshGeneralMultResultWindow>();
        window.mOnQuickFinishAni -= OnQuickFinishAni;
        window.selectRewardComp.onSeletItemTriggerHandler -= OnSelectRewardHandler;
        var refreshGeneralModule = GetGameModule<IRefreshGeneral>();
        refreshGeneralModule.mOnRefreshGeneralCB -= GetController<RefreshGeneralController>(GameViewTag.refreshGeneral).OnRefreshGeneralResult;
        EventDelegate.Remove(window.closeBtn.onClick, CloseHandler);
        EventDelegate.Remove(window.refreshGeneral10Btn.onClick, RefreshGeneral10Handler);
        EventDelegate.Remove(window.refreshGeneralBtn.onClick, RefreshGeneralHandler);
        window.UnLockUI -= UnLockUI;
    }


    private void OnQuickFinishAni()
    {
        RefreshGeneralMultResultWindow window = GameView<RefreshGeneralMultResultWindow>();
        window.VipOpenAll();
    }


    //刷新武将
    private void RefreshGeneralHandler()
    {
        // A single draw from this screen is always sent as the high-level type. It is free once
        // the free time has passed; otherwise mCostGold is sent only if the player has enough.
        if (mRefreshGeneral.mFreeTime <= TimeUtil.GetNowUnixTicks())
        {
            GetGameModule<IRefreshGeneral>().SendRefreshGeneralRequest(RefreshGeneralType.RGT_High_Level, -1, 0);
        }
        else
        {
            if (GetUserCoin() >= mRefreshGeneral.mCostGold)
            {
                GetGameModule<IRefreshGeneral>().SendRefreshGeneralRequest(RefreshGeneralType.RGT_High_Level, -1, mRefreshGeneral.mCostGold);
            }
            else
            {
                ShowMessageTip(LanguageMgr.languageData.text_lackGold);
            }
        }
    }

    // 十连抽
    private void RefreshGeneral10Handler()
    {
        // The multi-draw has no free case. For example, with mMultiCostGold 2800 and 2000
        // diamonds, the lack-gold tip is shown.
        if (GetUserCoin() >= mRefreshGeneral.mMultiCostGold)
        {
            GetGameModule<IRefreshGeneral>().SendRefreshGeneralRequest(RefreshGeneralType.RGT_High_Level_Multi, -1, mRefreshGeneral.mMultiCostGold);
        }
        else
        {
            ShowMessageTip(LanguageMgr.languageData.text_lackGold);
        }
    }

    private int GetUserCoin()
    {
        // Gold costs on this screen are checked against the user's mDiamond value.
        return GetGameModule<IUser>().mUserInfo.mDiamond;
    }

    private void OnSelectRewardHandler(int index)
    {
        var generalNormalInfoController = GetController<GeneralNormalInfoController>(GameViewTag.generalNormalInfo);
        // index is the card's position, which matches mGeneralTemplates because that list was
        // built in draw order.
        generalNormalInfoController.SetShowList(mGeneralTemplates[index], GeneralNormalInfoState.unHaveGeneral);
        generalNormalInfoController.SetViewActive(true);
    }
}
