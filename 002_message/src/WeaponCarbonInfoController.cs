/*
 * Drives the detail screen for one magic weapon duplicate and links the player's actions on its
 * window to requests on the IMagicWeaponDuplicate module. The caller sets Carbon, and optionally
 * RandCarbon and NewOpen, before the view opens. OnOpenView registers the module callbacks and the
 * button handlers and fills the window. OnCloseView removes them again. User actions such as
 * buying challenge counts, composing the weapon from chips, querying the ranking, starting a level
 * or submitting a signature send module requests. The matching callbacks then refresh the window,
 * open another controller, or pass a nonzero code to ProcessErrorCode.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponCarbonInfoController : GameUIController
{
    private const int ExpendEnergy = 6;

    /// <summary>
    /// Write-only duplicate. OnOpenView uses its name for the opening tip, and
    /// OnClickChallengeBtnHandler copies it into the lobby state parameter as RCarbon.
    /// </summary>
    private MagicWeaponDuplicate mRandCarbon;
    public MagicWeaponDuplicate RandCarbon
    {
        set { mRandCarbon = value; }
    }

    private int mNewOpen = 0;

    /// <summary>
    /// Selects the opening tip: 1 and 2 each show a different message, and any other value shows
    /// none. Only this class reads it.
    /// </summary>
    public int NewOpen
    {
        private get { return mNewOpen; }
        set { mNewOpen = value; }
    }

    /// <summary>
    /// The duplicate this screen shows. It must be set before the view opens, because OnOpenView,
    /// the click handlers and the callbacks all dereference it without a null check.
    /// </summary>
    private MagicWeaponDuplicate mCarbon;
    public MagicWeaponDuplicate Carbon
    {
        set { mCarbon = value; }
    }

    /// <summary>
    /// Undoes everything OnOpenView hooked up: module callbacks, button click delegates and the
    /// per-level item handlers. Reopening therefore does not stack a second set of handlers.
    /// </summary>
    protected override void OnCloseView()
    {
        base.OnCloseView();

        CoverMask(false);
        IMagicWeaponDuplicate module = this.GetGameModule<IMagicWeaponDuplicate>();
        module.mOnComposeChipCB -= OnComposeChipHandler;
        module.mOnBuyChallengeCountCB -= OnBuyChallengeCountHandler;
        module.mOnQueryRankCB -= OnQueryRankCBHandler;
        module.mOnChangeSignatureCB -= OnChangeSignatureHandler;
        module.mOnStartChallengeDuplicateLevelCB -= OnStartChallengeDuplicateLevelHandler;
        module.mOnOpenServerBuffCB -= OnOpenServerBuffCb;

        WeaponCarbonInfoWindow view = GameView<WeaponCarbonInfoWindow>();
        EventDelegate.Remove(view.mRankBtn.onClick, OnOpenRankPage);
        EventDelegate.Remove(view.mCompoundBtn.onClick, onClickCompoundWeapon);
        EventDelegate.Remove(view.mAddChallengeNumBtn.onClick, onClickAddChallengeNum);
        EventDelegate.Remove(view.ruleBtn.onClick, this.RuleBtnOnClik);
        // Passes freshly built delegates for the same methods so the window can remove them from
        // each challenge item.
        view.Dispose(new WeaponChallengeItem.OnClickChallengeBtnHandler(OnClickChallengeBtnHandler), new WeaponChallengeItem.OnClickDeclarationBtnHandler(OnClickSubmitSignature));

    }


    /// <summary>
    /// Shows the tip for a newly opened duplicate, then wires the module callbacks and buttons. It
    /// fills the window from mCarbon, the user's energy and the module's server buff list.
    /// </summary>
    protected override void OnOpenView()
    {
        ShowMenu(true, CloseThis);
        LogWrapper.LogInfo("mNEW Open >> >>" + NewOpen);

        if (mRandCarbon != null)
        {

            if (NewOpen == 1)
            {
                LogWrapper.LogInfo("开启了" + mRandCarbon.mName + "副本");
                ShowMessageTip(LanguageMgr.languageData.magWC_havePasInfo_Tip1 + mRandCarbon.mName + LanguageMgr.languageData.lobby_pveLabel);
            }
            else if (NewOpen == 2)
            {
                ShowMessageTip(mRandCarbon.mName + LanguageMgr.languageData.magWC_havePasInfo_Tip2);
            }
            // Reset so that reopening the view does not show the same tip again.
            NewOpen = 0;

        }

        IMagicWeaponDuplicate module = this.GetGameModule<IMagicWeaponDuplicate>();
        // These callbacks are assigned, which replaces any handler already stored, while the
        // server buff callback below is added with +=.
        module.mOnComposeChipCB = OnComposeChipHandler;
        module.mOnBuyChallengeCountCB = OnBuyChallengeCountHandler;
        module.mOnQueryRankCB = OnQueryRankCBHandler;
        module.mOnChangeSignatureCB = OnChangeSignatureHandler;
        module.mOnStartChallengeDuplicateLevelCB = OnStartChallengeDuplicateLevelHandler;
        module.mOnOpenServerBuffCB += OnOpenServerBuffCb;

        WeaponCarbonInfoWindow view = GameView<WeaponCarbonInfoWindow>();
        EventDelegate.Add(view.mRankBtn.onClick, OnOpenRankPage);
        EventDelegate.Add(view.mCompoundBtn.onClick, onClickCompoundWeapon);
        EventDelegate.Add(view.mAddChallengeNumBtn.onClick, onClickAddChallengeNum);
        EventDelegate.Add(view.ruleBtn.onClick, this.RuleBtnOnClik);
        view.SetData(mCarbon, GetGameModule<IUser>().mUserInfo.mEnergy, module.mServerBuffList, OnClickChallengeBtnHandler, new WeaponChallengeItem.OnClickDeclarationBtnHandler(OnClickSubmitSignature), OnClickWeaponHeadHandler);
        view.SetChallengeNum(module.mRemainChallengeCount);
        // The first argument is true once the player owns at least one weapon with this template
        // id. The window then shows the owned marker and hides the compose button.
        view.SetWeaponAndPieceNum(GetGameModule<IMagicWeapon>().GetSameTemplateMagicWeaponCount(mCarbon.mMagicWeaponTemplate.mTemplateId) != 0, mCarbon.mMagicWeaponTemplate.mComposeCount,
                                  GetPieceItemCount());
    }


	/// <summary>
	/// Counts the duplicate's own chip item in the bag, returning 0 when the player holds none.
	/// </summary>
	private int GetPieceItemCount()
	{
		Item pieceItem = GetGameModule<IItem>().GetItemByTemplateId(mCarbon.mMagicWeaponChipId);
		return pieceItem == null ? 0 : pieceItem.mCount;
	}

    /// <summary>
    /// Only a successful buff response refreshes the countdown; a nonzero code is ignored here.
    /// </summary>
    void OnOpenServerBuffCb(int error_code, ServerBuffType t)
    {
        if (error_code == 0)
        {
            GameView<WeaponCarbonInfoWindow>().SetCountDown(GetGameModule<IMagicWeaponDuplicate>().mServerBuffList);

        }
    }

    void OnClickWeaponHeadHandler()
    {
        MagicWeaponInfoController controller = GetController<MagicWeaponInfoController>(GameViewTag.magicWeaponInfo);
        controller.SetId(mCarbon.mMagicWeaponTemplate.mTemplateId, MagicWeaponInfoState.DropInfo_State);
        controller.SetViewActive(true);
    }

    void onClickAddChallengeNum()
    {
        DoBuyChallengeNum(true);
    }

    /// <summary>
    /// Offers a paid purchase of extra challenges when today's buy quota is not used up, otherwise
    /// explains why no purchase is possible. isActiveBuy is true from the add button and false when
    /// a level was clicked with no challenges left. It changes the dialog title and the tip
    /// wording.
    /// </summary>
    void DoBuyChallengeNum(bool isActiveBuy)
    {
        IMagicWeaponDuplicate module = GetGameModule<IMagicWeaponDuplicate>();
        IUser userModule = this.GetGameModule<IUser>();

        string messageBoxTitle = string.Empty;
        if (isActiveBuy)
        {
            messageBoxTitle = LanguageMgr.languageData.magWc_buyPlayCount;
        }
        else
        {
            messageBoxTitle = LanguageMgr.languageData.magWc_palyCount_0;
        }
         
        // Remaining buys equal today's quota minus purchases so far. For example, a quota of 5
        // with 2 bought leaves 3, which the message shows together with the cost, the VIP level
        // and the quota of 5.
        if ((module.GetTodayCanBuyChallengeCount() - module.mHasBuyChallengeCount) > 0)
        {
            MessageBox(messageBoxTitle,
                      string.Format(LanguageMgr.languageData.magWc_messageTip_info, module.GetBuyChallengeNeedGold(), userModule.mUserInfo.mVipLevel, module.GetTodayCanBuyChallengeCount() - module.mHasBuyChallengeCount, module.GetTodayCanBuyChallengeCount())
                      , () =>
                      {
                          CloseMessageBox();
                          // The diamond check runs only after confirmation, so a player short of
                          // diamonds sees the dialog first and then the tip, and no request is
                          // sent.
                          if (userModule.mUserInfo.mDiamond < module.GetBuyChallengeNeedGold())
                          {
                              ShowMessageTip(LanguageMgr.languageData.activityPve_NoMoney);
                              return;
                          }

                          module.SendBuyChallengeCountRequest();

                      }
                      );
        }
        else
        {
            // Picks one of two texts depending on whether the user's VIP level has reached
            // GetVipMaxLevel().
            string reasonDesc = userModule.GetVipMaxLevel() <= userModule.mUserInfo.mVipLevel ? LanguageMgr.languageData.magWc_tomorrowCome : LanguageMgr.languageData.magWc_addVip_BuyCount;
            if (isActiveBuy)
            {
                if (module.mRemainChallengeCount == 0)
                {
                    ShowMessageTip(LanguageMgr.languageData.magWc_buyCount_0 + reasonDesc);
                }
                else
                {
                    ShowMessageTip(string.Format(LanguageMgr.languageData.magWc_buyCount_haveCount, module.mRemainChallengeCount, reasonDesc));
                }
            }else
            {
                ShowMessageTip(LanguageMgr.languageData.magWc_buyCount_haveCount_0 + reasonDesc);
            }
               
        }
    }

    /// <summary>
    /// On success the label is refreshed from the module's mRemainChallengeCount, which the module
    /// is expected to have updated before calling back.
    /// </summary>
    void OnBuyChallengeCountHandler(int retCode)
    {
        if (retCode == 0)
        {
            WeaponCarbonInfoWindow window = GameView<WeaponCarbonInfoWindow>();
            window.SetChallengeNum(GetGameModule<IMagicWeaponDuplicate>().mRemainChallengeCount);
        }
        else
        {
            ProcessErrorCode(retCode);

        }
    }

    void RuleBtnOnClik()
    {
        RuleController ruleController= GetController<RuleController>(GameViewTag.rule);
        ruleController.title = LanguageMgr.languageData.magicWeaponCarbonRule_Title;
        ruleController.content = LanguageMgr.languageData.magicWeaponCarbonRule_Desc;
        ruleController.SetViewActive(true);
    }

    /// <summary>
    /// Nothing happens unless the magic weapon bag check passes. With enough own chips the compose
    /// request goes out directly. When short, common chips may cover the gap after a confirmation
    /// dialog. If even those are too few, only a tip is shown.
    /// </summary>
    void onClickCompoundWeapon()
    {
      
        if (DealBagCapacityLogic())
        {
            int needPieceCount = mCarbon.mMagicWeaponTemplate.mComposeCount,
            pieceItemCount = GetPieceItemCount();

            if (needPieceCount > pieceItemCount)
            {
                int num = needPieceCount - pieceItemCount;
                // Example: 10 chips needed and 7 held gives a shortfall of 3, so the dialog
                // appears only if the common chips total at least 3.
                if (num > GetCommonChipNum())
                {
                    ShowMessageTip(LanguageMgr.languageData.magicWC_WCCountDificiency);
                }
                else
                {
                    MessageBox("",string.Format(LanguageMgr.languageData.magicWC_UseCommonChipStr,
                        "<font name='UI/Font/FZY3JW' size='20' color='#ffe4b4'><effect style='none' color='#ffffff' x='1' y='1'>",
                        " <font name='UI/Font/FZDHTJW' size='22' color='#" + NGUIText.EncodeColor32(CardUtil.GetCardNameTextColor(ResourceType.RT_MagicWeapon, 
                        mCarbon.mMagicWeaponTemplate.mStar,
                        mCarbon.mMagicWeaponTemplate.mQua,1)) + "'><effect style='shadow' color='#251a10bf' x='1' y='1'>" + mCarbon.mName,
                        "</effect></font> ",
                        "<br></br>",
                        " <font name='Arial' size='22' color='#ffe4b4'><effect style='shadow' color='#251a10bf' x='1' y='1'>" + num.ToString() + "</effect></font>",
                        " <font name='UI/Font/FZDHTJW' size='22' color='#a5c442'><effect style='shadow' color='#251a10bf' x='1' y='1'>",
                        "</effect></font> ",
                        "</effect></font>"), () =>
                        {
                            IItem itemModule = GetGameModule<IItem>();
                            List<Item> items = itemModule.GetItemListByType(ItemType.IT_MagicWeaponChipCommon);
                            // Only the id of the first common chip item in the list is sent.
                            this.GetGameModule<IMagicWeaponDuplicate>().SendComposeChipRequest(mCarbon.mId, mCarbon.mMagicWeaponChipId, items[0].mId);
                            CloseMessageBox();
                        });
                }
            }
            else
            {
                // -1 as the third argument means no common chip is used, since the own chips
                // already cover the compose count.
                this.GetGameModule<IMagicWeaponDuplicate>().SendComposeChipRequest(mCarbon.mId, mCarbon.mMagicWeaponChipId, -1);
            }

        }
    }

    /// <summary>
    /// Adds the counts of every item of the common chip type, so several stacks count together. An
    /// empty list gives 0.
    /// </summary>
    private int GetCommonChipNum()
    {
        IItem itemModule = GetGameModule<IItem>();
        int id= 0; 
        List<Item> items = itemModule.GetItemListByType(ItemType.IT_MagicWeaponChipCommon);

        if (items.Count > 0)
        {
            for (int i = 0; i < items.Count; i++)
            {
                id = id + items[i].mCount;
            }

        }

        return id;
    }



	private bool DealBagCapacityLogic()
	{
		return GetController<BagLogicController>(GameViewTag.bagLogic).CheckHandleBagCapactity(PackageType.PKG_MAGIC_WEAPON);
	}

    /// <summary>
    /// On success the window switches to the owned state and the piece count is re-read from the
    /// bag. The info view of the newly composed weapon then opens in normal mode.
    /// </summary>
    void OnComposeChipHandler(int retCode, MagicWeapon composeMagicWeapon)
    {
        if (retCode == 0)
        {
            GameView<WeaponCarbonInfoWindow>().SetWeaponAndPieceNum(true, mCarbon.mMagicWeaponTemplate.mComposeCount,
                                  GetPieceItemCount());

            MagicWeaponInfoController controller = GetController<MagicWeaponInfoController>(GameViewTag.magicWeaponInfo);
            controller.SetId(composeMagicWeapon.mId, MagicWeaponInfoState.NormalInfo_State);
            controller.SetViewActive(true);

            ShowMessageTip(LanguageMgr.languageData.magWc_compoundedMagicWeapon);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    void OnOpenRankPage()
    {

        GetGameModule<IMagicWeaponDuplicate>().SendQueryRankRequest(mCarbon.mId);
    }

    /// <summary>
    /// Passes the returned duplicate's ranking list, id, name and total score to the ranking
    /// controller before showing it.
    /// </summary>
    void OnQueryRankCBHandler(int retCode, MagicWeaponDuplicate w)
    {
        if (retCode == 0)
        {
            MagicWeaponRankingController controller = GetController<MagicWeaponRankingController>(GameViewTag.magicWeaponRanking);
            controller.RankingInfos = w.mRankList;
            controller.duplicateId = w.mId;
            controller.magicWeaponDuplicateName = w.mName;
            controller.myTotalScore = w.GetTotalScore().ToString();
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode);
        }

    }

    /// <summary>
    /// Boss levels are checked against their own remaining count. Normal levels use the module-wide
    /// count and fall back to the buy dialog when it is 0.
    /// </summary>
    void OnClickChallengeBtnHandler(MagicWeaponDuplicateLevel carbonItem)
    {
        IMagicWeaponDuplicate module = GetGameModule<IMagicWeaponDuplicate>();

        MagicWeaponDuplicateBossLevel boss = carbonItem as MagicWeaponDuplicateBossLevel;

        // The lobby state parameter is filled before any count check, so it changes even when no
        // request is sent. MNewOpen is set to 0 here.
        LobbyStateParam stateParam = GameApp.Inst.StateMgr.GetCurrentState().GetParam() as LobbyStateParam;
        stateParam.Carbon = mCarbon;
        stateParam.RCarbon = mRandCarbon;
        stateParam.ViewTag = GameViewTag.weaponCarbonInfo;
        stateParam.MNewOpen = 0;

        if (boss == null)
        {
            if (module.mRemainChallengeCount > 0)
            {
                module.SendStartChallengeDuplicateLevelRequest(mCarbon.mId, carbonItem.mLevelId);
            }
            else
            {
                DoBuyChallengeNum(false);
            }
        }
        else
        {
             if (boss.mRemainChallengeCount > 0)
            {
                module.SendStartChallengeDuplicateLevelRequest(mCarbon.mId, carbonItem.mLevelId);
             }
            else
            {
                 ShowMessageTip(LanguageMgr.languageData.magWc_playBossCount_0);
             }
        }
    }

    /// <summary>
    /// On success the current lobby parameter records this duplicate and this view's tag, and then
    /// the game switches to the Loading state with the match parameter.
    /// </summary>
    void OnStartChallengeDuplicateLevelHandler(int error_code, MatchStateParam param)
    {
        if (error_code == 0)
        {
            LobbyStateParam stateParam = GameApp.Inst.StateMgr.GetCurrentState().GetParam() as LobbyStateParam;
            stateParam.Carbon = mCarbon;
            stateParam.ViewTag = GameViewTag.weaponCarbonInfo;
            GameApp.Inst.StateMgr.SwitchState(GameStateType.Loading, param);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    void OnClickSubmitSignature(MagicWeaponDuplicateLevel carbonItem, string signatureStr)
    {
        // A signature made only of whitespace becomes empty after trimming and is rejected with a
        // tip instead of being sent.
        signatureStr = signatureStr.Trim();
        if (string.IsNullOrEmpty(signatureStr))
        {
            ShowMessageTip(LanguageMgr.languageData.magWc_notInputAny);
        }
        else
        {
            GetGameModule<IMagicWeaponDuplicate>().SendChangeSignatureRequest(mCarbon.mId, signatureStr);
        }
    }

    /// <summary>
    /// On success only the boss level item is redrawn, since the signature belongs to the boss
    /// level.
    /// </summary>
    void OnChangeSignatureHandler(int error_code, MagicWeaponDuplicateBossLevel boss)
    {
        if (error_code == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.magWc_inputSuccess);
            GameView<WeaponCarbonInfoWindow>().UpdateBossLevelItem();
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    #region Close

    /// <summary>
    /// Hides this view and shows the duplicate list controller in its place.
    /// </summary>
    void CloseThis()
    {
        SetViewActive(false);
        GetController<WeaponCarbonController>(GameViewTag.weaponCarbon).SetViewActive(true);
    }

    /// <summary>
    /// Closes an open goal popup first, so a second close request is needed to leave the screen.
    /// </summary>
    public override void IndirectCloseView()
    {
        WeaponCarbonInfoWindow window = GameView<WeaponCarbonInfoWindow>();

        if (window.IsPopUpTipItem())
            window.OnClosePopUp();
        else
            CloseThis();
    }

    #endregion
}
