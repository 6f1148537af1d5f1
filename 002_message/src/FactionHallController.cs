/*
 * Drives the faction hall screen. Opening subscribes to button clicks and to faction and user
 * module callbacks, closing removes them again, and the selected tab decides whether the build
 * list, the member list or the join-application list is shown. Button handlers send requests to
 * the faction module and sometimes store a result message in resultStr. The matching callback
 * shows that message, or a generic success text, and reloads the current tab through RefreshData.
 * Member and application lists are requested on tab selection and are filled only when their
 * one-shot callback reports success.
 */
using System.Collections.Generic;
using UnityEngine;

public class FactionHallController : GameUIController
{
    /// <summary>
    /// Invoked at most once by CloseThisView and then cleared, so a caller must assign it again
    /// before each close it wants to hear about.
    /// </summary>
    public ControllerVoidDelegate onCloseHandler;
    /// <summary>
    /// Selected tab: 0 build, 1 members, 2 applications; RefreshData and the currency handler read
    /// it.
    /// </summary>
    int mTabIndex;
    /// <summary>
    /// Message that OnOperationCallBack shows after the next successful reply; when empty, the
    /// generic success text is used instead. It is cleared after use, on open and on close.
    /// </summary>
    string resultStr;
    ///
    /// 记录升级建筑的等级
    /// 
    private int mBuildLevel = 0;

    #region 打开、关闭界面

    protected override void OnCloseView()
    {
        // Removes every handler that OnOpenView or a tab switch added, so a later opening does not
        // receive each reply twice.
        base.OnCloseView();
        resultStr = string.Empty;
        FactionHallWindow gameView = GameView<FactionHallWindow>();
        EventDelegate.Remove(gameView.btnUpgrade.onClick, OnClickUpgradeHandler);
        EventDelegate.Remove(gameView.waitPassPanel.factionSwitchBtn.onClick, OnClickApplySwitchHandler);
        gameView.tabMenu.onSeletItemTriggerHandler -= OnTabSelectHandler;
        IFaction factionMoudle = GetGameModule<IFaction>();
        factionMoudle.mOnUpgradeFactionBuildCb -= OnOperationCallBack;
        factionMoudle.mOnBuildFactionCb -= OnBuildFactionCallBack;
        factionMoudle.mOnOperateJoinApplyCb -= OnJoinApplyOperationCallBack;
        factionMoudle.mOnQueryPlayerDetailInfoCb -= OnQueryPlayerInfoCb;
        factionMoudle.mOnChangeRecruitmentCb -= OnOperationCallBack;
        factionMoudle.mOnQuitFactionCb -= OnQuitFactionCb;
        factionMoudle.mOnQueryFactionMemberInfoCb -= OnQueryFactionMemberInfoCb;
        factionMoudle.mOnGetJoinApplyCb -= OnGetJoinApplyCb;
        // Hands back the delegates given to the three panels so each panel can drop them.
        gameView.Dispose(OnClickMemberApplyHandler, OnClickApplyMemberHeadHandler, GetUserInfo, OnClickHallMemberHandler,
             GetUserInfo, OnClickConstructHandler);
        IUser userModule = GetGameModule<IUser>();
        userModule.mOnMoneyChangeUICb -= OnMoneyDiamondChangeHandler;
        userModule.mOnDiamondChangeUICb -= OnMoneyDiamondChangeHandler;
    }

    protected override void OnOpenView()
    {
        base.OnOpenView();
        ShowMenu(true, CloseThisView);
        resultStr = string.Empty;
        FactionHallWindow factionHallView = GameView<FactionHallWindow>();
        // Starts with the build-in-progress flag off; OnClickConstructHandler sets it and
        // OnBuildFactionCallBack clears it.
        factionHallView.hallPanel.buildRefresh = false;
        EventDelegate.Set(factionHallView.btnUpgrade.onClick, OnClickUpgradeHandler);
        EventDelegate.Set(factionHallView.waitPassPanel.factionSwitchBtn.onClick, OnClickApplySwitchHandler);
        // Assigned rather than added, so only this handler is attached to tab selection.
        factionHallView.tabMenu.onSeletItemTriggerHandler = OnTabSelectHandler;

        IUser userModule = GetGameModule<IUser>();
        userModule.mOnMoneyChangeUICb += OnMoneyDiamondChangeHandler;
        userModule.mOnDiamondChangeUICb += OnMoneyDiamondChangeHandler;
        IFaction factionMoudle = GetGameModule<IFaction>();
        factionMoudle.mOnUpgradeFactionBuildCb += OnOperationCallBack;
        factionMoudle.mOnBuildFactionCb += OnBuildFactionCallBack;
        factionMoudle.mOnOperateJoinApplyCb += OnJoinApplyOperationCallBack;
        factionMoudle.mOnQueryPlayerDetailInfoCb += OnQueryPlayerInfoCb;
        factionMoudle.mOnChangeRecruitmentCb += OnOperationCallBack;
        factionMoudle.mOnQuitFactionCb += OnQuitFactionCb;
        // Each opening starts on the build tab, whatever tab was shown before closing.
        mTabIndex = 0;
        RefreshData();
    }

    private void RefreshData()
    {
        // Re-runs tab selection on the stored index, which rebuilds the header and the visible
        // list.
        OnTabSelectHandler(mTabIndex);
    }

    void CloseThisView()
    {
        SetViewActive(false);
        if (null != onCloseHandler)
        {
            onCloseHandler();
            onCloseHandler = null;
        }
    }

    #endregion

    #region Events

    /// <summary>
    /// 点击界面右上角的升级按钮
    /// </summary>
    void OnClickUpgradeHandler()
    {
        // The prompt shows the hall's required build points and the next faction level; for
        // example, at level 3 both the prompt and the title read Lv.4.
        MyFactionInfo myInfo = GetGameModule<IFaction>().mFactionInfo;
        string textFormat = string.Format(LanguageMgr.languageData.faction_hallUpgrade, ConfirmStrFormatUtil.GetNormalCount(myInfo.mHall.mUpgradeNeedBuild.ToString(),22,"#ffea00"),
            ConfirmStrFormatUtil.GetImportantText(LanguageMgr.languageData.faction_building), ConfirmStrFormatUtil.GetNormalCount("Lv." + (myInfo.mBaseInfo.mFactionLevel + 1),22,"#ffea00"));
        string textTitle = string.Format("{0}Lv.{1}", LanguageMgr.languageData.faction_hall, myInfo.mBaseInfo.mFactionLevel + 1);
        string textDesc = string.Format("{0}                         \n{1}\n\n", ConfirmStrFormatUtil.GetImportantText(textTitle), myInfo.mHall.mLevelDesc);
        MessageBox(textFormat, textDesc, () =>
        {
            CloseMessageBox();
            // The reply comes back through mOnUpgradeFactionBuildCb to OnOperationCallBack, which
            // shows the generic success text unless a stored message is pending.
            GetGameModule<IFaction>().SendUpgradeFactionBuildRequest(FactionBuildType.FBT_Hall);
        }, true, null, LanguageMgr.languageData.global_prompt_OK, LanguageMgr.languageData.global_prompt_NO, null, true, UIRichText.Direction.Left, false, string.Empty);
    }

    public void OnTabSelectHandler(int tabIndex)
    {
        FactionHallWindow factionHallView = GameView<FactionHallWindow>();
        // The menu highlight and the stored index are set together, so a refresh from code keeps
        // them in step.
        factionHallView.tabMenu.selectIndex = tabIndex;
        mTabIndex = tabIndex;
        IFaction factionMoudle = GetGameModule<IFaction>();
        // The header is rebuilt on every tab switch, which also decides again whether the upgrade
        // button shows; the member and application tabs hide it right after.
        factionHallView.SetData(factionMoudle.mFactionInfo);
        // Any index other than 0, 1 or 2 only refreshes the header.
        switch (tabIndex)
        {
            // 建造栏
            case 0:
                // The build tab is filled straight from cached faction data, without a server
                // request.
                factionHallView.SetHallData(GetUserInfo, OnClickConstructHandler);
                break;

            // 成员栏
            case 1:
                // This one-shot subscription is removed in the success callback and on close; it is
                // removed before adding so a failed earlier request does not leave a second copy.
                factionMoudle.mOnQueryFactionMemberInfoCb -= OnQueryFactionMemberInfoCb;
                factionMoudle.mOnQueryFactionMemberInfoCb += OnQueryFactionMemberInfoCb;
                // The member list appears only when the reply reaches OnQueryFactionMemberInfoCb.
                factionMoudle.SendQueryFactionMemberInfoRequest();

                // 阵营成员界面关闭升级按钮
                factionHallView.HideUpgradeBtn();
                break;

            // 申请栏
            case 2:
                // The application list uses the same remove-before-add pattern; its handler
                // removes itself after a successful reply in OnGetJoinApplyCb.
                factionMoudle.mOnGetJoinApplyCb -= OnGetJoinApplyCb;
                factionMoudle.mOnGetJoinApplyCb += OnGetJoinApplyCb;
                factionMoudle.SendGetJoinApplyRequest();

                // 阵营成员界面关闭升级按钮
                factionHallView.HideUpgradeBtn();

                break;
        }
    }

    void OnClickConstructHandler(FactionBuildTemplate factionBuildTemplate)
    {
        // Marks a build as in progress; the reply clears the flag whether it succeeds or fails.
        GameView<FactionHallWindow>().hallPanel.buildRefresh = true;
        mBuildLevel = factionBuildTemplate.mBuildLevel;

        IFaction factionMoudle = GetGameModule<IFaction>();
        factionMoudle.SendBuildFactionRequest(mBuildLevel);
    }

    void OnClickHallMemberHandler(FactionMemberInfo memberInfo, bool isMySelf)
    {
        // On the player's own row the click becomes a leave action; any other row opens the member
        // menu for the clicked member.
        if (isMySelf)
        {
            IFaction factionMoudle = GetGameModule<IFaction>();
            string titleTip = string.Empty, contentTip = string.Empty;
            if (factionMoudle.mFactionInfo.mPosition == FactionPosition.FP_Leader)
            {
                // A leader may disband only when alone. With 2 or more members a tip is shown and
                // no request is sent; with exactly 1, the disband confirmation appears.
                if (factionMoudle.mFactionInfo.mBaseInfo.mCurMemberCount > 1)
                {
                    ShowMessageTip(LanguageMgr.languageData.faction_disband);
                    return;
                }
                titleTip = LanguageMgr.languageData.faction_disbandTitle;
                contentTip = string.Format(LanguageMgr.languageData.faction_disbandDesc, ConfirmStrFormatUtil.GetNormalCount("24", 22, "#72FF00") +ConfirmStrFormatUtil.GetColorFormatStr(LanguageMgr.languageData.limRG_hour,"#72FF00"), ConfirmStrFormatUtil.GetImportantText(LanguageMgr.languageData.faction_disbandDesc2));
                // Disbanding and quitting send the same quit request, and both replies reach
                // OnQuitFactionCb.
                MessageBox(titleTip, contentTip, ()=>{CloseMessageBox();factionMoudle.SendQuitFactionRequest();});
            }
            else
            {
                // A non-leader gets a quit confirmation that names the faction.
                titleTip = string.Format(LanguageMgr.languageData.faction_quitConfirm, factionMoudle.mFactionInfo.mBaseInfo.mFactionName);
                contentTip = string.Format(LanguageMgr.languageData.faction_quitDesc, ConfirmStrFormatUtil.GetNormalCount("24", 22, "#72FF00") + ConfirmStrFormatUtil.GetColorFormatStr(LanguageMgr.languageData.limRG_hour, "#72FF00"), ConfirmStrFormatUtil.GetImportantText(LanguageMgr.languageData.faction_disbandDesc2));

                MessageBox(titleTip, contentTip, () => { CloseMessageBox(); factionMoudle.SendQuitFactionRequest(); });
            }
        }
        else
        {
            FactionMenuController factionMenuController = GetController<FactionMenuController>(GameViewTag.factionMenu);
            factionMenuController.factionMemberInfo = memberInfo;
            factionMenuController.SetViewActive(true);
        }
    }

    void OnClickMemberApplyHandler(bool is_agree, long user_id)
    {
        GetGameModule<IFaction>().SendOperateJoinApplyRequest(is_agree, user_id);
        // The agree or refuse text is shown once the reply reaches OnJoinApplyOperationCallBack.
        resultStr = is_agree ? LanguageMgr.languageData.faction_joinSuccess : LanguageMgr.languageData.faction_applyRefuse;
    }

    void OnClickApplyMemberHeadHandler(FactionApplyInfo factionApplyInfo)
    {
        IFaction factionMoudle = GetGameModule<IFaction>();
        // The reply opens the player info view in OnQueryPlayerInfoCb.
        factionMoudle.SendQueryMemberDetailInfoRequest(factionApplyInfo.mUserId);
    }

    void OnClickApplySwitchHandler()
    {
        // Flips recruitment. When mHasStopApply is false it asks to stop applications and stores
        // the stop text; when it is true it does the reverse.
        bool hasStopApply = GetGameModule<IFaction>().mFactionInfo.mHall.mHasStopApply;
        GetGameModule<IFaction>().SendChangeRecruitmentRequest(!hasStopApply);
        resultStr = !hasStopApply ? LanguageMgr.languageData.faction_applyStop : LanguageMgr.languageData.faction_applyOpen;
    }

    void OnQueryPlayerInfoCb(int error_code, PvpTargetUserInfo info)
    {
        if (error_code == ErrorCode.OperateSucess)
        {
            PlayerInfoController playerInfoController = GetController<PlayerInfoController>(GameViewTag.playerInfo);
            playerInfoController.pvpTargetUserInfo = info;
            playerInfoController.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    void OnBuildFactionCallBack(int error_code)
    {
        if (error_code == ErrorCode.OperateSucess)
        {
            // If no template has the stored level, no reward tip is shown, but the tab is still
            // refreshed.
            FactionBuildTemplate tempFactionBuildTemplate = GetFactionBuildTemplate(mBuildLevel);
            if (tempFactionBuildTemplate != null)
            {
                ShowMessageTip(string.Format(LanguageMgr.languageData.faction_buildingResult, tempFactionBuildTemplate.mRewardBuild, tempFactionBuildTemplate.mRewardContribute));
            }

            RefreshData();
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
        GameView<FactionHallWindow>().hallPanel.buildRefresh = false;
    }

    void OnMoneyDiamondChangeHandler(int value)
    {
        // The new amount is ignored; the build tab is reloaded only while it is the current tab.
        if (mTabIndex == 0)
        {
            RefreshData();
        }
    }

    void OnJoinApplyOperationCallBack(int error_code)
    {
        // On success OnOperationCallBack already refreshes, and on error the refresh happens here,
        // so the application list is reloaded in both cases.
        OnOperationCallBack(error_code);
        if (error_code != ErrorCode.OperateSucess)
        {
            RefreshData();
        }
    }

    void OnOperationCallBack(int error_code)
    {
        if (error_code == ErrorCode.OperateSucess)
        {
            // This callback is shared by upgrade, recruitment change and application replies. For
            // example, after refusing an application the refuse text is shown instead of the
            // generic text, and then the message is cleared.
            ShowMessageTip(!string.IsNullOrEmpty(resultStr) ? resultStr : LanguageMgr.languageData.faction_operSucc);
            RefreshData();
            resultStr = string.Empty;
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    void OnQueryFactionMemberInfoCb(int error_code)
    {
        if (error_code == ErrorCode.OperateSucess)
        {
            FactionHallWindow factionHallView = GameView<FactionHallWindow>();

            IFaction factionMoudle = GetGameModule<IFaction>();
            // The handler removes itself only on success; after an error it stays attached until
            // the next member-tab selection or close.
            factionMoudle.mOnQueryFactionMemberInfoCb -= OnQueryFactionMemberInfoCb;

            // 内部已经重排， 这里只设置数据
            factionHallView.SetMemberData(GetUserInfo, OnClickHallMemberHandler);
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    void OnGetJoinApplyCb(int error_code)
    {
        if (error_code == ErrorCode.OperateSucess)
        {
            FactionHallWindow factionHallView = GameView<FactionHallWindow>();

            IFaction factionMoudle = GetGameModule<IFaction>();
            factionMoudle.mOnGetJoinApplyCb -= OnGetJoinApplyCb;
            factionHallView.SetWaitPassData(OnClickMemberApplyHandler, OnClickApplyMemberHeadHandler);
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    void OnQuitFactionCb(int error_code)
    {
        if (error_code == ErrorCode.OperateSucess)
        {
            // After leaving or disbanding, this view is hidden and the lobby main view is shown.
            SetViewActive(false);
            GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    #endregion

    #region Helper
    /// <summary>
    /// Passed to the panels as a delegate so each row can compare its member with the current user.
    /// </summary>
    UserInfo GetUserInfo()
    {
        IUser userModule = GetGameModule<IUser>();
        return userModule.mUserInfo;
    }

    FactionBuildTemplate GetFactionBuildTemplate(int level)
    {
        // Linear search: the first template with a matching level wins, and null means none
        // matched.
        List<FactionBuildTemplate> allTemplates = GetGameModule<IFaction>().mFactionInfo.mHall.mBuildings;
        for (int i = 0; i < allTemplates.Count; ++i)
        {
            if (allTemplates[i].mBuildLevel == level)
                return allTemplates[i];
        }
        return null;
    }
    #endregion

    public int curTabIndex
    {
        get{return mTabIndex;}
    }
}
