/*
 * Runs the pet PvE screen. It lists the duplicates with the remaining challenge count, checks each
 * challenge, sweep and buy-count action before sending it through IPetDuplicate, and reacts to the
 * module's three reply callbacks. OnOpenView subscribes the window delegates and module callbacks,
 * and OnCloseView removes each one. RefreshData redraws from module state on open, after a
 * successful purchase and after a successful sweep. A successful challenge start switches to the
 * loading state, and a successful sweep opens the sweep result view with the returned records.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetPveController : GameUIController
{
	protected override void OnOpenView()
    {
        ShowMenu(true, CloseThis);
        IPetDuplicate petModule = GetGameModule<IPetDuplicate>();
        PetPveWindow win = GameView<PetPveWindow>();
        EventDelegate.Set(win.addButton.onClick, OnClickAddHandler);
        EventDelegate.Set(win.ruleButton.onClick, OnClickRuleHandler);
        // The window copies these delegates onto each row inside SetData, so they must be assigned
        // before RefreshData runs.
        win.getSweepNeedVipLevel = GetSweepNeedVipLevel;
        win.onClickPetPveItem = OnClickPetPveItemHandler;
        // Paired with the -= calls in OnCloseView, so module replies reach this screen only while
        // it is open.
        petModule.mOnStartChallengeDuplicateCb += OnStartPetDuplicateCB;
        petModule.mOnBuyPetDuplicateChallengeCountCb += OnBuyChallengeCB;
        petModule.mOnSweapCb += OnSweepHandler;
        base.OnOpenView();
		// Runs after base.OnOpenView, so the view is set up before the list is filled.
		RefreshData();
	}

    void RefreshData()
    {
        IPetDuplicate petModule = GetGameModule<IPetDuplicate>();
        PetPveWindow win = GameView<PetPveWindow>();
        win.SetData(petModule.mDuplicates, petModule.mRemainChallengeCount, GetGameModule<IUser>().mUserInfo.mLevel);
    }

    protected override void OnCloseView()
    {
        IPetDuplicate petModule = GetGameModule<IPetDuplicate>();
        PetPveWindow win = GameView<PetPveWindow>();
        EventDelegate.Remove(win.addButton.onClick, OnClickAddHandler);
        EventDelegate.Remove(win.ruleButton.onClick, OnClickRuleHandler);
        win.getSweepNeedVipLevel -= GetSweepNeedVipLevel;
        win.onClickPetPveItem -= OnClickPetPveItemHandler;
        // Unhooks the button handlers and delegates of every pooled row before the module
        // callbacks are removed.
        win.Destory();
        petModule.mOnStartChallengeDuplicateCb -= OnStartPetDuplicateCB;
        petModule.mOnBuyPetDuplicateChallengeCountCb -= OnBuyChallengeCB;
        petModule.mOnSweapCb -= OnSweepHandler;
        base.OnCloseView();
    }

	/// <summary>
	/// One-shot hook: CloseThis calls it and then clears it, so the next close falls back to the
	/// lobby main view unless it is set again.
	/// </summary>
	public ControllerVoidDelegate onCloseHandler;
	void CloseThis()
	{
		SetViewActive(false);

		if (onCloseHandler != null) {
			onCloseHandler();
			onCloseHandler = null;
		} else {
			GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
		}
	}

    /// <summary>
    /// Checks run in order: a fight pet exists, the user level reaches the duplicate's mNeedLevel,
    /// a challenge remains, and for sweeps the VIP level. The first check that fails shows a tip
    /// and stops. When no challenge remains, the buy-count flow opens instead of a tip.
    /// </summary>
    private void OnClickPetPveItemHandler(PetDuplicate info, bool isSweep)
    {
        IUser userModule = GetGameModule<IUser>();
        IPetDuplicate petModule = GetGameModule<IPetDuplicate>();
        Pet fightPet = GetGameModule<IPet>().mFightPet;

        if (fightPet == null)
        {
            if(isSweep)
            {
                ShowMessageTip(LanguageMgr.languageData.petPve_noSweep);
            }
            else
            {
                ShowMessageTip(LanguageMgr.languageData.petPve_noCharge);
            }
            return;
        }

        if (userModule.mUserInfo.mLevel < info.mNeedLevel)
        {
            ShowMessageTip(string.Format(LanguageMgr.languageData.AstrologyReward_OneKeyTakeNeedLevel, info.mNeedLevel));
            return;
        }
        
        if (petModule.mRemainChallengeCount < 1)
        {
            // The text is passed as the title of the buy-count dialog.
            ReqBugCountFunction(LanguageMgr.languageData.factionPve_no_fight_count);
            return;
        }

        if (isSweep)
        {
            if (petModule.GetSweepNeedVipLevel() > userModule.mUserInfo.mVipLevel)
            {
                ShowMessageTip(string.Format(LanguageMgr.languageData.petPve_challenge, petModule.GetSweepNeedVipLevel()));
            }
            else if (fightPet.mLevel >= 20)
            {

                MessageBox(string.Empty, "        "+LanguageMgr.languageData.petPve_expLimit
                    +"\n" + ConfirmStrFormatUtil.GetImportantText(LanguageMgr.languageData.petPve_expLimit2), delegate
                    {
                        CloseMessageBox();
                        petModule.SendSweapRequest(info.mPetDuplicateId);
                    }, true);
            }
            else
            {
                petModule.SendSweapRequest(info.mPetDuplicateId);
            }
        }
        else
        {
            // Unlike the sweep branch, a challenge asks for confirmation only when the level
            // equals 20 exactly; level 21 sends the request directly.
            if (fightPet.mLevel == 20)
            {
                MessageBox(string.Empty, "        " + LanguageMgr.languageData.petPve_expLimit
                    + "\n" + ConfirmStrFormatUtil.GetImportantText(LanguageMgr.languageData.petPve_expLimit2), delegate
                    {
                        CloseMessageBox();
                        petModule.SendStartChallengeDuplicateRequest(info.mPetDuplicateId);
                    }, true);

            }
            else
            {
                petModule.SendStartChallengeDuplicateRequest(info.mPetDuplicateId);
            }
        }
       
    }

    private void OnClickRuleHandler()
    {
        RuleController ctrl = GetController<RuleController>(GameViewTag.rule);
        ctrl.title = LanguageMgr.languageData.petPve_ruleTitle;
        ctrl.content = LanguageMgr.languageData.petPve_ruleContent;

        ctrl.SetViewActive(true);
    }

    private void OnClickAddHandler()
    {
        // Passes an empty title, so the dialog carries only its content text.
        ReqBugCountFunction("");
    }

    /// <summary>
    /// Matches PetPveItem.GetSweepNeedVipLevel. It returns the VIP level a sweep needs and writes
    /// the user's current VIP level to the out parameter.
    /// </summary>
    private int GetSweepNeedVipLevel(out int vipLevel)
    {
        vipLevel = GetGameModule<IUser>().mUserInfo.mVipLevel;
        return GetGameModule<IPetDuplicate>().GetSweepNeedVipLevel();
    }

    /// <summary>
    /// A purchase is offered only when no challenge remains and hasBuyCount is below
    /// maxCanBuyCount. The confirm box shows the cost and the purchases left, and the diamond
    /// balance is checked only when the user confirms.
    /// </summary>
    private void ReqBugCountFunction(string title)
    {
        IUser userModule = GetGameModule<IUser>();
        IPetDuplicate petModule = GetGameModule<IPetDuplicate>();

        int vipLevel = userModule.mUserInfo.mVipLevel;
        int maxCanBuyCount = petModule.GetMaxCanBuyChallengeCount();
        int hasBuyCount = petModule.mHasBuyChallengeCount;
        int cost = petModule.GetBuyChallengeNeedGold();

        if (petModule.mRemainChallengeCount > 0)
        {
            ShowMessageTip(LanguageMgr.languageData.petPve_noBuyCount);
            return;
        }

        string textFormat = string.Format(LanguageMgr.languageData.petPve_buyCount, cost);
        // Example: maxCanBuyCount 5 and hasBuyCount 2 show 3 purchases left out of 5.
        string textPlus = ConfirmStrFormatUtil.GetImportantText(string.Format(LanguageMgr.languageData.petPve_vipBuy, vipLevel, maxCanBuyCount - hasBuyCount, maxCanBuyCount));
        string box_content = textFormat + "\n   " + textPlus;

        if (hasBuyCount >= maxCanBuyCount)
        {
            // Once purchases are used up, the tip depends on VIP level: at the maximum VIP level
            // no more can be bought, above zero this VIP level's quota is spent, and at zero a VIP
            // hint is shown.
            if (userModule.GetVipMaxLevel() == vipLevel)
            {
                ShowMessageTip(LanguageMgr.languageData.petPve_challengeOver);
            }
            else if (userModule.mUserInfo.mVipLevel > 0) {
                ShowMessageTip(LanguageMgr.languageData.petPve_buyNumOver);
            } else
            {
                ShowMessageTip(LanguageMgr.languageData.petPve_vip);
            }
            return;
        }

        MessageBox(title, box_content, delegate {

            // If mDiamond is below cost, a tip is shown and no request is sent; the box is not
            // closed here.
            if (userModule.mUserInfo.mDiamond < cost)
            {
                ShowMessageTip(LanguageMgr.languageData.text_lackGold);
                return;
            }

            petModule.SendBuyPetDuplicateChallengeCountRequest();
        }, true);
    }


    private void OnBuyChallengeCB(int error_code)
    {
        if (error_code == (int)ErrorCode.OperateSucess)
        {
            ShowMessageTip(LanguageMgr.languageData.VipBoxBuy_BuySuccess);
            // The purchase dialog is closed only when the success reply arrives.
            CloseMessageBox();
            RefreshData();
        } 
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    private void OnStartPetDuplicateCB(int error_code, MatchStateParam param)
    {
        if (error_code == (int)ErrorCode.OperateSucess)
        {
            // The match parameters supplied by the module go straight to the loading state.
            GameApp.Inst.StateMgr.SwitchState(GameStateType.Loading, param);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    private void OnSweepHandler(int error_code, List<SweapOneInfo> infos)
    {
        if (error_code == (int)ErrorCode.OperateSucess)
        {
            // Refreshes first so the remaining counts already reflect the sweep when the result
            // view opens.
            RefreshData();
            PetPveSweepResultController ctrl = GetController<PetPveSweepResultController>(GameViewTag.petPveSweep);
            // Must be assigned before SetViewActive(true), because the result controller reads
            // mSweapInfos in its OnOpenView.
            ctrl.mSweapInfos = infos;
            ctrl.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }
}
