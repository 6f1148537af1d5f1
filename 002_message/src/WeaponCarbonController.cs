/*
 * Runs the duplicate list screen: it builds the list the window shows and opens a duplicate's
 * detail page, the server buff page or the rules page. It also buys extra challenge attempts.
 * OnOpenView assigns the module's buff and purchase callbacks and the window's refresh handler,
 * and caches the double-time range; OnCloseView removes them. Every refresh path, whether module
 * callback, window refresh or item update, ends in SetWindow, which rebuilds the list from the
 * module's current data.
 */
using System.Collections.Generic;

public class WeaponCarbonController : GameUIController
{
    /// <summary>
    /// Double-time begin and end, copied from the module on open and on each RefreshData, then
    /// passed to the window.
    /// </summary>
    int mDoubleBeginTime;
    int mDoubleEndTime;
    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false);
        WeaponCarbonWindow window = GameView<WeaponCarbonWindow>();
        EventDelegate.Remove(window.buffBtn.onClick, OnOpenBuffPage);
        EventDelegate.Remove(window.addButton.onClick, onClickAddChallengeNum);
        EventDelegate.Remove(window.ruleButton.onClick, RuleBtnOnClik);
        IMagicWeaponDuplicate module = GetGameModule<IMagicWeaponDuplicate>();
        module.mOnOpenServerBuffCB -= OnOpenServerBuffCb;
        module.mOnBuyChallengeCountCB -= OnBuyChallengeCountHandler;
        window.onRefreshDataHandler -= RefreshData;
        window.Dispose(OnClickItemHandler);
    }

    
    protected override void OnOpenView()
    {
        ShowMenu(true, CloseThis);
        WeaponCarbonWindow window = GameView<WeaponCarbonWindow>();
        EventDelegate.Set(window.buffBtn.onClick, OnOpenBuffPage);
        EventDelegate.Set(window.addButton.onClick, onClickAddChallengeNum);
        EventDelegate.Set(window.ruleButton.onClick, RuleBtnOnClik);
        IMagicWeaponDuplicate module = GetGameModule<IMagicWeaponDuplicate>();
        // Plain assignment replaces any earlier subscribers. ServerBuffController adds itself with
        // += when its page opens later, so both then receive the result, and its -= leaves this
        // handler in place.
        module.mOnOpenServerBuffCB = OnOpenServerBuffCb;
        module.mOnBuyChallengeCountCB = OnBuyChallengeCountHandler;
        window.onRefreshDataHandler = RefreshData;
        mDoubleBeginTime = module.mDoubleBeginTime;
        mDoubleEndTime = module.mDoubleEndTime;
        SetWindow();
    }

    void RefreshData()
    {
        IMagicWeaponDuplicate module = GetGameModule<IMagicWeaponDuplicate>();
        mDoubleBeginTime = module.mDoubleBeginTime;
        mDoubleEndTime = module.mDoubleEndTime;
        SetWindow();
    }

    void SetWindow()
    {
        WeaponCarbonWindow window = GameView<WeaponCarbonWindow>();
        IMagicWeaponDuplicate module = GetGameModule<IMagicWeaponDuplicate>();
        List<MagicWeaponDuplicate> carbons = new List<MagicWeaponDuplicate>();
        carbons.AddRange(module.mNormalDuplicateList);
        // Random duplicates join only when Open or Passed, while every entry of the normal list is
        // kept.
        carbons.AddRange(module.mRandDuplicateList.FindAll(item => { return item.mStatus == MagicWeaponDuplicateStatus.MWDS_Open || item.mStatus == MagicWeaponDuplicateStatus.MWDS_Passed; }));
        // Splits by type. Non-normal entries with a close time go first, sorted by ascending
        // mCloseTime; non-normal ones with mCloseTime 0 are dropped, and normal ones follow in
        // their original order. For example, random A (300), B (100) and C (0) plus normal N give
        // B, A, N.
        List<MagicWeaponDuplicate> closeCarbons = carbons.FindAll(x => { return x.mType != MagicWeaponDuplicateType.MWDT_Normal; });
        carbons.RemoveAll(x => { return x.mType != MagicWeaponDuplicateType.MWDT_Normal; });
        closeCarbons.RemoveAll(x => { return x.mCloseTime == 0; });
        // Same order as comparing mCloseTime directly; List.Sort is not stable, so entries with
        // equal close times may come out in any order.
        closeCarbons.Sort((x, y) => 
        {
            int beginTime = x.mCloseTime;
            if (beginTime.CompareTo(y.mCloseTime) < 0)
            {
                return -1;
            }
            else if (x.mCloseTime.CompareTo(y.mCloseTime) > 0)
            {
                return 1;
            }
            return 0;
        });
        closeCarbons.AddRange(carbons);
        window.SetData(closeCarbons, module.mServerBuffList, module.mRemainChallengeCount, OnClickItemHandler, OnUpdateCarbonList, mDoubleBeginTime, mDoubleEndTime);
    }

    /// <summary>
    /// Passed to the window as its update handler; it rebuilds the list and names the duplicate in
    /// a tip.
    /// </summary>
    void OnUpdateCarbonList(WeaponCarbonItem weaponCarbonItem, MagicWeaponDuplicate info)
    { 
        SetWindow();
        ShowMessageTip(string.Format("{0} {1}", info.mName, LanguageMgr.languageData.magWc_noTime));
    }

    void OnOpenServerBuffCb(int error_code, ServerBuffType t) 
    {
        // Non-zero codes are ignored here.
        if (error_code == 0)
        {
            GameView<WeaponCarbonWindow>().SetServerBuffs(GetGameModule<IMagicWeaponDuplicate>().mServerBuffList);
        }
    }

    void OnOpenBuffPage()
    {
        ServerBuffController serverBuffController = GetController<ServerBuffController>(GameViewTag.serverBuff);
        serverBuffController.SetViewActive(true);
    }

    void OnClickItemHandler(MagicWeaponDuplicate carbon)
    {
        // A non-normal duplicate with close time 0 or less is not opened. Instead the list is
        // rebuilt, which drops it when its mCloseTime is 0, and a tip names it.
        if (carbon.mType != MagicWeaponDuplicateType.MWDT_Normal && carbon.mCloseTime <= 0)
        {
            SetWindow();
            ShowMessageTip(string.Format("{0}{1}", carbon.mName, LanguageMgr.languageData.magWc_haveClose));
            return;
        }
        // Locked duplicates do nothing. For any other duplicate, every view is closed before the
        // detail page opens with the chosen duplicate.
        if (carbon.mStatus != MagicWeaponDuplicateStatus.MWDS_Locked)
        {
            CloseAllView();
            WeaponCarbonInfoController weaponCarbonInfoController = GetController<WeaponCarbonInfoController>(GameViewTag.weaponCarbonInfo);
            weaponCarbonInfoController.Carbon = carbon;
            weaponCarbonInfoController.SetViewActive(true);
        }
    }

    void RuleBtnOnClik()
    {
        RuleController ruleController = GetController<RuleController>(GameViewTag.rule);
        ruleController.title = LanguageMgr.languageData.magicWeaponCarbonRule_Title;
        ruleController.content = LanguageMgr.languageData.magicWeaponCarbonRule_Desc;
        ruleController.SetViewActive(true);
    }

    void onClickAddChallengeNum()
    {
        DoBuyChallengeNum(true);
    }

    void DoBuyChallengeNum(bool isActiveBuy)
    {
        IMagicWeaponDuplicate module = GetGameModule<IMagicWeaponDuplicate>();
        IUser userModule = GetGameModule<IUser>();
        string title = string.Empty;
        if (isActiveBuy)
        {
            title = LanguageMgr.languageData.magWc_buyPlayCount;
        }
        else 
        {
            title = LanguageMgr.languageData.magWc_palyCount_0;
        }
        // Purchases left today; for example, 5 allowed minus 3 bought gives 2, which the confirm
        // box shows with the cost and VIP level.
        if (module.GetTodayCanBuyChallengeCount() - module.mHasBuyChallengeCount > 0)
        {
            MessageBox(title, string.Format(LanguageMgr.languageData.magWc_messageTip_info, module.GetBuyChallengeNeedGold(), userModule.mUserInfo.mVipLevel, module.GetTodayCanBuyChallengeCount() - module.mHasBuyChallengeCount, module.GetTodayCanBuyChallengeCount()), delegate()
                {
                    // Unlike the buff page, this handler closes the box before the diamond check.
                    CloseMessageBox();
                    if (userModule.mUserInfo.mDiamond < module.GetBuyChallengeNeedGold())
                    {
                        ShowMessageTip(LanguageMgr.languageData.activityPve_NoMoney);
                        return;
                    }
                    module.SendBuyChallengeCountRequest();
                });
        }
        else
        {
            // No purchases left: the reason is the magWc_tomorrowCome text at the maximum VIP
            // level and the magWc_addVip_BuyCount text otherwise, appended to a message chosen by
            // isActiveBuy.
            string reason = userModule.GetVipMaxLevel() <= userModule.mUserInfo.mVipLevel ? LanguageMgr.languageData.magWc_tomorrowCome : LanguageMgr.languageData.magWc_addVip_BuyCount;
            if (isActiveBuy)
            {
                // A remaining count of 0 uses a fixed prefix; otherwise the count is formatted
                // into the message together with the reason.
                if (module.mRemainChallengeCount == 0)
                {
                    ShowMessageTip(LanguageMgr.languageData.magWc_buyCount_0 + reason);
                }
                else
                {
                    ShowMessageTip(string.Format(LanguageMgr.languageData.magWc_buyCount_haveCount, module.mRemainChallengeCount, reason));
                }
            }
            else
            {
                ShowMessageTip(LanguageMgr.languageData.magWc_buyCount_haveCount_0 + reason);
            }
        }
    }

    void OnBuyChallengeCountHandler(int retCode)
    {
        if (retCode == 0)
        {
            // On success the list is rebuilt, so the new remaining count reaches the window.
            SetWindow();
        }
        else 
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }

    void CloseThis()
    {
        SetViewActive(false);
        // Closing this screen always returns to the lobby main view.
        LobbyMainController lobbyController = GetController<LobbyMainController>(GameViewTag.lobbyMain);
        lobbyController.SetViewActive(true);
    }
}
