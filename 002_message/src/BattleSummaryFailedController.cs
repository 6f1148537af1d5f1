/*
 * Drives the defeat summary screen shown after a battle: normal PVE levels, the two experience
 * activities, and the magic weapon and catch-monster duplicates, with back navigation also
 * covering both treasure-snatch types. mMatchType is set through SetType and decides which module
 * finish callback RegistCallback hooks, so it has to be set before registration. When a finish
 * result arrives, its handler shows the view, fills BattleSummaryFailedPanel in either the PVE or
 * the activity layout, and locks or unlocks the soul and famous-general buttons by comparing the
 * user level with each feature's open level. OnOpenView and OnCloseView attach and detach the
 * button handlers and the start and activity-query callbacks as a pair. The buttons either switch
 * the game state to a lobby view or send a new start request that leads into the Loading state.
 */
using UnityEngine;
using ArtSharedDll;
using LitJson;
using Spark;
using System.Collections.Generic;

public class BattleSummaryFailedController : GameUIController
{

    /// <summary>
    /// Chosen by SetType; it selects which finish callback is hooked, where the back button leads
    /// and which footstone view the shortcut buttons pass.
    /// </summary>
    MatchType mMatchType;

    /// <summary>
    /// Section, NPC and level of the last normal PVE result; only OnFinishChallengeCB sets them,
    /// and the again and back buttons reuse them.
    /// </summary>
    int mSectionId;
    int mNpcId;
    int mLevelId;
    /// <summary>
    /// True only when this view muted the background music on opening, so closing asks for it back
    /// just in that case.
    /// </summary>
    bool restoreBGMOnExit;

    /// <summary>
    /// Mutes the music, plays the lose sound and covers the main UI, then binds every panel button
    /// with EventDelegate.Set, which replaces the click list instead of adding to it, so reopening
    /// does not stack handlers.
    /// </summary>
    protected override void OnOpenView()
    {
        // 打开界面暂停背景音乐
        if (ArtSharedDll.SoundManager.Inst.SoundOnBGM)
        {
            ArtSharedDll.SoundManager.Inst.SoundOnBGM = false;
            restoreBGMOnExit = true;
        }
        //战斗失败音
        ArtSharedDll.SoundManager.PlayUISound(ArtSharedDll.UISound.Trigger_Lose);

        CoverMask(true);
        BattleSummaryFailedPanel kPanel = this.GameView<BattleSummaryFailedPanel>();
        EventDelegate.Set(kPanel.againBtn.onClick, OnClickAgainBtn);
        EventDelegate.Set(kPanel.backBtn.onClick, OnClickBackBtn);
        EventDelegate.Set(kPanel.damageInfoBtn.onClick, OnClickDamageInfoBtn);

        EventDelegate.Set(kPanel.generalBtn.onClick, OnClickGeneralBtn);
        EventDelegate.Set(kPanel.equipBtn.onClick, OnClickEquipBtn);
        EventDelegate.Set(kPanel.weaponBtn.onClick, OnClickWeaponBtn);
        EventDelegate.Set(kPanel.soulBtn.onClick, OnClickSoulBtn);
        EventDelegate.Set(kPanel.famousBtn.onClick, OnClickFamousBtn);
        EventDelegate.Set(kPanel.formationBtn.onClick, OnClickFormationBtn);

      
        // Start results arrive here after OnClickAgainBtn sends its request, so this subscription
        // has to live as long as the view is open.
        IPve pveModule = GetGameModule<IPve>();
        pveModule.mOnStartChallengeCB += OnStartLevelCallBack;

        IActivityDuplicate adm = GetGameModule<IActivityDuplicate>();
        // Assigned rather than added, so it replaces any handler the module already held; the
        // reply to the back button's activity query lands here.
        adm.mOnQueryActivityDuplicateCB = OnQueryActivityDuplicateCBHandler;
    }

    /// <summary>
    /// Undoes OnOpenView: it hands music restoration to GameApp for after the next state switch,
    /// lifts the cover mask and detaches the same button and module handlers.
    /// </summary>
    protected override void OnCloseView()
    {
        if (restoreBGMOnExit)
        {
            GameApp.RestoreBGMAfterStateSwitch = true;
            restoreBGMOnExit = false;
        }
        base.OnCloseView();
        CoverMask(false);
      
         
        BattleSummaryFailedPanel kPanel = this.GameView<BattleSummaryFailedPanel>();
        EventDelegate.Remove(kPanel.againBtn.onClick, OnClickAgainBtn);
        EventDelegate.Remove(kPanel.damageInfoBtn.onClick, OnClickDamageInfoBtn);
        EventDelegate.Remove(kPanel.backBtn.onClick, OnClickBackBtn);

        EventDelegate.Remove(kPanel.generalBtn.onClick, OnClickGeneralBtn);
        EventDelegate.Remove(kPanel.equipBtn.onClick, OnClickEquipBtn);
        EventDelegate.Remove(kPanel.weaponBtn.onClick, OnClickWeaponBtn);
        EventDelegate.Remove(kPanel.soulBtn.onClick, OnClickSoulBtn);
        EventDelegate.Remove(kPanel.famousBtn.onClick, OnClickFamousBtn);
        EventDelegate.Remove(kPanel.formationBtn.onClick, OnClickFormationBtn);

        IPve pveModule = GetGameModule<IPve>();
        pveModule.mOnStartChallengeCB -= OnStartLevelCallBack;

        IActivityDuplicate adm = GetGameModule<IActivityDuplicate>();
        adm.mOnQueryActivityDuplicateCB -= OnQueryActivityDuplicateCBHandler;
    }

    /// <summary>
    /// Finish handler for normal PVE. The ids are stored before the error check because the error
    /// path calls OnClickBackBtn, which for MT_NormalPve sends the lobby to the station of this
    /// level.
    /// </summary>
    public void OnFinishChallengeCB(int error_code, bool win,
                int section_id, int npc_id, int level_id,
                List<ResourceRewardInfo> rewards, LevelUpShowInfo levInfo, 
                List<ResourceRewardInfo> skyTreasureReward)
    {
        mSectionId = section_id;
        mNpcId = npc_id;
        mLevelId = level_id;
       
        if (error_code == (int)ErrorCode.OperateSucess)
        {
            SetViewActive(true);
            BattleSummaryFailedPanel panel = this.GameView<BattleSummaryFailedPanel>();

            IPve pveModule = GetGameModule<IPve>();
            PveNpc npc = pveModule.GetPveNpcById(section_id, npc_id);

            // This overload sets the PVE layout, which is the only one that shows the again
            // button.
            panel.SetData(npc, level_id);

            // IsShowOpenLvLable is true while the user is below the open level; for example, user
            // level 12 and open level 20 give true, so the soul button is disabled and its label
            // reads Lv.20.
            panel.SetSoulBtnSate(IsShowOpenLvLable((int)GetGameModule<IUser>().mUserInfo.mLevel, GetGameModule<ICultivation>().GetOpenLevel()),
                                        GetGameModule<ICultivation>().GetOpenLevel());

            panel.SetFamousBtnState(IsShowOpenLvLable((int)GetGameModule<IUser>().mUserInfo.mLevel, GetGameModule<IFamousGeneral>().GetOpenLevel()),
                                       GetGameModule<IFamousGeneral>().GetOpenLevel());
        }
        else
        {
            ProcessErrorCode(error_code);  //弹出错误对话框
            // After the error dialog, leave the screen as the back button would for the current
            // match type.
            OnClickBackBtn();
        }
    }


    /// <summary>
    /// Finish handler for the two experience activities; an error code is ignored here, with no
    /// view and no dialog.
    /// </summary>
    public void OnFinishActivityDuplicateCB(int error_code, bool win, ActivityDupliacteType t, int damage, int damage_money,
                                List<ResourceRewardInfo> rewards, LevelUpShowInfo levleInfo)
    {
        if (error_code == (int)ErrorCode.OperateSucess)
        {
            SetViewActive(true);
            BattleSummaryFailedPanel panel = this.GameView<BattleSummaryFailedPanel>();

            // Stays empty for any activity type other than the two handled below, which gives a
            // blank activity title.
            string title = string.Empty;
            switch (t)
            {
                case ActivityDupliacteType.ADT_ExpTreasure:
                    {
                        title = LanguageMgr.languageData.PVE_ExpTreasure;
                    }
                    break;
                case ActivityDupliacteType.ADT_ExpPanda:
                    {
                        title = LanguageMgr.languageData.PVE_ExpPanda;
                    }
                    break;
            }
            // The string overload switches the panel to the activity layout and hides the again
            // button, because that button only works with stored PVE ids.
            panel.SetData(title);

            panel.SetSoulBtnSate(IsShowOpenLvLable((int)GetGameModule<IUser>().mUserInfo.mLevel, GetGameModule<ICultivation>().GetOpenLevel()),
                                        GetGameModule<ICultivation>().GetOpenLevel());
            panel.SetFamousBtnState(IsShowOpenLvLable((int)GetGameModule<IUser>().mUserInfo.mLevel, GetGameModule<IFamousGeneral>().GetOpenLevel()),
                                       GetGameModule<IFamousGeneral>().GetOpenLevel());
        }
       
    }


    /// <summary>
    /// Finish handler for the catch-monster duplicate; like the activity handler, it shows the
    /// activity layout and does nothing on an error code.
    /// </summary>
    public void OnFinishCatchMonsterDuplicateCbHandle(int error_code, bool win, int duplicate_id, int add_silver, int add_soul, int add_god_soul,
                                            List<ResourceRewardInfo> rewards, LevelUpShowInfo levInfo)
    {
        if (error_code == (int)ErrorCode.OperateSucess)
        {
            SetViewActive(true);
            BattleSummaryFailedPanel panel = this.GameView<BattleSummaryFailedPanel>();

            panel.SetData(LanguageMgr.languageData.lobby_catchMonsterDup);

            panel.SetSoulBtnSate(IsShowOpenLvLable((int)GetGameModule<IUser>().mUserInfo.mLevel, GetGameModule<ICultivation>().GetOpenLevel()),
                                        GetGameModule<ICultivation>().GetOpenLevel());
            panel.SetFamousBtnState(IsShowOpenLvLable((int)GetGameModule<IUser>().mUserInfo.mLevel, GetGameModule<IFamousGeneral>().GetOpenLevel()),
                                        GetGameModule<IFamousGeneral>().GetOpenLevel());
        }
    }

    /// <summary>
    /// Hooks only the finish callback that belongs to mMatchType, so SetType must run first; other
    /// types, the treasure-snatch ones included, get no finish handler here.
    /// </summary>
    public void RegistCallback()
    {
        IPve pveModule = GetGameModule<IPve>();
        IActivityDuplicate adm = GetGameModule<IActivityDuplicate>();

        switch (mMatchType)
        {
            case MatchType.MT_NormalPve:
                {
                    pveModule.mOnFinishChallengeCB += OnFinishChallengeCB;
                }
                break;
            case MatchType.MT_ExpTreasure:
            case MatchType.MT_ExpPanda:
                {
                    adm.mOnFinishActivityDuplicateCB += OnFinishActivityDuplicateCB;
                }
                break;
            case MatchType.MT_MagicWeaponDuplicate:
                {
                    IMagicWeaponDuplicate module = GetGameModule<IMagicWeaponDuplicate>();

                    module.mOnFinishChallengeDuplicateLevelCB += OnFinishChallengeDuplicateLevelCB;
                }
                break;
            case MatchType.MT_CatchMonsterDuplicate:
                {
                    ICatchMonsterDuplicate m = GetGameModule<ICatchMonsterDuplicate>();
                    m.mOnFinishCatchMonsterDuplicateCb += OnFinishCatchMonsterDuplicateCbHandle;
                }
                break;
        }
       
    }

    /// <summary>
    /// Removes what RegistCallback added; mMatchType must not change in between, or a different
    /// callback is targeted and the original one stays attached.
    /// </summary>
    public void UnRegistCallback()
    {
        IPve pveModule = GetGameModule<IPve>();
        IActivityDuplicate adm = GetGameModule<IActivityDuplicate>();
        switch (mMatchType)
        {
            case MatchType.MT_NormalPve:
                pveModule.mOnFinishChallengeCB -= OnFinishChallengeCB;

                break;
            case MatchType.MT_ExpTreasure:
            case MatchType.MT_ExpPanda:
                {
                    adm.mOnFinishActivityDuplicateCB -= OnFinishActivityDuplicateCB;
                }
                break;
            case MatchType.MT_MagicWeaponDuplicate:
                {
                    IMagicWeaponDuplicate module = GetGameModule<IMagicWeaponDuplicate>();

                    module.mOnFinishChallengeDuplicateLevelCB -= OnFinishChallengeDuplicateLevelCB;
                }
                break;
            case MatchType.MT_CatchMonsterDuplicate:
                {
                    ICatchMonsterDuplicate m = GetGameModule<ICatchMonsterDuplicate>();
                    m.mOnFinishCatchMonsterDuplicateCb -= OnFinishCatchMonsterDuplicateCbHandle;
                }
                break;
        }

    }

    /// <summary>
    /// Parent duplicate of the last finished magic weapon level; the back button passes it as the
    /// lobby Carbon so the player returns to that duplicate.
    /// </summary>
    MagicWeaponDuplicate magDup;
    /// <summary>
    /// Finish handler for magic weapon duplicates; unlike the activity handlers, an error code
    /// shows the error dialog, but it does not navigate away.
    /// </summary>
    void OnFinishChallengeDuplicateLevelCB(int error_code, bool win, MagicWeaponDuplicateLevel l, int add_exp,
                                                 int add_silver, 
                                                 int add_soul, 
                            bool maxScore, int curScore, List<MagicWeaponDuplicateLevelTarget> targets, List<ResourceRewardInfo> show_rewards,
                                                 LevelUpShowInfo levInfo,
                                                 MagicWeaponDuplicate randMagicWeapon, bool newOpen)
    {
        if (error_code == (int)ErrorCode.OperateSucess)
        {
            magDup = l.mParent;

            SetViewActive(true);
            BattleSummaryFailedPanel panel = this.GameView<BattleSummaryFailedPanel>();

            panel.SetData(LanguageMgr.languageData.lobby_magicWeapon);

            panel.SetSoulBtnSate(IsShowOpenLvLable((int)GetGameModule<IUser>().mUserInfo.mLevel, GetGameModule<ICultivation>().GetOpenLevel()),
                                        GetGameModule<ICultivation>().GetOpenLevel());
            panel.SetFamousBtnState(IsShowOpenLvLable((int)GetGameModule<IUser>().mUserInfo.mLevel, GetGameModule<IFamousGeneral>().GetOpenLevel()),
                                        GetGameModule<IFamousGeneral>().GetOpenLevel());
        }
        else
        {
            ProcessErrorCode(error_code);  //弹出错误对话框
        }
    }

    /// <summary>
    /// Retries the same PVE level with the stored ids after a local check. Lack of energy opens the
    /// energy purchase confirmation and stays here. Any other failure logs a warning and returns to
    /// the level's station view. Success sends the start request, whose reply comes back through
    /// OnStartLevelCallBack.
    /// </summary>
    void OnClickAgainBtn()
    {
        IPve pveModule = GetGameModule<IPve>();
        CanChallengLevelErrorCode ret = pveModule.CanChallengePveLevel(mSectionId, mNpcId, mLevelId);
        if (ret != CanChallengLevelErrorCode.CCLEC_Sucess)
        {
            if (ret == CanChallengLevelErrorCode.CCLEC_NpcChallengeNotEnergy)
            {
                ShopLogicController controller = GetController<ShopLogicController>(GameViewTag.shopLogic);;
                controller.OpenBuySingleItemConfirmWindow(LobbyMenuController.QueryShopInfoState.
                                                   buy_AddEnergy, true);

                return;
            }
            else
            {
                LogWrapper.LogWarning("start challenge error : " + ret.ToString());
                LobbyStateParam param = new LobbyStateParam();
                param.ViewTag = GameViewTag.pveStation;
                param.npcId = mNpcId;
                param.SectionId = mSectionId;
                param.levelId = mLevelId;
                GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
                return;
            }
        }
        pveModule.SendStartPveChallengeRequest(mSectionId, mNpcId, mLevelId);
    }


    /// <summary>
    /// Opens the damage statistics view on top of this one.
    /// </summary>
    void OnClickDamageInfoBtn()
    {
        BattleDamageStatsController controller = GetController<BattleDamageStatsController>(GameViewTag.damageStats);
        controller.SetViewActive(true);
    }

    /// <summary>
    /// Must be called before RegistCallback and before any back or shortcut button is used.
    /// </summary>
    public void SetType(MatchType type)
    {
        mMatchType = type;
    }

    /// <summary>
    /// Picks a lobby view by match type: normal PVE returns to the station of the stored level,
    /// magic weapon to the stored duplicate, the snatch types to the treasure view and
    /// catch-monster to its own view. Every other type, the experience activities included, first
    /// queries activity data and switches only when OnQueryActivityDuplicateCBHandler sees success.
    /// </summary>
    void OnClickBackBtn()
    {
        switch (mMatchType)
        {
            case MatchType.MT_NormalPve:
                {
                    LobbyStateParam param = new LobbyStateParam();
                    param.ViewTag = GameViewTag.pveStation;
                    param.npcId = mNpcId;
                    param.SectionId = mSectionId;
                    param.levelId = mLevelId;
                    // The defeat screen passes false here, while the victory screen's back button
                    // passes true.
                    param.willShowPashView = false;
                    GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
                }
                break;
            case MatchType.MT_MagicWeaponDuplicate:
                {
                    LobbyStateParam param = new LobbyStateParam();
                    param.ViewTag = GameViewTag.weaponCarbonInfo;
                    param.Carbon = this.magDup;
                    param.SectionId = 0;
                    GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
                }
                break;
            case MatchType.MT_SnatchTreasure_User:
            case MatchType.MT_SnatchTreasure_Npc:
                {
                    LobbyStateParam param = new LobbyStateParam();
                    param.ViewTag = GameViewTag.treasureCarbon;
                    GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
                }
                break;
            case MatchType.MT_CatchMonsterDuplicate:
                {
                    LobbyStateParam param = new LobbyStateParam();
                    param.ViewTag = GameViewTag.catchMonster;
                    GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
                }
                break;
            default:
                {
                    IActivityDuplicate adm = GetGameModule<IActivityDuplicate>();
                    adm.SendQueryActivityDuplicateRequest();
                }
                break;
        }
       
    }

    /// <summary>
    /// Reply to the default branch of OnClickBackBtn; on an error the dialog appears and the screen
    /// stays where it is.
    /// </summary>
    void OnQueryActivityDuplicateCBHandler(int error_code)
    {
        if (error_code == (int)ErrorCode.OperateSucess)
        {
            LobbyStateParam param = new LobbyStateParam();
            param.ViewTag = GameViewTag.ActivityPVE;
            GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
        }
        else
        {
            ProcessErrorCode(error_code);  //弹出错误对话框
        }
    }

    /// <summary>
    /// Each shortcut button opens a lobby view, with the footstone view chosen from the match type
    /// by SetFootStoneViewTag.
    /// </summary>
    void OnClickGeneralBtn()
    {
        LobbyStateParam param = new LobbyStateParam();
        param.ViewTag = GameViewTag.bag;
        SetFootStoneViewTag(param);
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
    }

    void OnClickEquipBtn()
    {
        LobbyStateParam param = new LobbyStateParam();
        param.ViewTag = GameViewTag.equipBag;
        SetFootStoneViewTag(param);
        // The equip button opens with EquipIndex 0 and the weapon button with 1.
        param.EquipIndex = 0;
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
    }

    void OnClickWeaponBtn()
    {
        LobbyStateParam param = new LobbyStateParam();
        param.ViewTag = GameViewTag.magicWeapoList;
        SetFootStoneViewTag(param);
        param.EquipIndex = 1;
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
    }

    /// <summary>
    /// There is no level check here; SetSoulBtnSate disables this button while the user is below
    /// the open level.
    /// </summary>
    void OnClickSoulBtn()
    {
        LobbyStateParam param = new LobbyStateParam();
        param.ViewTag = GameViewTag.fightSpiritBag;
        SetFootStoneViewTag(param);
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
    }

    /// <summary>
    /// Checks the level again at click time. Below the open level, a tip names the feature and the
    /// required level. With an empty famous general list, a not-open tip is shown instead of
    /// switching state.
    /// </summary>
    void OnClickFamousBtn()
    {
        if ((int)GameApp.Inst.ModuleMgr.GetModule<IUser>().mUserInfo.mLevel <
            GameApp.Inst.ModuleMgr.GetModule<IFamousGeneral>().GetOpenLevel())
        {
            ShowMessageTip(string.Format(LanguageMgr.languageData.lobby_main_needleveltips, 
                LanguageMgr.languageData.famous_name, GameApp.Inst.ModuleMgr.GetModule<IFamousGeneral>().GetOpenLevel()));
            return;
        }

        if (GameApp.Inst.ModuleMgr.GetModule<IFamousGeneral>().mFamousGeneralList.Count > 0)
        {
            LobbyStateParam param = new LobbyStateParam();
            param.ViewTag = GameViewTag.famousGeneralOperate;
            SetFootStoneViewTag(param);
            GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
        }
        else
        {
            ShowMessageTip(LanguageMgr.languageData.famoueGeneral_noOpen);
        }
    }

    void OnClickFormationBtn()
    {
        LobbyStateParam param = new LobbyStateParam();
        param.ViewTag = GameViewTag.formation;
        SetFootStoneViewTag(param);
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
    }

    /// <summary>
    /// Reply to the again button's start request; success moves to Loading with the match
    /// parameters unchanged, without the story flag that the victory screen sets.
    /// </summary>
    void OnStartLevelCallBack(int error_code, MatchStateParam param)
    {
        if (error_code == (int)ErrorCode.OperateSucess)
        {
            GameApp.Inst.StateMgr.SwitchState(GameStateType.Loading, param);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    /// <summary>
    /// Normal PVE uses the PVE scene as the footstone view; every other match type falls back to
    /// the lobby main view.
    /// </summary>
    void SetFootStoneViewTag(LobbyStateParam param)
    {
        switch (mMatchType)
        {
            case MatchType.MT_NormalPve:
                {
                    param.footStoneViewTag = GameViewTag.pveScene;
                }
                break;
            default:
                param.footStoneViewTag = GameViewTag.lobbyMain;
                break;
        }
    }


    /// <summary>
    /// True only when afLv is strictly below needLv, so equal levels count as open; for example, 20
    /// and 20 give false.
    /// </summary>
    bool IsShowOpenLvLable(int afLv, int needLv)
    {
        if (afLv < needLv)
            return true;
        return false;
    }
}
