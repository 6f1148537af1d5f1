/*
 * Runs the spirituality screen. Opening wires the window's buttons and callbacks, plus the
 * ICultivation and IUser module callbacks, to handlers here; closing removes them again. A
 * practice request goes from a window button to OnDoSpiritHandler, which checks the unlock level,
 * silver and battle-soul bag space before the cultivation module sends it. The module's reply
 * comes back through OnCultivationCallHandler, which refreshes the window and then either animates
 * one new fight spirit or opens the result view. rewardsItems collects multi-practice rewards
 * while the view is open and is cleared on close.
 */
using UnityEngine;
using System.Collections;

public class SpiritualityController : GameUIController
{
    /// <summary>
    /// Fight spirits gathered from multi-practice replies, newest batch in front; UpdateUI shows
    /// the reward list only while this holds items.
    /// </summary>
    ArrayList rewardsItems = new ArrayList();

    /// <summary>
    /// Mirrors OnOpenView's wiring after the base close, and empties the reward list so the next
    /// opening starts without earlier rewards.
    /// </summary>
    protected override void OnCloseView() 
    {
        base.OnCloseView();
        SpiritualityWindow wnd = GameView<SpiritualityWindow>();
        rewardsItems.Clear();
        EventDelegate.Remove(wnd.helpBt.onClick, OnOpenHelpHandler);
        EventDelegate.Remove(wnd.equipBt.onClick, OnEquipGeneralCardHandler);
        EventDelegate.Remove(wnd.bagBt.onClick, OnOpenFightSpiritBagHandler);
        EventDelegate.Remove(wnd.dragonCallBt.onClick, OnOpenDragonCallHandler);
        wnd.onClickGetItemHandler -= OnClickGetItemHandler;
        wnd.onClickSpiritHandler -= OnDoSpiritHandler;
        ICultivation module = GetGameModule<ICultivation>();
        module.mOnCultivationCb -= OnCultivationCallHandler;
        module.mOnCallCultivationCb -= OnCallCultivationCb;
        wnd.onDoAnimationHandler -= OnDoAnimationHandler;

        IUser module_2 = GetGameModule<IUser>();
        module_2.mOnMoneyChangeUICb -= OnMoneyChangeHandler;
    }
    protected override void OnOpenView() 
    { 
        // CloseThisView is handed over as the menu's close callback, so closing goes back to the
        // lobby main view.
        ShowMenu(true, CloseThisView);
        SpiritualityWindow wnd = GameView<SpiritualityWindow>();
        EventDelegate.Set(wnd.helpBt.onClick, OnOpenHelpHandler);
        EventDelegate.Set(wnd.equipBt.onClick,OnEquipGeneralCardHandler);
        EventDelegate.Set(wnd.bagBt.onClick, OnOpenFightSpiritBagHandler);
        EventDelegate.Set(wnd.dragonCallBt.onClick, OnOpenDragonCallHandler);
        // Must be assigned before the first UpdateUI, because the window copies this handler into
        // its reward list only on its first SetData.
        wnd.onClickGetItemHandler = OnClickGetItemHandler;
        // The practice buttons wired inside SetData read onClickSpiritHandler at click time, so
        // assigning it after this call still reaches them.
        UpdateUI();
        wnd.onClickSpiritHandler = OnDoSpiritHandler;
        wnd.onDoAnimationHandler = OnDoAnimationHandler;
        ICultivation module = GetGameModule<ICultivation>();
        // Plain assignment replaces whatever callback the module held, while the call-cultivation
        // callback below is added alongside any others.
        module.mOnCultivationCb = OnCultivationCallHandler;
        module.mOnCallCultivationCb += OnCallCultivationCb;
        IUser module_2 = GetGameModule<IUser>();
        module_2.mOnMoneyChangeUICb += OnMoneyChangeHandler;
    }
    /// <summary>
    /// A money change refreshes only the single-practice price, set against the user's current
    /// money.
    /// </summary>
    void OnMoneyChangeHandler(int value)
    {
        SpiritualityWindow wnd = GameView<SpiritualityWindow>();
        ICultivation module = GetGameModule<ICultivation>();
        IUser module_2 = GetGameModule<IUser>();
        wnd.FreshPrice(module.GetCurLevelCultivationNeedSilver(), (int)module_2.mUserInfo.mMoney);
    }
    /// <summary>
    /// The window raises true when an animation starts and false when the circle finishes, so input
    /// stays locked for the animation's length.
    /// </summary>
    void OnDoAnimationHandler(bool doAni)
    {
        if(doAni)
        {
            LockUI();
        }
        else
        {
            UnLockUI();
        }
    }
	/// <summary>
	/// The last argument hides the reward list while no multi-practice rewards have been collected.
	/// </summary>
	void UpdateUI()
	{
		SpiritualityWindow wnd = GameView<SpiritualityWindow>();
		ICultivation module = GetGameModule<ICultivation>();
		wnd.SetData(module.GetCurLevelCultivationNeedSilver(), (int)GetGameModule<IUser>().mUserInfo.mMoney,
		            GetHandlerFlag(GameConstants.PRACTICE_COUNT_10),
		            GetHandlerFlag(GameConstants.PRACTICE_COUNT_50),module.mCultivationList,
		            module.GetCurCultivation().mCultivationLevel,
		            rewardsItems.Count > 0);
	}
    
    /// <summary>
    /// A quick practice unlocks when either the user level or the VIP level reaches its
    /// requirement. For example, if the requirement is user level 30 or VIP 3, a level-20 user with
    /// VIP 3 qualifies.
    /// </summary>
    bool GetHandlerFlag(int count)
    {
        ICultivation module = GetGameModule<ICultivation>();
        IUser module_2 = GetGameModule<IUser>();
        return (int)module_2.mUserInfo.mLevel >= module.GetQuickCultivateNeedUserLevel(count) || (int)module_2.mUserInfo.mVipLevel >= module.GetQuickCultivateNeedVipLevel(count);
    }
    /// <summary>
    /// The localized format receives the VIP requirement first and the user-level requirement
    /// second.
    /// </summary>
    string GetHandlerFlagStr(int count)
    {
        ICultivation module = GetGameModule<ICultivation>();
        IUser module_2 = GetGameModule<IUser>();
        return string.Format(LanguageMgr.languageData.spirituality_open_tips, module.GetQuickCultivateNeedVipLevel(count), module.GetQuickCultivateNeedUserLevel(count));
    }
    /// <summary>
    /// The list must be set before activation, because the preview reads it when it opens.
    /// </summary>
    void OnOpenHelpHandler()
    {
        ICultivation module = GetGameModule<ICultivation>();
        SpiritualityGainPreviewController ctrl = GetController<SpiritualityGainPreviewController>(GameViewTag.SpiritualityGainPreview);
        ctrl.CultivationList = module.mCultivationList;
        ctrl.SetViewActive(true);
    }
    /// <summary>
    /// A single practice needs no unlock. Its cost is the current level's silver, while other
    /// counts use the quick-cultivate price. With enough money the request is sent only if the
    /// battle-soul bag check passes; otherwise the lobby's money confirm window opens with the
    /// amount needed.
    /// </summary>
    void OnDoSpiritHandler(int num)
    {
        if (num == GameConstants.PRACTICE_COUNT_1 || GetHandlerFlag(num))
        {
            ICultivation module = GetGameModule<ICultivation>();
            int needSilver = 0;
            if (num == GameConstants.PRACTICE_COUNT_1)
            {
                needSilver = module.GetCurLevelCultivationNeedSilver();
            }
            else
            {
                needSilver = module.GetQuickCultivateNeedSilver(num);
            }
            if ((int)GetGameModule<IUser>().mUserInfo.mMoney >= needSilver)
            {
                if (GetController<BagLogicController>(GameViewTag.bagLogic).CheckHandleBagCapactity(PackageType.PKG_BATTLE_SOUL))
                {
                    module.SendCultivationRequest(num);
                }
            }
            else
            {
                GetController<LobbyMenuController>(GameViewTag.lobbyMenu).OpenMoneyConfirmWindow(true, needSilver);
            }
        }
        else
        {
            ShowMessageTip(GetHandlerFlagStr(num));
        }
    }
    /// <summary>
    /// retCode 0 is success, and any other code is shown as a message tip. UpdateUI runs before the
    /// rewards are stored, so the window calls below switch the list on themselves.
    /// </summary>
    void OnCultivationCallHandler(int retCode, int count, System.Collections.Generic.List<FightSpirit> mRewards)
    {
        if (retCode == 0)
        {
            UpdateUI();
            if (count == GameConstants.PRACTICE_COUNT_1)
            {
                // Relies on a single-practice reply carrying at least one reward.
                ShowMessageTip(LanguageMgr.languageData.spirituality_get_spir + mRewards[0].mName);
                AddToRewardArr(mRewards[0]);
            }
            else
            {
                int length = mRewards.Count;
                for (int i = 0; i < length; i++)
                {
                    // Inserting each reward at index 0 reverses the batch ahead of earlier
                    // rewards: rewards A, B, C followed by older X give C, B, A, X.
                    rewardsItems.Insert(0, mRewards[i]);
                }
                GameView<SpiritualityWindow>().SetRewardArrData(rewardsItems);
                SpiritualityResultController ctrl = GetController<SpiritualityResultController>(GameViewTag.SpiritualityResult);
                ctrl.PracticeCount = count;
                ctrl.Rewards = mRewards;
                ctrl.SetViewActive(true);
                GameView<SpiritualityWindow>().PlayAniToSelectItem(GetGameModule<ICultivation>().GetCurCultivation().mCultivationLevel);
            }
        }
        else
        {
            ProcessErrorCode(retCode, GameUIController.ShowMessageType.messageTip);
        }
    }
    /// <summary>
    /// The window receives the list, the new spirit and the current level so it can run the fly-in
    /// animation and then turn the circle.
    /// </summary>
    void AddToRewardArr(FightSpirit fs)
    {
        LogWrapper.LogInfo("mCultivationLevel" + GetGameModule<ICultivation>().GetCurCultivation().mCultivationLevel);
        GameView<SpiritualityWindow>().SetData(rewardsItems, fs, GetGameModule<ICultivation>().GetCurCultivation().mCultivationLevel);
    }
    /// <summary>
    /// On success this refreshes the window and turns the circle to the module's current
    /// cultivation level.
    /// </summary>
    void OnCallCultivationCb(int retCode, int count, System.Collections.Generic.List<CallCultivationInfo> mRewards)
    {
        if (retCode == 0)
        {
            UpdateUI();
            GameView<SpiritualityWindow>().PlayAniToSelectItem(GetGameModule<ICultivation>().GetCurCultivation().mCultivationLevel);
        }
        else
        {
            ProcessErrorCode(retCode, GameUIController.ShowMessageType.messageTip);
        }
    }
    /// <summary>
    /// This view is hidden before the bag opens.
    /// </summary>
    void OnOpenFightSpiritBagHandler()
    {
		SetViewActive(false);
		GetController<FightSpiritBagController>(GameViewTag.fightSpiritBag).SetViewActive(true);
    }
    /// <summary>
    /// Dragon call opens only while the current cultivation level casts below 4 and the battle-soul
    /// bag check passes. At 4 or above, a tip names the current cultivation instead.
    /// </summary>
    void OnOpenDragonCallHandler()
	{
        ICultivation module = GetGameModule<ICultivation>();
        if((int)module.mCurCultivationLevel < 4)
        {
            if(GetController<BagLogicController>(GameViewTag.bagLogic).CheckHandleBagCapactity(PackageType.PKG_BATTLE_SOUL))
            {
                CallGodsController ctrl = GetController<CallGodsController>(GameViewTag.CallGods);
                ctrl.SetViewActive(true);
            }
        }
        else
        {
            ShowMessageTip(string.Format(LanguageMgr.languageData.spirituality_has_get_tips,module.GetCurCultivation().mName));
        }
	}
    /// <summary>
    /// Opens card info on menu index 2 for the main general, the card with mMainCard set, with
    /// every general in the list. Its close handler activates the lobby main view rather than this
    /// one.
    /// </summary>
    void OnEquipGeneralCardHandler()
	{
		SetViewActive(false);
        BagCardInfoController ctrl = GetController<BagCardInfoController>(GameViewTag.bagCardInfo);
        ctrl.onCloseHandler = delegate 
        {
            GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
        };
        ctrl.menuSelectIndex = 2;
        System.Collections.Generic.List<GeneralsCard> generalsMysArr = GetGameModule<IGenerals>().GetGenerals();
        // List.Find yields null when no card is flagged, and that null is passed on.
        GeneralsCard mainGeneral = generalsMysArr.Find(delegate(GeneralsCard p)
       {
           return p.mMainCard == true;
       });
        ctrl.SetShowCardList(mainGeneral, new ArrayList(generalsMysArr));
		ctrl.SetViewActive(true);
	}
	void CloseThisView()
	{
		SetViewActive(false);
		GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
	}

    /// <summary>
    /// Clicking a collected reward opens its fight spirit details.
    /// </summary>
    void OnClickGetItemHandler(FightSpirit fs)
    {
        FightSpiritInfoController ctrl = GetController<FightSpiritInfoController>(GameViewTag.fightSpiritInfo);
        ctrl.curFightSpirit = fs;
        ctrl.SetViewActive(true);
    }
}
