/*
 * Runs the fans activity screen. OnOpenView wires five buttons, points the module's three result
 * callbacks here and draws the view; OnCloseView removes these, disposes the window and lifts the
 * mask. Each button handler either switches views or sends a request. On a zero code, each result
 * callback shows a tip and redraws through FreshView; any other code goes to ProcessErrorCode.
 */
using System.Collections.Generic;

public class FansActivityController : GameUIController
{
    protected override void OnOpenView()
    {
        base.OnOpenView();
        
        CoverMask(true);
        // The menu's back action closes this screen and opens the lobby main view.
        ShowMenu(true, delegate
        {
            SetViewActive(false);
            GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
        });

        FansActivityWindow window = GameView<FansActivityWindow>();
        EventDelegate.Set(window.ruleBtn.onClick, OnRuleBtnClick);
        EventDelegate.Set(window.buyOutBtn.onClick, OnBuyOutBtnClick);
        EventDelegate.Set(window.takeBtn.onClick, OnClickTakeBtn);
        EventDelegate.Set(window.respectBtn.onClick, OnClickRespectBtn);
        EventDelegate.Set(window.firstChargeBtn.onClick, OnFirstChargeBtnClick);

        IFansActivity fansActivityModule = GetGameModule<IFansActivity>();
        // Plain assignment replaces any callback the module already held.
        fansActivityModule.mOnBuyOutCb = OnBuyOutCallBack;
        fansActivityModule.mOnTakeFansRewardCb = OnTakeFansRewardCallBack;
        fansActivityModule.mOnFansRespectCb = OnFansRespectCallBack;

        FreshView();
    }

    protected override void OnCloseView()
    {
        FansActivityWindow window = GameView<FansActivityWindow>();
        EventDelegate.Remove(window.ruleBtn.onClick, OnRuleBtnClick);
        EventDelegate.Remove(window.buyOutBtn.onClick, OnBuyOutBtnClick);
        EventDelegate.Remove(window.takeBtn.onClick, OnClickTakeBtn);
        EventDelegate.Remove(window.respectBtn.onClick, OnClickRespectBtn);
        EventDelegate.Remove(window.firstChargeBtn.onClick, OnFirstChargeBtnClick);

        IFansActivity fansActivityModule = GetGameModule<IFansActivity>();
        fansActivityModule.mOnBuyOutCb -= OnBuyOutCallBack;
        fansActivityModule.mOnTakeFansRewardCb -= OnTakeFansRewardCallBack;
        fansActivityModule.mOnFansRespectCb -= OnFansRespectCallBack;
        // Passes the same handler that FreshView gave the window so the head item can remove it.
        window.Dispose(GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);

        CoverMask(false);

        base.OnCloseView();
    }

    /// <summary>
    /// Reads every value fresh from the module and the user info, which is why each successful
    /// request redraws through here.
    /// </summary>
    void FreshView()
    {
        IFansActivity fansActivityModule = GetGameModule<IFansActivity>();
        int curGold = GetGameModule<IUser>().mUserInfo.mDiamond;

        FansActivityWindow window = GameView<FansActivityWindow>();
        window.SetData(fansActivityModule.mCurScore, fansActivityModule.GetNeedScore(),
            GetGameSmallHeadItemVO(fansActivityModule.GetRewardItem()),
            GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem,
            fansActivityModule.GetBuyOutNeedGold(), curGold, fansActivityModule.mHasCloesed,
            fansActivityModule.GetRespectRewarScore(), fansActivityModule.mTodayHasRespect,
            fansActivityModule.GetFirstChargeRewardScore(), fansActivityModule.mTodayHasFirstCharge);
    }

    #region 事件处理

    void OnRuleBtnClick()
    {
        RuleController controller = GetController<RuleController>(GameViewTag.rule);
        controller.title = LanguageMgr.languageData.FansActi_RuleTittle;
        controller.content = LanguageMgr.languageData.FansActi_RuleContent;
        controller.SetViewActive(true);
    }

    void OnBuyOutBtnClick()
    {
        int needGold = GetGameModule<IFansActivity>().GetBuyOutNeedGold();
        int curGold = GetGameModule<IUser>().mUserInfo.mDiamond;
        // When gold is short, the box offers to close this screen and open the charge view. With
        // enough gold, confirming sends the buy-out request.
        if (needGold > curGold)
        {
            MessageBox(string.Empty, LanguageMgr.languageData.text_lackGold, delegate
            {
                CloseMessageBox();
                SetViewActive(false);
                GetController<ChargeController>(GameViewTag.charge).SetViewActive(true);
            }, true, 
            null, LanguageMgr.languageData.FansActi_FirstChargeBtnLabel);
        }
        else
        {
            // The three arguments wrap the text in rich-text font tags and add a cash icon and the
            // cost, so the localized string can use placeholders up to {2}.
            string msg = string.Format(LanguageMgr.languageData.FansActi_SureBuyOutContentStr, 
                "<font name='UI/Font/FZY3JW' size='20' color='#ffe4b4'>",
                " <img name='cash' basewidth = '0'></img> <font name='Arial' size='20' color='#ffe4b4'>" + needGold + "</font>\n", "</font>");
            MessageBox(string.Empty, msg, delegate
            {
                GetGameModule<IFansActivity>().SendBuyOutRequest();
            });
        }
    }

    void OnBuyOutCallBack(int error_code)
    {
        if (0 == error_code)
        {
            // Closes the confirm box that OnBuyOutBtnClick opened, which stays up until the server
            // answers.
            CloseMessageBox();
            ShowMessageTip(LanguageMgr.languageData.FansActi_BuyOutSuccss);
            FreshView();
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    void OnClickTakeBtn()
    {
        GetGameModule<IFansActivity>().SendTakeFansRewardRequest();
    }

    void OnTakeFansRewardCallBack(int error_code)
    {
        if (0 == error_code)
        {
            ShowMessageTip(LanguageMgr.languageData.activity_RewardAchieveSuccess);
            FreshView();
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    void OnClickRespectBtn()
    {
        GetGameModule<IFansActivity>().SendFansRespectRequest();
    }

    void OnFansRespectCallBack(int error_code)
    {
        if (0 == error_code)
        {
            ShowMessageTip(string.Format(LanguageMgr.languageData.FansActi_RespectSuccss,
                "+" + GetGameModule<IFansActivity>().GetRespectRewarScore()));
            FreshView();
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    void OnFirstChargeBtnClick()
    {
        // Unlike the menu's back action, this opens the charge view instead of the lobby.
        SetViewActive(false);
        GetController<ChargeController>(GameViewTag.charge).SetViewActive(true);
    }   
    #endregion

    /// <summary>
    /// Packs the item's type (converted to a resource type), template id and mOverCount into a
    /// ResourceRewardInfo so the shared helper can build the head view object. A null item returns
    /// null, which the window's SetData skips.
    /// </summary>
    GameSmallHeadItemVO GetGameSmallHeadItemVO(ItemTemplate item)
    {
        if (null == item)
        {
            return null;
        }

        ResourceRewardInfo ri = new ResourceRewardInfo();
        ri.mResourceType = GameSmallHeadItemVOUtil.ConvertItemTypeToResourceType(item.mType);
        ri.mTemplateId = item.mTemplateId;
        ri.mCount = item.mOverCount;
        return GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(ri);
    }
}
