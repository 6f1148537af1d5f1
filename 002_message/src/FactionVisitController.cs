/*
 * Drives the faction visit screen. Opening binds the upgrade, preview and visit buttons, the gold
 * lookup and two faction module callbacks, then fills the window from the faction info; closing
 * unbinds each of them and disposes the window. Button clicks send upgrade or visit requests to
 * the faction module. Its callbacks report an error code, and on success they show a tip and
 * refresh the window. The optional close handler runs once when the menu closes the view.
 */
using System.Collections.Generic;

public class FactionVisitController : GameUIController
{
    /// <summary>
    /// VIP level a player needs for the gold-paid visit.
    /// </summary>
    private const int CoinVisitVipLevel = 2;
    /// <summary>
    /// Called once by CloseThisView and then cleared, so it must be set again for each opening.
    /// </summary>
    public ControllerVoidDelegate onCloseHandler;

    /// <summary>
    /// Each binding made in OnOpenView is removed here, so opening again does not register the
    /// handlers twice.
    /// </summary>
    protected override void OnCloseView()
    {
        base.OnCloseView();
        FactionVisitWindow window = GameView<FactionVisitWindow>();
        EventDelegate.Remove(window.infoPanel.upgradeBtn.onClick, OnClickUpgradeHandler);
        EventDelegate.Remove(window.btnAwardsPreview.onClick, OnClickAwardsPreviewHandler);
        EventDelegate.Remove(window.btnVisit.onClick, OnClickVisitHandler);
        window.GetUserGoldCB -= GetUserGoldCB;
        window.Dispose();
        IFaction factionModel = GetGameModule<IFaction>();
        factionModel.mOnUpgradeFactionBuildCb -= OnOperationCallBack;
        factionModel.mOnRespectCb -= OnRespectCb;
    }
    protected override void OnOpenView()
    {
        base.OnOpenView();
        ShowMenu(true, CloseThisView);
        FactionVisitWindow window = GameView<FactionVisitWindow>();
        EventDelegate.Set(window.infoPanel.upgradeBtn.onClick, OnClickUpgradeHandler);
        EventDelegate.Set(window.btnAwardsPreview.onClick, OnClickAwardsPreviewHandler);
        EventDelegate.Set(window.btnVisit.onClick, OnClickVisitHandler);
        window.GetUserGoldCB = GetUserGoldCB;
        IFaction factionModel = GetGameModule<IFaction>();
        factionModel.mOnUpgradeFactionBuildCb += OnOperationCallBack;
        factionModel.mOnRespectCb += OnRespectCb;
        RefreshData();

    }

    private int GetUserGoldCB()
    {
        return GetGameModule<IUser>().mUserInfo.mDiamond;
    }

    /// <summary>
    /// 刷新该界面的上的数据
    /// </summary>
    private void RefreshData()
    {
        FactionVisitWindow window = GameView<FactionVisitWindow>();
        IFaction factionModel = GetGameModule<IFaction>();
        window.SetData(factionModel.mFactionInfo);
    }

    /// <summary>
    /// 点击行会访问关闭之后执行
    /// </summary>
    private void CloseThisView()
    {
        SetViewActive(false);
        if(onCloseHandler!=null)
        {
            onCloseHandler();
            onCloseHandler = null;
        }
    }

    /// <summary>
    /// 点击升级按钮后弹出的确认框
    /// </summary>
    private void OnClickUpgradeHandler()
    {
        MyFactionInfo myFactionInfo = GetGameModule<IFaction>().mFactionInfo;
        // The cost and target level shown are for the next level: at respect level 3 the box names
        // Lv.4 with the current upgrade cost. Confirming closes the box before sending the
        // request, and the result arrives through OnOperationCallBack.
        string contentStr = string.Format(LanguageMgr.languageData.factionVisit_upgradeTip, ConfirmStrFormatUtil.GetNormalCount(myFactionInfo.mRespect.mUpgradeNeedBuild.ToString(), 22, "#ffea00"),
             ConfirmStrFormatUtil.GetImportantText(LanguageMgr.languageData.faction_building),
             ConfirmStrFormatUtil.GetNormalCount("Lv." + (myFactionInfo.mRespectLevel + 1), 22, "#ffea00"));
        string titleStr = string.Format("{0}Lv.{1}", LanguageMgr.languageData.faction_visit, myFactionInfo.mRespectLevel + 1);
        string descStr = string.Format("{0}                         \n{1}\n\n", ConfirmStrFormatUtil.GetImportantText(titleStr), myFactionInfo.mRespect.mLevelDesc);
        MessageBox(contentStr, descStr, () => { CloseMessageBox(); GetGameModule<IFaction>().SendUpgradeFactionBuildRequest(FactionBuildType.FBT_Respect); }
            , true, null, LanguageMgr.languageData.global_prompt_OK, LanguageMgr.languageData.global_prompt_NO);
    }

    /// <summary>
    /// 点击访问按钮后执行
    /// </summary>
    private void OnClickVisitHandler()
    {
        // When mHasFreeRespect is set, the paid path runs. A VIP level of at least 2 gets a
        // confirmation showing the gold cost, and confirming sends SendRespectRequest(true); lower
        // levels get error 5891 as a tip. Otherwise a free request is sent with no confirmation.
        if(GetGameModule<IFaction>().mFactionInfo.mRespect.mHasFreeRespect)
        {
            if(GetGameModule<IUser>().mUserInfo.mVipLevel>=CoinVisitVipLevel)
            {
                string topStr = string.Empty;
                string coinStr = string.Format("<img name='cash'></img><font name='Arial'>{0}</font>", GetGameModule<IFaction>().mFactionInfo.mRespect.GetGoldRespectNeedGold());
                string descStr = string.Format(LanguageMgr.languageData.factionVisit_coinVisit, coinStr);
                MessageBox(topStr, descStr, () => { CloseMessageBox(); GetGameModule<IFaction>().SendRespectRequest(true); }, true, null, string.Empty, string.Empty, null, true, UIRichText.Direction.Center);
            }
            else
            {
                ProcessErrorCode(5891, ShowMessageType.messageTip);
            }
        }
        else
        {
            //免费访问
            GetGameModule<IFaction>().SendRespectRequest(false);
        }
    }

    /// <summary>
    /// 点击奖励预览
    /// </summary>
    private void OnClickAwardsPreviewHandler()
    {
        FactionVisitAwardsController controller = GetController<FactionVisitAwardsController>(GameViewTag.factionVisitAwards);
        controller.SetViewActive(true);
    }

    /// <summary>
    /// Result of the building upgrade request: 0 means success, and any other code is shown through
    /// ProcessErrorCode.
    /// </summary>
    private void OnOperationCallBack(int error_code)
    {
        if (error_code == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.factionPve_upgrade_success);
            RefreshData();
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// 行会拜访回调
    /// </summary>
    /// <param name="error_code"></param>
    private void OnRespectCb(int error_code)
    {
        if (error_code == 0)
        {
            // Looks up the reward for the respect level after the visit. If no template matches,
            // the tip is skipped but the window is still refreshed.
            FactionRespectRewardTemplate template = GetRespectRewardByLevel();
            if(template!=null)
            {
                // Arguments go in energy, prestige, silver order, which the format text must
                // follow.
                ShowMessageTip(string.Format("      " + LanguageMgr.languageData.factionVisit_resultTip, template.mRewardEnergy, template.mRewardPrestige, template.mRewardSilver));
            }
            RefreshData();
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// 获取当前行会的等级的等级奖励信息
    /// </summary>
    /// <returns></returns>
    private FactionRespectRewardTemplate GetRespectRewardByLevel()
    {
        // Linear search for the first template whose level equals the current respect level;
        // returns null when none match.
        IFaction factionModel = GetGameModule<IFaction>();
        int respectLevel = factionModel.mFactionInfo.mRespectLevel;
        List<FactionRespectRewardTemplate> respectRewards = factionModel.mFactionInfo.mRespect.mRespectRewards;
        for (int i = 0; i < respectRewards.Count;i++)
        {
            if(respectRewards[i].mLevel == respectLevel)
            {
                return respectRewards[i];
            }
        }
        return null;
    }
}
