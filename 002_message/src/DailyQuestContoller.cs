/*
 * Drives the daily quest window. FreshData reads quests, rewards and scores from the IDailyQuest
 * module, sorts the quests, binds the window's handlers and passes everything to
 * DailyQuestWindows. A click on a reward box either plays an opening effect first (receivable box)
 * or goes straight to OpenBoxHandler, which refreshes and opens the reward message box for the
 * stored score. A click on a quest routes on its target type: the player's level is checked
 * against that feature's open level, and for server-backed features a callback is registered on
 * the module and a query is sent before the feature view opens.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using message;

public class DailyQuestContoller : GameUIController
{
    /// <summary>
    /// These start empty and are replaced by the module's values on every GetData call.
    /// </summary>
    private List<DailyQuest> dailyQuestsList = new List<DailyQuest>();
    private List<DailyQuestReward> rewardsList = new List<DailyQuestReward>();
    private bool hasCanReceiveReward = false;
    private int totalScore = 0;
    /// <summary>
    /// Last opened score from the module, passed to the window alongside totalScore.
    /// </summary>
    private int beforScore = 0;
    /// <summary>
    /// Needed score of the most recently clicked box, written by DailyScoreBoxOnClikcHandler and
    /// read by OpenBoxHandler, including when the box is opened through the effect click.
    /// </summary>
    private int score = 0;

    public ControllerVoidDelegate onCloseHandler;

    protected override void OnOpenView()
    {
        // OnCloseThis is the menu's close action, which returns to the lobby main view.
        ShowMenu(true, OnCloseThis);
        // FreshData also binds the window's handlers, so they are in place before any click.
        FreshData();
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false);
        DailyQuestWindows mWindow = GameView<DailyQuestWindows>();

        // Removing a handler with -= does nothing if it was not bound, so closing is harmless even
        // if FreshData never ran.
        mWindow.OnDailyQuestBoxRewardItemClickHandler -= DailyScoreBoxOnClikcHandler;
        UIEventListener.Get(mWindow.OpenBoxEffect).onClick -= EffectOnClick;
        mWindow.Dipose(OnDailyQuestItemClick);
    }

    void GetData()
    {
        IDailyQuest mIDailyQuest = GetGameModule<IDailyQuest>();
        dailyQuestsList = mIDailyQuest.mDailyQuests;
        rewardsList = mIDailyQuest.mRewards;
        hasCanReceiveReward = mIDailyQuest.mHasCanReceiveReward;
        totalScore = mIDailyQuest.mTotalScore;
        beforScore = mIDailyQuest.mLastOpenScore;
    }

    public void FreshData()
    {
        // Each FreshData call rereads the module, so the window always reflects the module's
        // latest values.
        GetData();
        DailyQuestWindows mWindow = GameView<DailyQuestWindows>();

        // Plain assignment rather than +=, so repeated FreshData calls (one per opened box) never
        // stack handlers.
        mWindow.mDailyQuestInfoItemHandler = OnDailyQuestItemClick;
        mWindow.OnDailyQuestBoxRewardItemClickHandler = DailyScoreBoxOnClikcHandler;
        UIEventListener.Get(mWindow.OpenBoxEffect).onClick = EffectOnClick;

        // Orders by mStatus ascending, then by mSortId ascending. Example: quests with (status,
        // sortId) of (1,5), (0,9), (0,2) end up as (0,2), (0,9), (1,5).
        dailyQuestsList.Sort((DailyQuest x, DailyQuest y) =>
        {
            if (x.mStatus < y.mStatus)
            {
                return -1;
            }
            else if (x.mStatus == y.mStatus)
            {
                if (x.mSortId < y.mSortId)
                {
                    return -1;
                }
                else if (x.mSortId > y.mSortId)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }

            // Reached only when x.mStatus is greater than y.mStatus.
            return 1;

        });

        mWindow.SetData(dailyQuestsList,rewardsList,totalScore,beforScore);
    }

    void DailyScoreBoxOnClikcHandler(int mScore, DailyQuestRewardStatus mType)
    {
        score = mScore;

        // A receivable box shows the opening effect first and is opened by EffectOnClick. Any
        // other status opens the message box at once.
        if (mType == DailyQuestRewardStatus.DQRS_CanRecive)
        {
            DailyQuestWindows mWindow = GameView<DailyQuestWindows>();
            mWindow.OpenEffect(true);
        }
        else
        {
            OpenBoxHandler();
        }
    }

    void EffectOnClick(GameObject go)
    {
        DailyQuestWindows mWindow = GameView<DailyQuestWindows>();
        // The effect is hidden, then the box is opened with the score stored by the last box
        // click.
        mWindow.OpenEffect(false);
        OpenBoxHandler();
    }

    void OpenBoxHandler()
    {
        // Data is refreshed before the message box appears, so the window already shows the
        // module's current reward state.
        FreshData();

        DailyQuestMessageBoxContoller mController = GetController<DailyQuestMessageBoxContoller>(GameViewTag.dailyMsgBox);
        // NeedScore is set before SetViewActive, so the message box has the score when it opens.
        mController.NeedScore = score;
        mController.SetViewActive(true);
    }

    public override void IndirectCloseView()
    {
        DailyQuestWindows mWindow = GameView<DailyQuestWindows>();
        // The back action first dismisses an open tip popup; only when none is open does it close
        // this view.
        if (mWindow.IsPopUpTipItem())
        {
            mWindow.OnClosePopUp();
        }
        else
        {
            OnCloseThis();
        }
    }
    
    /// <summary>
    /// Most cases compare mUserInfo.mLevel with the feature's open level, and a player exactly at
    /// that level passes: with open level 20, level 20 goes ahead while level 19 sees the tip.
    /// Server-backed cases register a callback and send a query; the view switch happens in that
    /// callback.
    /// </summary>
    void OnDailyQuestItemClick(QuestTargetType type)
    {
        switch (type)
        {
            case QuestTargetType.QTT_FinishPveLevel:
            case QuestTargetType.QTT_FinishElite:
                // The lobby menu and game guide stay open; other views are closed.
                CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);

                PVESceneController pveCtrl = GetController<PVESceneController>(GameViewTag.pveScene);
                // Any previously set target section is cleared before the scene is shown.
                pveCtrl.curTargetPveSection = default(PveSection);
                pveCtrl.SetViewActive(true);
                break;
            case QuestTargetType.QTT_FinishAcivityDuplicate:
                IActivityDuplicate mIActivityDuplicate = GetGameModule<IActivityDuplicate>();
                IUser mIUser = GetGameModule<IUser>();
                int libraryOpenLevel = GetGameModule<IActivityDuplicate>().GetActivityDuplicateOpenLevel();
                if (mIUser.mUserInfo.mLevel >= libraryOpenLevel)
                {
                    RequestActivityPVEHandler();
                }
                else
                {
                    ShowNewLevelLimitTips(LanguageMgr.languageData.lobby_acivityDuplicate, libraryOpenLevel, LanguageMgr.languageData.activity_duplicate_no_open_desc);
                }
                break;
            case QuestTargetType.QTT_FinishMagicWeaponDuplicate:
                int weaponOpenLevel = GetGameModule<IMagicWeaponDuplicate>().GetOpenLevel();
                if (GetGameModule<IUser>().mUserInfo.mLevel < weaponOpenLevel)
                {
                    ShowLevelLimitTips(LanguageMgr.languageData.lobby_magicWeapon, weaponOpenLevel);
                }
                else
                {
                    // Assignment replaces any earlier callback on the module; the handler removes
                    // itself when the reply arrives.
                    GetGameModule<IMagicWeaponDuplicate>().mOnQueryMagicWeaponDuipicateInfoCb = OnQueryMagicWeaponDuipicateInfoHandler;
                    GetGameModule<IMagicWeaponDuplicate>().SendQueryMagicWeaponDuipicateInfoRequest();
                }
                break;
            case QuestTargetType.QTT_Astrology:
                OnClickAstrologyHandler();
                break;
            case QuestTargetType.QTT_Cultivation:
                int openLevel = GetGameModule<ICultivation>().GetOpenLevel();
                if (GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
                {
                    ShowNewLevelLimitTips(LanguageMgr.languageData.lobby_cultivation, openLevel, LanguageMgr.languageData.cultivation_no_open_desc);
                    // Returning here leaves the method just as the break in the other branches
                    // does.
                    return;
                }
                else
                {
                    CloseAllView(GameViewTag.lobbyMenu);
                    GetController<SpiritualityController>(GameViewTag.spirituality).SetViewActive(true);
                }

                break;
            case QuestTargetType.QTT_EquipWash:
                {
                    CloseAllView(GameViewTag.lobbyMenu);

                    EquipBagController equipBagCtrl = GetController<EquipBagController>(GameViewTag.equipBag);
                    equipBagCtrl.selectIndex = 0;
                    equipBagCtrl.onCloseHandler = () =>
                    {
                        GetController<LobbyMenuController>(GameViewTag.lobbyMenu).footStoneController.SetViewActive(true);
                    };
                    equipBagCtrl.SetViewActive(true);
                }
                break;
            case QuestTargetType.QTT_MagicGod:
                OnClickBoss();
                break;
            case QuestTargetType.QTT_SendEndurance:
                OnOpenFriendHandler();
                break;
            case QuestTargetType.QTT_StartSnatchTreasure:
                int treasureOpenLevel = GetGameModule<ISnatchTreasure>().GetOpenLevel();
                if (GetGameModule<IUser>().mUserInfo.mLevel < treasureOpenLevel)
                {
                    ShowLevelLimitTips(LanguageMgr.languageData.BattleTypeName_SnatchTreasure,treasureOpenLevel);
                }
                else
                {
                    GetGameModule<ISnatchTreasure>().mOnQueryTreasureFormulaInfoCB = OnQueryTreasureFormulaInfoHandler;
                    GetGameModule<ISnatchTreasure>().SendQueryTreasureFormulaInfoRequest();
                }
                break;
            case QuestTargetType.QTT_StartArena:
                int arenaOpenLevel = GetGameModule<IArena>().GetArenaOpenLevel();
                if (GetGameModule<IUser>().mUserInfo.mLevel < arenaOpenLevel)
                {
                    ShowLevelLimitTips(LanguageMgr.languageData.BattleTypeName_Area, arenaOpenLevel);
                }
                else
                {
                    GetGameModule<IArena>().mOnQueryArenaMatchInfoCb = OnSuccessQueryArenaInfoHandler;
                    GetGameModule<IArena>().SendQueryArenaMatchInfoRequest();
                }
                break;
            case QuestTargetType.QTT_StartContest:
                // For this target type, the only action is a not-open tip.
                ShowMessageTip(LanguageMgr.languageData.com_noOpen);
                break;
            case QuestTargetType.QTT_TrialTower:
                int towerLimitLevel = GetGameModule<ITower>().GetTowerOpenLevel();
                if (GetGameModule<IUser>().mUserInfo.mLevel < towerLimitLevel)
                {
                    ShowNewLevelLimitTips(LanguageMgr.languageData.op_titleName_shilianta, towerLimitLevel, LanguageMgr.languageData.tower_no_open_desc);
                }
                else
                {
                    GetGameModule<ITower>().mOnQueryTowerInfoCb = OnQueryTowerInfoCb;
                    GetGameModule<ITower>().SendQueryTowerInfoRequest();
                }
                break;
            case QuestTargetType.QTT_SendFamousGeneralReward:
                IFamousGeneral mIFamouGeneral = GetGameModule<IFamousGeneral>();
                // With no famous generals, the not-open tip is shown before any level check.
                if (mIFamouGeneral.mFamousGeneralList.Count > 0)
                {
                    int famousGeneralOpenLevel = GetGameModule<IFamousGeneral>().GetOpenLevel();
                    if (GetGameModule<IUser>().mUserInfo.mLevel < famousGeneralOpenLevel)
                    {
                        ShowNewLevelLimitTips(LanguageMgr.languageData.op_titleName_chaoshenge, famousGeneralOpenLevel, LanguageMgr.languageData.famous_general_no_open_desc);
                    }
                    else
                    {
                        CloseAllView(GameViewTag.lobbyMenu);
                        FamousGeneral mFamousGeneral;
                        // The last sent general is preferred; otherwise the first list entry is
                        // used, which exists because Count was checked above.
                        if (mIFamouGeneral.mLastSendFamousGeneral == null)
                        {
                            mFamousGeneral = mIFamouGeneral.mFamousGeneralList[0];
                        }
                        else
                        {
                            mFamousGeneral = mIFamouGeneral.mLastSendFamousGeneral;
                        }
                        FamousGeneralOperateController mController = GetController<FamousGeneralOperateController>(GameViewTag.famousGeneralOperate);
                        mController.SetFamousData(mFamousGeneral, mIFamouGeneral.mFamousGeneralList);
                        // When the operate view closes, the lobby menu's footStoneController view
                        // is shown again, as in the equip wash case.
                        mController.onCloseHandler = () =>
                        {
                            GetController<LobbyMenuController>(GameViewTag.lobbyMenu).footStoneController.SetViewActive(true);
                        };
                        mController.SetViewActive(true);
                    }
                }
                else
                {
                    ShowMessageTip(LanguageMgr.languageData.famoueGeneral_noOpen);
                }
                break;
            case QuestTargetType.QTT_Sign:
                // The same rule as the other cases (level at least the open level), written with
                // >=.
                if (GetGameModule<IUser>().mUserInfo.mLevel >= GetGameModule<IRegisterReward>().GetOpenLevel())
                {
                    RegisterRewardController rewardController = GetController<RegisterRewardController>(GameViewTag.registerReward);
                    rewardController.SetViewActive(true);
                }
                else
                {
                    ShowNewLevelLimitTips(LanguageMgr.languageData.registerRaw_TittleLable, GetGameModule<IRegisterReward>().GetOpenLevel(), LanguageMgr.languageData.daily_quest_no_open_desc);   
                }
                break;
            case QuestTargetType.QTT_DrawCard:
                PreEnterRefreshGeneralRequest();
                break;
            case QuestTargetType.QTT_RefreshMysticShop:
                int mysticOpenLevel = GetGameModule<IShop>().GetMysticOpenLevel();
                if (GetGameModule<IUser>().mUserInfo.mLevel < mysticOpenLevel)
                {
                    ShowNewLevelLimitTips(LanguageMgr.languageData.lobby_mysticShop, mysticOpenLevel, LanguageMgr.languageData.mystic_shop_no_open_desc);
                }
                else
                {
                    CloseAllView(GameViewTag.lobbyMenu);
                    // The lobby menu's queryShopInfoState is set before the request is sent; the
                    // shop reply is not handled in this class.
                    GetController<LobbyMenuController>(GameViewTag.lobbyMenu).queryShopInfoState = LobbyMenuController.QueryShopInfoState.normal;
                    GetGameModule<IShop>().SendQueryShopBuyInfoRequest(ShopType.ST_Mystic);
                }
                break;
            // Any other target type is ignored.
            default:
                break;
        }
    }

    void OnClickAstrologyHandler()
    {
        // IsOpen is checked before the level, so a closed feature shows the generic not-open box
        // whatever the player's level.
        bool isOpen = GetGameModule<IAstrology>().IsOpen();

        if (!isOpen)
        {
            ShowUnOpenBox();
            return;
        }

        IAstrology mIAstrology = GetGameModule<IAstrology>();

        int openLevel = mIAstrology.GetOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
        {
            ShowNewLevelLimitTips(LanguageMgr.languageData.DailyQuest_titleName_zhanxingtai, openLevel, LanguageMgr.languageData.astrology_no_open_desc);
            return;
        }
        else
        {
            mIAstrology.mOnQueryAstrologyInfoCb = QueryAstrologyInfoCb;
            mIAstrology.SendQueryAstrologyInfoRequest();
        }
    }

    void QueryAstrologyInfoCb(int error_code)
    {
        IAstrology mIAstrology = GetGameModule<IAstrology>();
        // The callback unhooks itself before acting, so it handles only this reply.
        mIAstrology.mOnQueryAstrologyInfoCb -= QueryAstrologyInfoCb;
        if (error_code == 0)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            GetController<AstrologyController>(GameViewTag.astrology).SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    void ShowUnOpenBox()
    {
        MessageBox(string.Empty,
            LanguageMgr.languageData.com_functionNoOpen,
            CloseMessageBox);
    }

    void OnOpenFriendHandler()
    {
        IFriend mIFriend = GetGameModule<IFriend>();
        // QueryFriendInfoCb unhooks itself only on a successful reply; after a failure it stays
        // assigned until replaced.
        mIFriend.mOnQueryFriendInfoCb = QueryFriendInfoCb;
        mIFriend.SendQueryFriendInfoRequest();
    }

    void QueryFriendInfoCb(int retCode)
    {
        if (retCode == 0)
        {
            IFriend mIFriend = GetGameModule<IFriend>();
            mIFriend.mOnQueryFriendInfoCb -= QueryFriendInfoCb;
            CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
            FriendController mFriendCtrl = GetController<FriendController>(GameViewTag.friend);
            mFriendCtrl.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    void PreEnterRefreshGeneralRequest()
    {
        IRefreshGeneral mIRefreshGeneral = GetGameModule<IRefreshGeneral>();
        // The handler unhooks itself only when errCode is 0.
        mIRefreshGeneral.mOnQueryRefreshGeneralCB = OnSccessQueryRefreshGeneralHanlder;
        mIRefreshGeneral.SendQueryRefreshGeneralRequest();
    }

    void OnSccessQueryRefreshGeneralHanlder(int errCode)
    {
        if (errCode == 0)
        {
            IRefreshGeneral mIRefreshGeneral = GetGameModule<IRefreshGeneral>();
            mIRefreshGeneral.mOnQueryRefreshGeneralCB -= OnSccessQueryRefreshGeneralHanlder;
            CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
            RefreshGeneralController mController = GetController<RefreshGeneralController>(GameViewTag.refreshGeneral);
            mController.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(errCode);
        }
    }

    void OnClickBoss()
    {
        int worldBossOpenLevel = GetGameModule<IWorldBoss>().GetOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < worldBossOpenLevel)
        {
            ShowNewLevelLimitTips(LanguageMgr.languageData.DailyQuest_titleName_shanggushenshou, worldBossOpenLevel, LanguageMgr.languageData.world_boss_no_open_desc);
            return;
        }
        IWorldBoss mIWorldBoss = GetGameModule<IWorldBoss>();
        // Subscribed with +=; OnQueryBossInfoCbHandle removes itself on every reply, whether it
        // succeeded or failed.
        mIWorldBoss.mOnQueryBossInfoCb += OnQueryBossInfoCbHandle;
        GetGameModule<IWorldBoss>().SendQueryBossInfoRequest();
    }

    void OnQueryBossInfoCbHandle(int ret, List<WorldBossPlayerDamageInfo> damageInfos)
    {
        IWorldBoss mIWorldBoss = GetGameModule<IWorldBoss>();
        mIWorldBoss.mOnQueryBossInfoCb -= OnQueryBossInfoCbHandle;

        if (ret == 0)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            UIBossController mBossCtrl = GetController<UIBossController>(GameViewTag.boss);
            mBossCtrl.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(ret);
        }
    }

    void OnQueryTowerInfoCb(int error_code)
    {
        ITower mITower = GetGameModule<ITower>();
        mITower.mOnQueryTowerInfoCb -= OnQueryTowerInfoCb;
        if (error_code == 0)
        {
            // CloseAllView is called with no kept tags here, unlike the other handlers, which keep
            // the lobby menu.
            CloseAllView();
            TowerController mController = GetController<TowerController>(GameViewTag.tower);
            mController.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    public void RequestActivityPVEHandler()
    {
        IActivityDuplicate mIActivityDuplicate = GetGameModule<IActivityDuplicate>();
        // Subscribed with +=; the handler unsubscribes before checking the error code, so each
        // request is answered once.
        mIActivityDuplicate.mOnQueryActivityDuplicateCB += OnQueryActivityDuplicateCBHandler;
        mIActivityDuplicate.SendQueryActivityDuplicateRequest();
    }

    void OnQueryActivityDuplicateCBHandler(int error_code)
    {
        IActivityDuplicate mIActivityDuplicate = GetGameModule<IActivityDuplicate>();
        mIActivityDuplicate.mOnQueryActivityDuplicateCB -= OnQueryActivityDuplicateCBHandler;
        if (error_code == 0)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            ActivityPVEController mController = GetController<ActivityPVEController>(GameViewTag.ActivityPVE);
            // Closing the activity view shows the lobby main view.
            mController.onCloseHandler = () =>
            {
                GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
            };
            mController.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    void OnQueryTreasureFormulaInfoHandler(int retCode)
    {
        //显示夺宝小关界面
        ISnatchTreasure mISnatchTreasure = GetGameModule<ISnatchTreasure>();
        // The handler unhooks itself before checking retCode, so failed replies also end the
        // subscription.
        mISnatchTreasure.mOnQueryTreasureFormulaInfoCB -= OnQueryTreasureFormulaInfoHandler;
        if (retCode == 0)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            GetController<TreasureCarbonController>(GameViewTag.treasureCarbon).SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    void OnSuccessQueryArenaInfoHandler(int retCode, List<ArenaUserPreShowInfo> opps)
    {
        IArena mIArena = GetGameModule<IArena>();
        // The callback is removed before the result is checked, so a failure does not leave it
        // attached.
        mIArena.mOnQueryArenaMatchInfoCb -= OnSuccessQueryArenaInfoHandler;
        if (retCode == 0)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            //调到斗技场界面
            ArenaController arenaController = GetController<ArenaController>(GameViewTag.arena);
            arenaController.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    void OnQueryMagicWeaponDuipicateInfoHandler(int retCode)
    {
        IMagicWeaponDuplicate mIMagicWeaponDuplicate = GetGameModule<IMagicWeaponDuplicate>();
        mIMagicWeaponDuplicate.mOnQueryMagicWeaponDuipicateInfoCb -= OnQueryMagicWeaponDuipicateInfoHandler;
        if (retCode == 0)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            //请求显示宝器小板界面
            GetController<WeaponCarbonController>(GameViewTag.weaponCarbon).SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    void ShowLevelLimitTips(string moduleName,int openLevel)
    {
        // Title is the level-not-enough text. The body puts the module name in {0}, the open-level
        // label in {2} and the level in {1}; for example, moduleName with openLevel 15 shows the
        // name, the label, then 15 in size 24.
        MessageBox(LanguageMgr.languageData.lmtAct_level_unenough, 
            string.Format("<font name='UI/Font/FZDHTJW' size='22' color='#ea8d1a'>{0}</font> {2}：<font size='24'>{1}</font>", moduleName, openLevel, LanguageMgr.languageData.lmtAct_open_level_desc),
            CloseMessageBox, false, null, LanguageMgr.languageData.pveRewardBox_known);
    }


    void ShowNewLevelLimitTips(string buildName,int openLevel,string info)
    {
        // Title line puts the player label ({2}), then "Lv." with openLevel ({0}), then the open
        // label ({3}) directly followed by buildName ({1}). With openLevel 30, "Lv.30" sits
        // between the two labels.
        string text2 = string.Format(
            "<font name='UI/Font/FZDHTJW' size='25' color='#fffdbe'>{2}</font>"
            + "<font name='Arial' size='20'>Lv.{0}</font> "
            + "<font name='UI/Font/FZDHTJW' size='25'>{3}{1}</font>",
        openLevel, 
        buildName,
        LanguageMgr.languageData.lmtAct_player,
        LanguageMgr.languageData.lmtAct_open);
       
        // The info text becomes the message body in its own font tag.
        MessageBox(text2, 
            string.Format("<font name='UI/Font/FZY3JW' color='#c3a591' size='25'>{0}</font>", info),
            CloseMessageBox, false, null, LanguageMgr.languageData.pveRewardBox_known);
    }

    void OnCloseThis()
    {
        // Used both as the menu's close action and by IndirectCloseView when no popup is open.
        SetViewActive(false);
        GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
    }
}
