/*
 * Drives the lobby main screen. When the view opens, it restores saved scroll, menu and icon state
 * into LobbyMainWindow, wires button and window callbacks, attaches game-module reply handlers,
 * and starts the guide, the announcement and scrolling-text playback. OnCloseView undoes that
 * wiring and saves the window state back into fields for the next opening. Building, menu and icon
 * clicks mostly follow one path: compare the player level with the module's open level, attach a
 * reply handler, send a query, and then either open the target controller on a zero reply or pass
 * the code to ProcessErrorCode. Red points and the activity icon list are rebuilt from module
 * flags when a flag query returns or certain child windows close.
 */
using System;
using System.Collections.Generic;
using ArtSharedDll;
using UnityEngine;

/// <summary>
/// Apart from activityVOList, game data is read from modules through GetGameModule each time it is
/// needed, so the fields below hold only view state that must survive between openings.
/// </summary>
public class LobbyMainController : GameUIController
{
    /// <summary>
    /// True while a scrolling message is on screen. ShowScrollText returns early while it is set,
    /// so messages never overlap, and OnOneTextHasShowCompleteHandler clears it before asking for
    /// the next one. OnOpenView resets it so a flag left set from an earlier opening cannot block
    /// playback.
    /// </summary>
    private bool isPlayPublishMessage;
    /// <summary>
    /// Fold state of the shared lobby menu. OnCloseView reads it from MenuIsUnfold and the next
    /// OnOpenView hands it back to ShowMenu. It starts true, which is what the very first opening
    /// passes.
    /// </summary>
    private bool menuOnLobbyIsunFold = true;
    /// <summary>
    /// Whether activity icons are hidden. It is stored even while no window exists, so OnOpenView
    /// can apply it through SetActivityIconState.
    /// </summary>
    private bool mHideActivityIcon;
    /// <summary>
    /// Stage scroll position. It is handed to lobbyWindow.scrollPos on open and read back from it
    /// on close; 0.5 is used until a position has been saved.
    /// </summary>
    private float scrollXPos = 0.5f;
    /// <summary>
    /// Right menu bar fold state. It is passed as the last SetData argument on open and refreshed
    /// from rightMenuBarItem.mState on close.
    /// </summary>
    private bool mRightMenuOnIsunFold = true;
    /// <summary>
    /// Tab and activity id to preselect when the time-activity query answers. Both are written just
    /// before SendQueryTimeActivityInfoRequest and read in OnQueryTimeActivityCb.
    /// </summary>
    private ActivityTabType mCurOpenActivityType;
    private long mCurOpenActivityId;
    /// <summary>
    /// A single list instance that is reused. RefreshActivityItemVO clears and refills it, and
    /// callers then pass this same object to SetActivityIonItems, so the window holds a list that
    /// the next refresh rewrites in place.
    /// </summary>
    private List<LobbyActivityVO> activityVOList = new List<LobbyActivityVO>();

    /// <summary>
    /// Write-only setter that lets other code preset the stage position while the view is closed.
    /// The value takes effect at the next OnOpenView.
    /// </summary>
    public float moveStagePos
    {
        set { scrollXPos = value; }
    }

    /// <summary>
    /// Write-only preset for icon visibility. Unlike SetAcitivityIconState it never touches a live
    /// window, so it only affects the next opening.
    /// </summary>
    public bool hideActivityIcon
    {
        set { mHideActivityIcon = value; }
    }

    public bool rightMenuOnIsunFold
    {
        get { return mRightMenuOnIsunFold; }
        // Setting the value also pushes it to the window when the view is active. OnCloseView
        // assigns through this setter, so the push happens there too if IsActive still reports
        // true at that point.
        set
        {
            mRightMenuOnIsunFold = value;
            if (IsActive())
            {
                LobbyMainWindow lobbyWindow = GameView<LobbyMainWindow>();
                lobbyWindow.SetMenuBarState(true, value, false);
            }
        }
    }

    /// <summary>
    /// Order matters here: the window gets its callbacks and data first, then the modules get their
    /// handlers, and only then do the guide, announcement and scroll-text steps run, since those
    /// read state the earlier steps prepared.
    /// </summary>
    protected override void OnOpenView()
    {
        // Clears the shared ResourceManagerHolder before this screen requests anything else.
        ResourceManagerHolder.Instance.Clear();
        // Restores the lobby menu with the fold state saved by the previous OnCloseView and passes
        // this controller as the last argument.
        ShowMenu(true, true, false, null, menuOnLobbyIsunFold, this);
        LobbyMainWindow lobbyWindow = GameView<LobbyMainWindow>();

        var userMd = GetGameModule<IUser>();
        var coupleMd = GetGameModule<ICouple>();

        lobbyWindow.onClickBuildingItemHandler = OnClickBuildingItemHandler;
        LogWrapper.LogInfo("滑动的位置" + scrollXPos);
        lobbyWindow.scrollPos = scrollXPos;
        // Assignment replaces any delegate already on mOnQueryTimeActivityCb; OnCloseView removes
        // it again. Every time-activity reply while the lobby is open therefore lands in
        // OnQueryTimeActivityCb.
        GetGameModule<ILimitRefresh>().mOnQueryTimeActivityCb = OnQueryTimeActivityCb;
        lobbyWindow.onGetBuildingOpenFlagHandler = OnGetBuildingOpenFlagHandler;

        var amazingMd = GetGameModule<IAmazingActivity>();

        // meTuBt is visible only when PluginMgr reports platform code 3001 or 3099. Its click
        // handler is still bound further down for every platform.
        NGUITools.SetActive(lobbyWindow.meTuBt.gameObject, PluginMgr.GetPlatformCode() == 3001 || (PluginMgr.GetPlatformCode()) == 3099);
        lobbyWindow.SetActivityIconState(mHideActivityIcon);

        // Fills the header and right menu: total power from GetTotalPower, level, VIP level, the
        // VIP daily reward flag, head images, couple data, whether the player level has reached
        // the couple open level, and the saved right-menu fold state.
        lobbyWindow.SetData(OnOpenUserInfoHandler, GetTotalPower(), userMd.mUserInfo.mLevel,
            userMd.mUserInfo.mVipLevel, GetGameModule<IVip>().mHasCanReciveDailyReward, false, userMd.mUserInfo.mMainGeneralsCard.mPreHead,
            userMd.mUserInfo.mMainGeneralsCard.mHead, GetGameModule<ICouple>().mCouple, coupleMd.GetOpenLevel() <= userMd.mUserInfo.mLevel,
            rightMenuOnIsunFold);
        // Queries game flags from the register-reward module. The reply goes to
        // OnQuaryGameNewPointCallHandler, which recomputes every red point.
        IRegisterReward registerMd = GetGameModule<IRegisterReward>();
        registerMd.SendQueryGameFlagRequest();
        registerMd.mOnQueryGameFlagCB += OnQuaryGameNewPointCallHandler;
        // Builds the activity icon list at once from the current module state, without waiting for
        // the flag reply.
        UpdateOnlineRewardBtnItem();

        // EventDelegate.Set replaces the handlers already on each button's onClick list, so
        // opening the view again does not stack duplicate handlers.
        EventDelegate.Set(lobbyWindow.pveBt.onClick, OnOpenPVEHanlder);
        EventDelegate.Set(lobbyWindow.activityBtn.onClick, OnOpenActivityHandler);
        EventDelegate.Set(lobbyWindow.itemFriendBtn.onClick, OnOpenFriendHandler);
        EventDelegate.Set(lobbyWindow.itemMailBtn.onClick, OnOpenMailHandler);
        EventDelegate.Set(lobbyWindow.itemRegisterBtn.onClick, OnOpenRegisterRewardWindow);
        EventDelegate.Set(lobbyWindow.awardCenterBtn.onClick, OnOpenAwardCeneter);
        EventDelegate.Set(lobbyWindow.dailyQuestBtn.onClick, OnOpenDailyQuset);
        EventDelegate.Set(lobbyWindow.chatBtn.onClick, OnChatBtClick);
        EventDelegate.Set(lobbyWindow.vipHeadBtn.onClick, OnOpenVipBtnClick);
        EventDelegate.Set(lobbyWindow.meTuBt.onClick, OnClikcMetuHandler);
        EventDelegate.Set(lobbyWindow.cardMapBt.onClick, OpenCardMapHandler);

        lobbyWindow.mOnOneTextHasShowCompleteHandler = OnOneTextHasShowCompleteHandler;
        lobbyWindow.onClickActivityIcnItemHandler = OnClickActivityIconItemHandler;

        // The publish module calls ShowScrollText when a message becomes playable. The
        // isPlayPublishMessage guard keeps that call from interrupting a message that is already
        // scrolling.
        GetGameModule<ISystemPublish>().mOnHasCanPlayPublish = ShowScrollText;

        // The card map reply handler stays attached for as long as the view is open, unlike the
        // per-click handlers that detach themselves after one reply.
        GetGameModule<ICardView>().mOnQueryCardViewCb = OnCallCardViewHandler;

        // CheckGameGuide must run before ShowAnnouncement. When no new guide exists it sets
        // groupIndex to -1, and ShowAnnouncement requires exactly that value before it opens a
        // notice.
        CheckGameGuide();
        ShowAnnouncement();
        // The flag is reset, then the user notice queue is emptied, so the ShowScrollText call
        // that follows can only pick a due GM entry. User notices scroll only if they are queued
        // after this point.
        isPlayPublishMessage = false;
        ClearDirtyNotice();
        ShowScrollText();
    }

    /// <summary>
    /// Opens the first game notice at most once per GameApp instance, and only when no guide is
    /// running: groupIndex must be -1 and haveShowNewGuide false. isHaveShowNotice is set before
    /// the download starts, so a later OnOpenView cannot queue the same notice again. Notices after
    /// index 0 are not shown here.
    /// </summary>
    private void ShowAnnouncement()
    {
        var createMd = GetGameModule<ICreatePlayer>();
        var gameGuideController = GetController<GameGuideController>(GameViewTag.gameGuide);
        //判断是否显示公告
        if (createMd.mGameNotice.Count > 0 && !GameApp.Inst.isHaveShowNotice && gameGuideController.groupIndex == -1 &&
            !gameGuideController.haveShowNewGuide)
        {
            GameApp.Inst.isHaveShowNotice = true;
            var announceContoller =
                GetController<AnnouncementController>(GameViewTag.gameAnnouncement);
            announceContoller.ShowNotice = createMd.mGameNotice[0];
            announceContoller.DownloadAssetAndOpenView();
        }
    }

    /// <summary>
    /// Empties the user publish queue so notices queued before the lobby opened never scroll. GM
    /// publish entries are left untouched.
    /// </summary>
    private void ClearDirtyNotice()
    {
        var notice = GetGameModule<ISystemPublish>().mUserPublishInfos;

        notice.Clear();
    }

    /// <summary>
    /// Picks the next message, marks playback as running and hands the text to the window. GM
    /// entries are checked first, and a user notice is used only when no GM entry is due.
    /// </summary>
    private void ShowScrollText()
    {
        if (isPlayPublishMessage)
        {
            return;
        }
        var scollMd = GetGameModule<ISystemPublish>();
        var publishInfos = scollMd.mGMPublishInfo;

        string str = string.Empty;
        bool find = false;
        // GM entries are scanned in list order and are never removed here. The first entry whose
        // IsShouldPlay returns true wins, so the same entry can be picked again on a later call if
        // it still reports true.
        for (int i = 0; i < publishInfos.Count; i++)
        {
            if (publishInfos[i].IsShouldPlay())
            {
                str = publishInfos[i].mInfo;
                find = true;
                break;
            }
        }
        // User notices are consumed: the first one is shown through GetShowInfo and then removed.
        // Example: with no GM entry due and the user list [u1, u2], this call scrolls u1 and
        // leaves [u2]; when u1 finishes, the completion handler scrolls u2 and the list is empty.
        if (!find)
        {
            var userPublishInfos = scollMd.mUserPublishInfos;
            UserPublishInfo toDelete = null;
            // The loop breaks on its first pass, so only index 0 is ever read; an empty list
            // leaves toDelete null and find false.
            for (int i = 0, icount = userPublishInfos.Count; i < icount; i++)
            {
                toDelete = userPublishInfos[i];
                str = userPublishInfos[i].GetShowInfo();
                find = true;
                break;
            }
            if (toDelete != null)
            {
                scollMd.mUserPublishInfos.Remove(toDelete);
            }
        }

        LogWrapper.LogInfo("show message" + str);

        // When nothing was found, the flag stays false and the window is left alone, so the
        // mOnHasCanPlayPublish callback can start playback later.
        if (find)
        {
            isPlayPublishMessage = true;
            GameView<LobbyMainWindow>().BeginScrollText(str);
        }
    }

    /// <summary>
    /// The window calls this when a message finishes. Clearing the flag before calling
    /// ShowScrollText lets the next message start at once, so messages play back to back until
    /// neither list offers one.
    /// </summary>
    private void OnOneTextHasShowCompleteHandler()
    {
        isPlayPublishMessage = false;

        ShowScrollText();
    }

    /// <summary>
    /// Public entry for moving the stage while the lobby is open. The hide flag is stored before
    /// the null check, so it survives even when no window exists and is applied at the next
    /// OnOpenView.
    /// </summary>
    public void MoveStageToValue(float value, bool hideActivityIcon)
    {
        LobbyMainWindow lobbyWindow = GameView<LobbyMainWindow>();
        mHideActivityIcon = hideActivityIcon;
        if (lobbyWindow != null)
        {
            lobbyWindow.SetStageMoveValue(value);
            lobbyWindow.SetActivityIconState(hideActivityIcon);
        }
    }

    /// <summary>
    /// Same as the icon half of MoveStageToValue, except the window is fetched only when IsActive
    /// is true; an inactive view just records the flag.
    /// </summary>
    public void SetAcitivityIconState(bool hideActivityIcon)
    {
        mHideActivityIcon = hideActivityIcon;
        LobbyMainWindow lobbyWindow = null;
        if (IsActive())
        {
            lobbyWindow = GameView<LobbyMainWindow>();
        }

        if (lobbyWindow != null)
        {
            lobbyWindow.SetActivityIconState(hideActivityIcon);
        }
    }

    /// <summary>
    /// Either resumes the new-player guide at its lobby entry event, or marks that no guide group
    /// is active.
    /// </summary>
    private void CheckGameGuide()
    {
        if (GameLocalSetting.haveNewGuide)
        {
            // LockUI and UnLockUI bracket the guide activation and the enterToLobby check, and
            // both of those calls run within this method.
            LockUI();
            GameGuideController gameGuideController =
                GetController<GameGuideController>(GameViewTag.gameGuide);
            gameGuideController.SetViewActive(true);
            gameGuideController.CheckForContinueGuide(GuideNotifyEventType.enterToLobby);
            UnLockUI();
        }
        else
        {
            GameGuideController gameGuideController =
                GetController<GameGuideController>(GameViewTag.gameGuide);
            // -1 means no active guide group, and ShowAnnouncement checks for this value.
            gameGuideController.groupIndex = -1;
        }
    }

    /// <summary>
    /// The window calls this for each building to decide whether it is unlocked, by comparing the
    /// player level with the matching module's open level. Example: at level 20 with a tower open
    /// level of 18, shilianta returns true; at level 17 it returns false. Any building type without
    /// a case returns false.
    /// </summary>
    private bool OnGetBuildingOpenFlagHandler(ArtSharedDll.LobbyMainData.Building type)
    {
        var userMd = GetGameModule<IUser>();
        int curLevel = userMd.mUserInfo.mLevel;
        switch (type)
        {
            case ArtSharedDll.LobbyMainData.Building.dujie:
                return curLevel >= GetGameModule<ICatastrophe>().GetOpenLevel();
            case ArtSharedDll.LobbyMainData.Building.huanjin:
                // huanjin counts as open when the level reaches the open level of any of the three
                // modules checked here.
                return curLevel >= GetGameModule<IMagicWeaponDuplicate>().GetOpenLevel() || curLevel >= GetGameModule<IPet>().GetOpenLevel() || curLevel >= GetGameModule<ICatchMonsterDuplicate>().GetOpenLevel();
            case ArtSharedDll.LobbyMainData.Building.huodongfuben:
                return curLevel >= GetGameModule<IActivityDuplicate>().GetActivityDuplicateOpenLevel();
            case ArtSharedDll.LobbyMainData.Building.tianmoge:
                return curLevel >= GetGameModule<IPet>().GetOpenLevel();
            case ArtSharedDll.LobbyMainData.Building.lianhualu:
                return curLevel >= GetGameModule<IRefineFurnace>().GetOpenLevel();
            case ArtSharedDll.LobbyMainData.Building.lingtaiyanwu:
                // lingtaiyanwu counts as open when either snatch treasure or arena is unlocked.
                return curLevel >= GetGameModule<ISnatchTreasure>().GetOpenLevel() || curLevel >= GetGameModule<IArena>().GetArenaOpenLevel();
            case ArtSharedDll.LobbyMainData.Building.lingxiu:
                return curLevel >= GetGameModule<ICultivation>().GetOpenLevel();
            case ArtSharedDll.LobbyMainData.Building.shenmishangdian:
                return curLevel >= GetGameModule<IShop>().GetMysticOpenLevel();
            case ArtSharedDll.LobbyMainData.Building.shilianta:
                return curLevel >= GetGameModule<ITower>().GetTowerOpenLevel();
            case ArtSharedDll.LobbyMainData.Building.juxiantai:
                return curLevel >= GetGameModule<IFamousGeneral>().GetOpenLevel();
            case ArtSharedDll.LobbyMainData.Building.shijieboss:
                return curLevel >= GetGameModule<IWorldBoss>().GetOpenLevel();
            case ArtSharedDll.LobbyMainData.Building.zongmen:
                // zongmen, and zhanxin below, also need the module's IsOpen switch, so a high
                // level alone is not enough.
                return GetGameModule<IFaction>().IsOpen() && curLevel >= GetGameModule<IFaction>().GetOpenLevel();
            case ArtSharedDll.LobbyMainData.Building.zhanxin:
                return GetGameModule<IAstrology>().IsOpen() && curLevel >= GetGameModule<IAstrology>().GetOpenLevel();
            case ArtSharedDll.LobbyMainData.Building.yuanhu:
                return curLevel >= GetGameModule<ICouple>().GetOpenLevel();
            default:
                return false;
        }
    }

    /// <summary>
    /// Tip used for entries picked inside an entrance list and for the double-reward icons. It has
    /// a fixed low-level title, a body that formats the module name as {0} and the level as {1},
    /// and one acknowledge button.
    /// </summary>
    private void ShowLevelLimitTips(string moduleName, int openLevel)
    {
        MessageBox(LanguageMgr.languageData.lobby_main_lowlevel, string.Format(LanguageMgr.languageData.lobby_main_needleveltips, moduleName, openLevel),
            CloseMessageBox, false, null, LanguageMgr.languageData.pveRewardBox_known, string.Empty, null, true, UIRichText.Direction.Center);
    }

    /// <summary>
    /// Tip used when a building itself is locked. The title formats the level as {0} and the
    /// building name as {1}, and the body wraps info in font markup so UIRichText renders it
    /// centred.
    /// </summary>
    private void ShowNewLevelLimitTips(string buildName, int openLevel, string info)
    {
        string openLevelStr = string.Format(LanguageMgr.languageData.lobby_main_avatarleveltips, openLevel, buildName);
        MessageBox(openLevelStr, string.Format("<font name='UI/Font/FZY3JW' color='#c3a591' size='25'>{0}</font>",info),
            CloseMessageBox, false, null, LanguageMgr.languageData.pveRewardBox_known, string.Empty, null, true, UIRichText.Direction.Center);
    }

    /// <summary>
    /// Shown when a module's IsOpen switch is off, before any level check. It has an empty title
    /// and empty button text.
    /// </summary>
    private void ShowUnOpenBox()
    {
        MessageBox(string.Empty, LanguageMgr.languageData.lobby_main_fun_no_open,
         CloseMessageBox, false, null, string.Empty, string.Empty, null, true, UIRichText.Direction.Center);
    }

    /// <summary>
    /// Routes building clicks. huanjin and lingtaiyanwu open an entrance list rather than a
    /// feature; every other listed building goes straight to its own handler. Buildings without a
    /// case do nothing.
    /// </summary>
    private void OnClickBuildingItemHandler(ArtSharedDll.LobbyMainData.Building buildType)

    {
        switch (buildType)
        {
            case ArtSharedDll.LobbyMainData.Building.dujie:
                OnClickDisasterHandler();
                break;
            case ArtSharedDll.LobbyMainData.Building.huanjin:
                ClickAndCreatItemPveBuildingData();
                break;
            case ArtSharedDll.LobbyMainData.Building.huodongfuben:
                OnClickActivityPVEHandler();
                break;
            case ArtSharedDll.LobbyMainData.Building.tianmoge:
                OnClickPetCarbonHandler();
                break;
            case ArtSharedDll.LobbyMainData.Building.lianhualu:
                OnClickRefiningHandler();
                break;
            case ArtSharedDll.LobbyMainData.Building.lingtaiyanwu:
                ClickAndCreatFightBuildingData();
                break;
            case ArtSharedDll.LobbyMainData.Building.lingxiu:
                OnClickFightSpiritHandler();
                break;
            case ArtSharedDll.LobbyMainData.Building.shenmishangdian:
                OnOpenMysteryShopHandler();
                break;
            case ArtSharedDll.LobbyMainData.Building.shijieboss:
                OnClickBoss();
                break;
            case ArtSharedDll.LobbyMainData.Building.shilianta:
                OnClickTowerHandler();
                break;
            case ArtSharedDll.LobbyMainData.Building.juxiantai:
                OnClickFamousGeneralHandler();
                break;
            case ArtSharedDll.LobbyMainData.Building.zhanxin:
                OnClickAstrologyHandler();
                break;
            case ArtSharedDll.LobbyMainData.Building.zongmen:
                OnClickFactionHandler();
                break;
            case ArtSharedDll.LobbyMainData.Building.yuanhu:
                OnClickCoupleTrainHandler();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Opens couple training directly, with no level check and no server query on this path.
    /// </summary>
    private void OnClickCoupleTrainHandler()
    {
        CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);

        CoupleTrainController controller = GetController<CoupleTrainController>(GameViewTag.coupleTrain);
        controller.SetViewActive(true);
    }

    private void OnClickFactionHandler()
    {
        // IsOpen is checked before the level, so a switched-off feature shows the generic box
        // instead of a level tip.
        bool isOpen = GetGameModule<IFaction>().IsOpen();
        if (!isOpen)
        {
            ShowUnOpenBox();
            return;
        }

        int openLevel = GetGameModule<IFaction>().GetOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
        {
            ShowNewLevelLimitTips(LanguageMgr.languageData.lobby_faction, openLevel, LanguageMgr.languageData.faction_no_open_desc);
            return;
        }

        IFaction faction = GetGameModule<IFaction>();
        // Attached with +=; OnQueryFactionInfoCb removes it when the reply arrives.
        faction.mOnQueryFactionInfoCb += OnQueryFactionInfoCb;
        GetGameModule<IFaction>().SendQueryFactionInfoRequest();
    }

    /// <summary>
    /// Detaches before branching, so both the success and the error path end the subscription. On
    /// code 0, a null mFactionInfo opens the faction list and any other value opens faction main;
    /// both reopen this lobby view when they close.
    /// </summary>
    private void OnQueryFactionInfoCb(int error_code)
    {
        IFaction faction = GetGameModule<IFaction>();
        faction.mOnQueryFactionInfoCb -= OnQueryFactionInfoCb;
        if (0 == error_code)
        {
            CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);

            if (faction.mFactionInfo == null)
            {
                FactionListController controller = GetController<FactionListController>(GameViewTag.factionList);
                controller.onCloseHandler = () => { SetViewActive(true); };
                controller.SetViewActive(true);
            }
            else
            {
                FactionMainController controller = GetController<FactionMainController>(GameViewTag.factionMain);
                controller.onCloseHandler = () => { SetViewActive(true); };
                controller.SetViewActive(true);
            }
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    /// <summary>
    /// Level check, then the tower info query; OnQueryTowerInfoCb detaches itself and opens the
    /// tower on success.
    /// </summary>
    private void OnClickTowerHandler()
    {
        int openLevel = GetGameModule<ITower>().GetTowerOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
        {
            ShowNewLevelLimitTips(LanguageMgr.languageData.lobby_tower, openLevel, LanguageMgr.languageData.tower_no_open_desc);
            return;
        }

        ITower tower = GetGameModule<ITower>();
        tower.mOnQueryTowerInfoCb += OnQueryTowerInfoCb;
        GetGameModule<ITower>().SendQueryTowerInfoRequest();
    }

    private void OnQueryTowerInfoCb(int error_code)
    {
        ITower tower = GetGameModule<ITower>();
        tower.mOnQueryTowerInfoCb -= OnQueryTowerInfoCb;
        if (0 == error_code)
        {
            CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);

            TowerController controller = GetController<TowerController>(GameViewTag.tower);
            // Reset on every entry from the lobby, so a value left by another caller does not
            // carry into this opening.
            controller.mysticFloorBack = false;
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    /// <summary>
    /// Builds the four-entry list for huanjin. The list order is a contract with
    /// OnClickPveItemBuildingHandler: index 0 is exploring, 1 magic weapon, 2 catch monster, 3 pet
    /// duplicate. Reordering the entries here means reordering that switch too. Each entry carries
    /// the player level and its module's open level for the entrance controller.
    /// </summary>
    private void ClickAndCreatItemPveBuildingData()
    {
        int level = GetGameModule<IUser>().mUserInfo.mLevel;
        var entraceList = new List<LobbyEntraceVO>();

        LobbyEntraceVO entracePve = new LobbyEntraceVO();
        entracePve.name = LanguageMgr.languageData.lobby_exploring;
        entracePve.userLevel = level;
        entracePve.topStr = LanguageMgr.languageData.lobby_exploring;
        entracePve.openLevel = GetGameModule<IExploring>().GetOpenLevel();
        entracePve.bottomStr = LanguageMgr.languageData.lobby_exploringDesc;
        entraceList.Add(entracePve);

        entracePve = new LobbyEntraceVO();
        entracePve.name = LanguageMgr.languageData.lobby_magicWeapon;
        entracePve.userLevel = level;
        entracePve.openLevel = GetGameModule<IMagicWeaponDuplicate>().GetOpenLevel();
        entracePve.topStr = LanguageMgr.languageData.lobby_magicWeapon;
        entracePve.bottomStr = LanguageMgr.languageData.lobby_magicWeapontips;
        entraceList.Add(entracePve);

        entracePve = new LobbyEntraceVO();
        entracePve.name = LanguageMgr.languageData.lobby_catchMonsterDup;
        entracePve.userLevel = level;
        bool hasOpenCatch = GetGameModule<ICatchMonsterDuplicate>().IsOpen();
        entracePve.topStr = LanguageMgr.languageData.lobby_catchMonsterDup;
        // When the catch monster module is switched off, -1 is stored as the open level instead of
        // a real level.
        if (hasOpenCatch)
        {
            entracePve.openLevel = GetGameModule<ICatchMonsterDuplicate>().GetOpenLevel();
        }
        else
        {
            entracePve.openLevel = -1;
        }
        entracePve.bottomStr = LanguageMgr.languageData.lobby_catchMonsterDupTips;
        entraceList.Add(entracePve);

        entracePve = new LobbyEntraceVO();
        entracePve.name = LanguageMgr.languageData.lobby_petDuplicate;
        entracePve.userLevel = level;
        entracePve.openLevel = GetGameModule<IPetDuplicate>().GetOpenLevel();
        entracePve.topStr = LanguageMgr.languageData.lobby_petDuplicate;
        entracePve.bottomStr = LanguageMgr.languageData.lobby_petDuplicatetips;
        entraceList.Add(entracePve);

        LobbyEntraceController controller = GetController<LobbyEntraceController>(GameViewTag.lobbyEntrance);
        controller.SetLobbyEntraceData(entraceList, LobbyEntraceItem.WindowType.huanjingWindow, OnClickPveItemBuildingHandler);
        controller.SetViewActive(true);
    }

    /// <summary>
    /// The indexes follow the order in which ClickAndCreatItemPveBuildingData adds entries; any
    /// other index is ignored.
    /// </summary>
    private void OnClickPveItemBuildingHandler(int index)
    {
        switch (index)
        {
            case 0:
                OnClickExploringHandler();
                break;
            case 1:
                OnClickWeaponCarbonHandler();
                break;
            case 2:
                OnClickCatchMonsterHandler();
                break;
            case 3:
                OnClickPetPveHandler();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Uses the generic level tip. The init query is sent first and its reply handler is attached
    /// right after.
    /// </summary>
    private void OnClickExploringHandler()
    {
        var cityMd = GetGameModule<IExploring>();
        int openLevel = cityMd.GetOpenLevel();
        var userMd = GetGameModule<IUser>();
        if (userMd.mUserInfo.mLevel < openLevel)
        {
            ShowLevelLimitTips(LanguageMgr.languageData.lobby_exploring, openLevel);
            return;
        }

        cityMd.SendQueryInitDataRequest(0);
        cityMd.mOnQueryInitDataCb += OnQueryExploringInitDataHandler;
    }

    /// <summary>
    /// Detaches itself. On success it keeps only lobbyMenu open, so the guide view closes too, and
    /// opens exploring at tab 0 with the report hidden.
    /// </summary>
    private void OnQueryExploringInitDataHandler(int retCode)
    {
        var cityMd = GetGameModule<IExploring>();
        cityMd.mOnQueryInitDataCb -= OnQueryExploringInitDataHandler;

        if (retCode == 0)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            var c = GetController<ExploringController>(GameViewTag.exploring);
            c.selectIndex = 0;
            c.showReport = false;
            c.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    /// <summary>
    /// Builds three entries for lingtaiyanwu: snatch treasure, arena, and a PVP entry whose open
    /// level is -1. OnClickFightBuildingHandler maps index 0 to treasure and 1 to arena.
    /// </summary>
    private void ClickAndCreatFightBuildingData()
    {
        int level = GetGameModule<IUser>().mUserInfo.mLevel;
        var entraceList = new List<LobbyEntraceVO>();

        var entracePve = new LobbyEntraceVO();
        entracePve.name = LanguageMgr.languageData.lobby_snatchTresure;
        entracePve.userLevel = level;
        entracePve.openLevel = GetGameModule<ISnatchTreasure>().GetOpenLevel();
        entracePve.topStr = LanguageMgr.languageData.lobby_snatchTresure;
        entracePve.bottomStr = LanguageMgr.languageData.lobby_snatchTresureTips;
        entraceList.Add(entracePve);

        entracePve = new LobbyEntraceVO();
        entracePve.name = LanguageMgr.languageData.lobby_arana;
        entracePve.userLevel = level;
        entracePve.openLevel = GetGameModule<IArena>().GetArenaOpenLevel();
        entracePve.topStr = LanguageMgr.languageData.lobby_arana;
        entracePve.bottomStr = LanguageMgr.languageData.lobby_aranatips;
        entraceList.Add(entracePve);

        entracePve = new LobbyEntraceVO();
        entracePve.name = LanguageMgr.languageData.lobby_pvpfight;
        entracePve.userLevel = level;
        entracePve.openLevel = -1;
        entracePve.topStr = LanguageMgr.languageData.lobby_pvpfight;
        entracePve.bottomStr = LanguageMgr.languageData.lobby_pvpfighttips;
        entraceList.Add(entracePve);

        LobbyEntraceController controller = GetController<LobbyEntraceController>(GameViewTag.lobbyEntrance);
        controller.SetLobbyEntraceData(entraceList, LobbyEntraceItem.WindowType.yanwuWindow, OnClickFightBuildingHandler);
        controller.SetViewActive(true);
    }

    private void OnClickFightBuildingHandler(int index)
    {
        switch (index)
        {
            case 0:
                OnClickTreasureCarbonHandler();
                break;
            case 1:
                OnClickArenaHandler();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Public so it can be called directly. No server query happens: after the level check, other
    /// views close and disaster opens with a close handler that reopens this lobby.
    /// </summary>
    public void OnClickDisasterHandler()
    {
        int openLevel = GetGameModule<ICatastrophe>().GetOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
        {
            ShowNewLevelLimitTips(LanguageMgr.languageData.lobby_disaster, openLevel, LanguageMgr.languageData.catastrophe_no_open_desc);
            return;
        }

        CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
        var c = GetController<DisasterController>(GameViewTag.disaster);
        c.onCloseHandler = () => { SetViewActive(true); };
        c.SetViewActive(true);
    }

    /// <summary>
    /// Opens cultivation right after the level check; no close handler is set, unlike disaster.
    /// </summary>
    public void OnClickFightSpiritHandler()
    {
        int openLevel = GetGameModule<ICultivation>().GetOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
        {
            ShowNewLevelLimitTips(LanguageMgr.languageData.lobby_cultivation, openLevel, LanguageMgr.languageData.cultivation_no_open_desc);
            return;
        }

        CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
        var c = GetController<SpiritualityController>(GameViewTag.spirituality);
        c.SetViewActive(true);
    }

    /// <summary>
    /// Opens the refine furnace right after the level check, keeping lobbyMenu and gameGuide open.
    /// </summary>
    private void OnClickRefiningHandler()
    {
        int openLevel = GetGameModule<IRefineFurnace>().GetOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
        {
            ShowNewLevelLimitTips(LanguageMgr.languageData.lobby_refine_furance, openLevel, LanguageMgr.languageData.refine_furance_no_open_desc);
            return;
        }
        CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
        var c = GetController<SmeltingFurnaceController>(GameViewTag.smeltingFurnace);
        c.SetViewActive(true);
    }

    /// <summary>
    /// Level gate for the activity duplicate. The query itself is in RequestActivityPVEHandler,
    /// which does no level check when called directly.
    /// </summary>
    private void OnClickActivityPVEHandler()
    {
        var md = GetGameModule<IActivityDuplicate>();
        int openLevel = md.GetActivityDuplicateOpenLevel();
        var PveMd = GetGameModule<IUser>();
        if (PveMd.mUserInfo.mLevel >= openLevel)
        {
            RequestActivityPVEHandler();
        }
        else
        {
            ShowNewLevelLimitTips(LanguageMgr.languageData.lobby_acivityDuplicate, openLevel, LanguageMgr.languageData.activity_duplicate_no_open_desc);
        }
    }

    /// <summary>
    /// Reached from the entrance list and from the arenaDouble icon. Assigning with = replaces any
    /// other delegate on mOnQueryArenaMatchInfoCb; the reply handler later removes itself with -=.
    /// </summary>
    public void OnClickArenaHandler()
    {
        int openLevel = GetGameModule<IArena>().GetArenaOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
        {
            ShowLevelLimitTips(LanguageMgr.languageData.lobby_arana, openLevel);
            return;
        }

        GetGameModule<IArena>().mOnQueryArenaMatchInfoCb = OnSuccessQueryArenaInfoHandler;
        GetGameModule<IArena>().SendQueryArenaMatchInfoRequest();
    }

    /// <summary>
    /// Detaches first, then on code 0 opens the arena with lobbyMenu and gameGuide kept open.
    /// </summary>
    private void OnSuccessQueryArenaInfoHandler(int retCode, List<ArenaUserPreShowInfo> opps)
    {
        IArena arena = GetGameModule<IArena>();
        arena.mOnQueryArenaMatchInfoCb -= OnSuccessQueryArenaInfoHandler;
        if (0 == retCode)
        {
            CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);

            var controller = GetController<ArenaController>(GameViewTag.arena);
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    /// <summary>
    /// Entrance index 3. It uses if/else rather than an early return; the reply handler is assigned
    /// with =.
    /// </summary>
    public void OnClickPetPveHandler()
    {
        int openLevel = GetGameModule<IPetDuplicate>().GetOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
        {
            ShowLevelLimitTips(LanguageMgr.languageData.lobby_petDuplicate, openLevel);
        }
        else
        {
            GetGameModule<IPetDuplicate>().mOnQueryPetDuplicateInfoCb = OnQueryPetDuplicateInfoHandler;
            GetGameModule<IPetDuplicate>().SendQueryPetDuplicateInfoRequest();
        }
    }

    /// <summary>
    /// On success only lobbyMenu stays open, so the guide view closes as well.
    /// </summary>
    private void OnQueryPetDuplicateInfoHandler(int retCode)
    {
        IPetDuplicate PveMd = GetGameModule<IPetDuplicate>();
        PveMd.mOnQueryPetDuplicateInfoCb -= OnQueryPetDuplicateInfoHandler;
        if (0 == retCode)
        {
            CloseAllView(GameViewTag.lobbyMenu);

            var controller = GetController<PetPveController>(GameViewTag.petPve);
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    /// <summary>
    /// Reached from entrance index 1 and from the magicWeaponDouble icon.
    /// </summary>
    public void OnClickWeaponCarbonHandler()
    {
        int openLevel = GetGameModule<IMagicWeaponDuplicate>().GetOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
        {
            ShowLevelLimitTips(LanguageMgr.languageData.lobby_magicWeapon, openLevel);
            return;
        }

        GetGameModule<IMagicWeaponDuplicate>().mOnQueryMagicWeaponDuipicateInfoCb =
            OnQueryMagicWeaponDuipicateInfoHandler;
        GetGameModule<IMagicWeaponDuplicate>().SendQueryMagicWeaponDuipicateInfoRequest();
    }

    private void OnQueryMagicWeaponDuipicateInfoHandler(int retCode)
    {
        IMagicWeaponDuplicate magicWeaponMD = GetGameModule<IMagicWeaponDuplicate>();
        magicWeaponMD.mOnQueryMagicWeaponDuipicateInfoCb -= OnQueryMagicWeaponDuipicateInfoHandler;
        if (0 == retCode)
        {
            CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);

            var controller = GetController<WeaponCarbonController>(GameViewTag.weaponCarbon);
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }


    /// <summary>
    /// Entrance index 2. Only the level is compared here; the reply handler is attached with += and
    /// removes itself on reply.
    /// </summary>
    public void OnClickCatchMonsterHandler()
    {
        int openLevel = GetGameModule<ICatchMonsterDuplicate>().GetOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
        {
            ShowLevelLimitTips(LanguageMgr.languageData.lobby_catchMonsterDup, openLevel);
            return;
        }

        GetGameModule<ICatchMonsterDuplicate>().mOnQueryCatchMonsterDuplicateInfoCb +=
            OnQueryCatchMonsterDuipicateInfoHandler;
        GetGameModule<ICatchMonsterDuplicate>().SendQueryCatchMonsterDuplicateInfoRequest();
    }

    private void OnQueryCatchMonsterDuipicateInfoHandler(int retCode)
    {
        ICatchMonsterDuplicate magicWeaponMD = GetGameModule<ICatchMonsterDuplicate>();
        magicWeaponMD.mOnQueryCatchMonsterDuplicateInfoCb -= OnQueryCatchMonsterDuipicateInfoHandler;
        if (0 == retCode)
        {
            CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);

            var controller = GetController<CatchMonsterCtrl>(GameViewTag.catchMonster);
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    /// <summary>
    /// Entrance index 0 of the fight list; the reply is handled by
    /// OnQueryTreasureFormulaInfoHandler.
    /// </summary>
    public void OnClickTreasureCarbonHandler()
    {
        int openLevel = GetGameModule<ISnatchTreasure>().GetOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
        {
            ShowLevelLimitTips(LanguageMgr.languageData.lobby_snatchTresure, openLevel);
            return;
        }

        GetGameModule<ISnatchTreasure>().mOnQueryTreasureFormulaInfoCB = OnQueryTreasureFormulaInfoHandler;
        GetGameModule<ISnatchTreasure>().SendQueryTreasureFormulaInfoRequest();
    }

    /// <summary>
    /// This handler is registered on ISnatchTreasure and unsubscribes from it when the reply
    /// arrives.
    /// </summary>
    private void OnQueryTreasureFormulaInfoHandler(int retCode)
    {
        ISnatchTreasure snatchMd = GetGameModule<ISnatchTreasure>();
        snatchMd.mOnQueryTreasureFormulaInfoCB -= OnQueryTreasureFormulaInfoHandler;
        if (0 == retCode)
        {
            CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);

            var controller = GetController<TreasureCarbonController>(GameViewTag.treasureCarbon);
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    /// <summary>
    /// tianmoge: the level comes from IPet, and the pet nest opens with no server query.
    /// </summary>
    public void OnClickPetCarbonHandler()
    {
        int openLevel = GetGameModule<IPet>().GetOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
        {
            ShowNewLevelLimitTips(LanguageMgr.languageData.lobby_petnest, openLevel, LanguageMgr.languageData.pet_no_open_desc);
            return;
        }

        CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
        var controller = GetController<PetNestController>(GameViewTag.petNest);

        controller.SetViewActive(true);
    }

    /// <summary>
    /// Opens the famous general screen with one general preselected.
    /// </summary>
    private void OnClickFamousGeneralHandler()
    {
        FamousGeneral curGeneralVO;
        var userMd = GetGameModule<IFamousGeneral>();
        int openLevel = userMd.GetOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
        {
            ShowNewLevelLimitTips(LanguageMgr.languageData.lobby_famous, openLevel, LanguageMgr.languageData.famous_general_no_open_desc);
            return;
        }

        // An empty general list shows lobby_famousTips and opens nothing. Otherwise the last sent
        // general is preselected, falling back to the first element of the list.
        if (userMd.mFamousGeneralList.Count > 0)
        {
            if (userMd.mLastSendFamousGeneral == null)
            {
                curGeneralVO = userMd.mFamousGeneralList[0];
            }
            else
            {
                curGeneralVO = userMd.mLastSendFamousGeneral;
            }

            CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
            var c = GetController<FamousGeneralOperateController>(GameViewTag.famousGeneralOperate);
            c.SetFamousData(curGeneralVO, userMd.mFamousGeneralList);
            c.onCloseHandler = () => { SetViewActive(true); };
            c.SetViewActive(true);
        }
        else
        {
            ShowMessageTip(LanguageMgr.languageData.lobby_famousTips);
        }
    }

    /// <summary>
    /// Same order as the faction handler: IsOpen first, then the level, then a query whose handler
    /// is assigned with =.
    /// </summary>
    private void OnClickAstrologyHandler()
    {
        bool isOpen = GetGameModule<IAstrology>().IsOpen();
        if (!isOpen)
        {
            ShowUnOpenBox();
            return;
        }

        IAstrology astrology = GetGameModule<IAstrology>();
        int openLevel = astrology.GetOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
        {
            ShowNewLevelLimitTips(LanguageMgr.languageData.lobby_astrology, openLevel, LanguageMgr.languageData.astrology_no_open_desc);
            return;
        }

        astrology.mOnQueryAstrologyInfoCb = QueryAstrologyInfoCb;
        astrology.SendQueryAstrologyInfoRequest();
    }

    private void QueryAstrologyInfoCb(int error_code)
    {
        IAstrology astrology = GetGameModule<IAstrology>();
        astrology.mOnQueryAstrologyInfoCb -= QueryAstrologyInfoCb;
        if (0 == error_code)
        {
            CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);

            var controller = GetController<AstrologyController>(GameViewTag.astrology);
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    /// <summary>
    /// No level gate. The handler is assigned with = and removed by OnGetMailInfoCBHandler.
    /// </summary>
    private void OnOpenMailHandler()
    {
        GetGameModule<IMail>().mOnGetMailInfoCB = OnGetMailInfoCBHandler;
        GetGameModule<IMail>().SendGetPageMailRequest();
    }

    /// <summary>
    /// On success only lobbyMenu stays open while the mail view opens.
    /// </summary>
    private void OnGetMailInfoCBHandler(int ret)
    {
        IMail mailMd = GetGameModule<IMail>();
        mailMd.mOnGetMailInfoCB -= OnGetMailInfoCBHandler;
        if (0 == ret)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            MailController mailController = GetController<MailController>(GameViewTag.mail);
            mailController.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(ret);
        }
    }

    /// <summary>
    /// No level gate; the handler is assigned with =, and QueryFriendInfoCb removes it with -= on
    /// success.
    /// </summary>
    private void OnOpenFriendHandler()
    {
        IFriend friendMd = GetGameModule<IFriend>();
        friendMd.mOnQueryFriendInfoCb = QueryFriendInfoCb;
        friendMd.SendQueryFriendInfoRequest();
    }

    private void QueryFriendInfoCb(int retCode)
    {
        if (0 == retCode)
        {
            IFriend friendMd = GetGameModule<IFriend>();
            friendMd.mOnQueryFriendInfoCb -= QueryFriendInfoCb;
            CloseAllView(GameViewTag.lobbyMenu);
            FriendController friend = GetController<FriendController>(GameViewTag.friend);
            friend.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    /// <summary>
    /// Reached from the right menu and from the sign icon. onCloseHandler is UpdateRedPoint, so
    /// badges and icons are recomputed when the window closes.
    /// </summary>
    private void OnOpenRegisterRewardWindow()
    {
        int openLevel = GetGameModule<IRegisterReward>().GetOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel >= openLevel)
        {
            RegisterRewardController controller =
                GetController<RegisterRewardController>(GameViewTag.registerReward);
            controller.onCloseHandler = UpdateRedPoint;
            controller.SetViewActive(true);
        }
        else
        {
            ShowNewLevelLimitTips(LanguageMgr.languageData.lobby_registrewards, GetGameModule<IRegisterReward>().GetOpenLevel(), LanguageMgr.languageData.sign_no_open_desc);
        }
    }

    /// <summary>
    /// Removes itself from mOnReciveRewardCB, then shows a success tip on code 0 or passes the code
    /// to ProcessErrorCode.
    /// </summary>
    private void OnReciveRewardHandler(int ret)
    {
        IRewardCenter rewardMd = GetGameModule<IRewardCenter>();
        rewardMd.mOnReciveRewardCB -= OnReciveRewardHandler;
        if (0 == ret)
        {
            ShowMessageTip(LanguageMgr.languageData.lobby_arena_rewardsgettips);
        }
        else
        {
            ProcessErrorCode(ret);
        }
    }

    #region 玩家信息相关
    private void OnOpenUserInfoHandler()
    {
        LobbyUserInfoController c = GetController<LobbyUserInfoController>(GameViewTag.lobbyUserInfo);
        c.SetViewActive(true);
    }
    #endregion

    #region 奖励中心相关
    /// <summary>
    /// A server query is sent only when mHasNewReward is set; otherwise only a tip is shown. The
    /// award center therefore opens from here only when the module reports a new reward.
    /// </summary>
    private void OnOpenAwardCeneter()
    {
        IRewardCenter md = GetGameModule<IRewardCenter>();
        if (md.mHasNewReward)
        {
            md.mOnQueryRewardInfoCB = OnReciveRewardCBHandler;
            md.SendQueryRewardInfo();
        }
        else
        {
            ShowMessageTip(LanguageMgr.languageData.lobby_no_rewardstips);
        }
    }
    #endregion

    #region 每日必做的时间

    /// <summary>
    /// Level gate with the building-style tip, then the daily quest query; the handler is assigned
    /// with =.
    /// </summary>
    private void OnOpenDailyQuset()
    {
        IDailyQuest dailyMD = GetGameModule<IDailyQuest>();

        if (GetGameModule<IUser>().mUserInfo.mLevel < dailyMD.GetOpenLevel())
        {
            ShowNewLevelLimitTips(LanguageMgr.languageData.lobby_main_dailyquest, dailyMD.GetOpenLevel(), LanguageMgr.languageData.daily_quest_no_open_desc);
            return;
        }

        dailyMD.mOnQueryDailyQuestInfoCb = OnQueryDailyQuestInfoCb;
        dailyMD.SendQueryDailyQuestInfoRequest();
    }

    /// <summary>
    /// On success, closes other views except lobbyMenu and gameGuide and hooks UpdateRedPoint to
    /// the window's close.
    /// </summary>
    private void OnQueryDailyQuestInfoCb(int ret_code)
    {
        IDailyQuest dailyMD = GetGameModule<IDailyQuest>();

        dailyMD.mOnQueryDailyQuestInfoCb -= OnQueryDailyQuestInfoCb;

        if (0 == ret_code)
        {
            CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
            DailyQuestContoller controller = GetController<DailyQuestContoller>(GameViewTag.dailyQuest);
            controller.onCloseHandler = UpdateRedPoint;
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(ret_code);
        }
    }
    #endregion

    #region 奖励领取
    /// <summary>
    /// Opens the award center on top of the current views; unlike most reply handlers it does not
    /// call CloseAllView. UpdateRedPoint runs when it closes.
    /// </summary>
    private void OnReciveRewardCBHandler(int ret_code)
    {
        IRewardCenter md = GetGameModule<IRewardCenter>();
        md.mOnQueryRewardInfoCB -= OnReciveRewardCBHandler;

        if (0 == ret_code)
        {
            AwardCenterController c = GetController<AwardCenterController>(GameViewTag.awardCenter);
            c.onCloseHandler = UpdateRedPoint;
            c.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(ret_code);
        }
    }
    #endregion

    /// <summary>
    /// Sums the power of every general in the formation, looked up by id through IGenerals.
    /// Example: three formation generals with powers 1200, 800 and 500 give 2500; an empty
    /// formation gives 0.
    /// </summary>
    private int GetTotalPower()
    {
        IUser userBsDt = GetGameModule<IUser>();
        IGenerals generalBsDt = GetGameModule<IGenerals>();
        int formationCnt = userBsDt.GeneralFormationList.Count;
        int count = 0;
        for (int i = 0; i < formationCnt; i++)
        {
            count += generalBsDt.GetGeneralById(userBsDt.GeneralFormationList[i].mId).GetPower();
        }
        return count;
    }

    /// <summary>
    /// curTargetPveSection is cleared so the PVE scene opens without a preselected section.
    /// </summary>
    private void OnOpenPVEHanlder()
    {
        CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
        PVESceneController controller = GetController<PVESceneController>(GameViewTag.pveScene);
        controller.curTargetPveSection = null;
        controller.SetViewActive(true);
    }

    #region 登陆游戏后是否有新的红点需要显示
    /// <summary>
    /// Reply to the game-flag query sent in OnOpenView: success recomputes all red points, and a
    /// non-zero code goes to ProcessErrorCode.
    /// </summary>
    private void OnQuaryGameNewPointCallHandler(int errCode)
    {
        if (errCode != 0)
        {
            ProcessErrorCode(errCode);
        }
        else
        {
            UpdateRedPoint();
        }
    }

    /// <summary>
    /// Recomputes the right-menu badges, the activity badge and the icon list from current module
    /// flags. It runs after the flag reply and when the register reward, daily quest or award
    /// center windows close.
    /// </summary>
    private void UpdateRedPoint()
    {
        IMail mailMD = GetGameModule<IMail>();
        IRegisterReward rgrMd = GetGameModule<IRegisterReward>();
        IRewardCenter md = GetGameModule<IRewardCenter>();
        IFriend fMd = GetGameModule<IFriend>();

        var lobbyWindow = GameView<LobbyMainWindow>();
        // Five badges in this argument order: daily quest, friend, mail, register reward, award
        // center.
        lobbyWindow.rightMenuBarItem.SetRedPointActive(
              GetGameModule<IDailyQuest>().mHasCanReceiveReward,
              fMd.mCanRecive,
              mailMD.mHasNewMail,
              rgrMd.mCanReciveReward,
              md.mHasNewReward);

        var amazingAMd = GetGameModule<IAmazingActivity>();
        var welFare = GetGameModule<IWelfare>();

        // True only when every activity source has nothing pending. The month-card term is the
        // other way round from the rest: it needs mTodayHasRecived to be true. Example: all other
        // flags false and no claimable welfare, but today's month card not yet received, makes
        // this false, so FreshActivityRedPoint gets true.
        var noAmaizingActivityCanRecive = amazingAMd.mCanReciveChicken == false
                                          && amazingAMd.mCanReciveLevelReward == false
                                          && amazingAMd.mCanReciveGrowPlanReward == false
                                          && welFare.mChargeWelfare.FindAll(p => p.mStatus == WelfareShowStatus.WSS_HasCanReciveReward).Count == 0
                                          && welFare.mConsumeWelfare.FindAll(p => p.mStatus == WelfareShowStatus.WSS_HasCanReciveReward).Count == 0
                                          && welFare.mLoginWelfare.FindAll(p => p.mStatus == WelfareShowStatus.WSS_HasCanReciveReward).Count == 0
                                          && welFare.mQuestWelfare.FindAll(p => p.mStatus == WelfareShowStatus.WSS_HasCanReciveReward).Count == 0
                                          && GetGameModule<IChargeRewards>().mChargeRewardActivitys.FindAll(p => p.mStatus == WelfareShowStatus.WSS_HasCanReciveReward).Count == 0
                                          && GetGameModule<ICharge>().mMonthCard.mTodayHasRecived
                                          && GetGameModule<IAllPeopleWelfare>().mHasCanRevicedReward == false
                                          && GetGameModule<ITotalRechargeDays>().mAllActivityHasCanRevicedReward == false;
        
        lobbyWindow.FreshActivityRedPoint(!noAmaizingActivityCanRecive);
        // The icon list is rebuilt in the same pass, so icons and badges reflect the same module
        // state.
        RefreshActivityItemVO();
        GameView<LobbyMainWindow>().SetActivityIonItems(activityVOList);
    }
    #endregion

    #region UI生成相关

    /// <summary>
    /// Public refresh of the icon list without touching the badges.
    /// </summary>
    public void UpdateOnlineRewardBtnItem()
    {
        RefreshActivityItemVO();
        GameView<LobbyMainWindow>().SetActivityIonItems(activityVOList);
    }

    public void OnOpenOnLineReward()
    {
        OnlineAwardsContoller onlineAwardsCtrl = GetController<OnlineAwardsContoller>(GameViewTag.onlineAwards);
        onlineAwardsCtrl.SetViewActive(true);
    }

    /// <summary>
    /// Building click for shenmishangdian; the level check uses the mystic shop open level.
    /// </summary>
    public void OnOpenMysteryShopHandler()
    {
        int openLevel = GetGameModule<IShop>().GetMysticOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
        {
            ShowNewLevelLimitTips(LanguageMgr.languageData.lobby_mysticShop, openLevel, LanguageMgr.languageData.mystic_shop_no_open_desc);
            return;
        }
        // No reply handler is attached in this controller. The query state on LobbyMenuController
        // is set to normal before the request is sent.
        GetController<LobbyMenuController>(GameViewTag.lobbyMenu).queryShopInfoState = LobbyMenuController.QueryShopInfoState.normal;
        GetGameModule<IShop>().SendQueryShopBuyInfoRequest(ShopType.ST_Mystic);
    }

    /// <summary>
    /// The activity button always targets the limitActivity tab; the reply arrives in
    /// OnQueryTimeActivityCb.
    /// </summary>
    private void OnOpenActivityHandler()
    {
        mCurOpenActivityType = ActivityTabType.limitActivity;
        GetGameModule<ILimitRefresh>().SendQueryTimeActivityInfoRequest();
    }

    /// <summary>
    /// Handles every time-activity reply while the lobby is open, whether it was started by the
    /// activity button or by an activity icon.
    /// </summary>
    private void OnQueryTimeActivityCb(int error_code)
    {
        if (error_code == 0)
        {
            var amCtr =
                GetController<ActivityMainMenuController>(GameViewTag.activityMainMenu);
            amCtr.checkTabItemState = true;
            LogWrapper.LogCritical("mCurOpenActivityType" + mCurOpenActivityType);
            // The activity controller calls this after its own request. On true, the lobby closes
            // other views except lobbyMenu and gameGuide and shows the controller; on false, the
            // lobby only rebuilds its icon list and stays as it is.
            amCtr.onSelectPreSendRequestHanlder = sucReq =>
            {
                if (sucReq)
                {
                    CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
                    amCtr.SetViewActive(true);
                }
                else
                {
                    RefreshActivityItemVO();
                    GameView<LobbyMainWindow>().SetActivityIonItems(activityVOList);
                }
            };
            // Preselection comes from the values stored by the click that sent the query.
            amCtr.multShowAcivityId = mCurOpenActivityId;
            amCtr.tabSelectIndexType = mCurOpenActivityType;
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    #endregion

    /// <summary>
    /// Tears down what OnOpenView set up and saves window state into fields for the next opening.
    /// </summary>
    protected override void OnCloseView()
    {
        // Saved first, while the menu still reports its current fold state.
        menuOnLobbyIsunFold = MenuIsUnfold();
        LobbyMainWindow lobbyWindow = GameView<LobbyMainWindow>();
        EventDelegate.Remove(lobbyWindow.pveBt.onClick, OnOpenPVEHanlder);
        EventDelegate.Remove(lobbyWindow.activityBtn.onClick, OnOpenActivityHandler);
        EventDelegate.Remove(lobbyWindow.pveBt.onClick, OnOpenPVEHanlder);
        EventDelegate.Remove(lobbyWindow.activityBtn.onClick, OnOpenActivityHandler);
        EventDelegate.Remove(lobbyWindow.itemFriendBtn.onClick, OnOpenFriendHandler);
        EventDelegate.Remove(lobbyWindow.itemMailBtn.onClick, OnOpenMailHandler);
        EventDelegate.Remove(lobbyWindow.itemRegisterBtn.onClick, OnOpenRegisterRewardWindow);
        EventDelegate.Remove(lobbyWindow.awardCenterBtn.onClick, OnOpenAwardCeneter);
        EventDelegate.Remove(lobbyWindow.dailyQuestBtn.onClick, OnOpenDailyQuset);
        EventDelegate.Remove(lobbyWindow.chatBtn.onClick, OnChatBtClick);
        EventDelegate.Remove(lobbyWindow.vipHeadBtn.onClick, OnOpenVipBtnClick);
        EventDelegate.Remove(lobbyWindow.meTuBt.onClick, OnClikcMetuHandler);
        EventDelegate.Remove(lobbyWindow.cardMapBt.onClick, OpenCardMapHandler);
        // Window delegates were assigned with = in OnOpenView; -= removes them so the window stops
        // calling into this controller.
        lobbyWindow.onClickBuildingItemHandler -= OnClickBuildingItemHandler;
        lobbyWindow.onGetBuildingOpenFlagHandler -= OnGetBuildingOpenFlagHandler;
        lobbyWindow.mOnOneTextHasShowCompleteHandler -= OnOneTextHasShowCompleteHandler;
        lobbyWindow.onClickActivityIcnItemHandler -= OnClickActivityIconItemHandler;
        // Dispose receives the same user-info handler that SetData was given on open.
        lobbyWindow.Dispose(OnOpenUserInfoHandler);
        IRegisterReward rgrMd = GetGameModule<IRegisterReward>();
        rgrMd.mOnQueryGameFlagCB -= OnQuaryGameNewPointCallHandler;

        var ltrFsMd = GetGameModule<ILimitRefresh>();
        ltrFsMd.mOnQueryTimeActivityCb -= OnQueryTimeActivityCb;
        var cvMd = GetGameModule<ICardView>();
        cvMd.mOnQueryCardViewCb -= OnCallCardViewHandler;
        // The saved position is handed back to the window in the next OnOpenView.
        scrollXPos = lobbyWindow.scrollPos;
        GetGameModule<ISystemPublish>().mOnHasCanPlayPublish -= ShowScrollText;

        // Assigned through the property, whose setter also pushes the value to the window if
        // IsActive still returns true here.
        rightMenuOnIsunFold = lobbyWindow.rightMenuBarItem.mState == MenuBarItem.MenuState.unfold;
    }

    /// <summary>
    /// Sends only the request; the reply goes to OnCallCardViewHandler, which stays attached while
    /// the view is open.
    /// </summary>
    private void OpenCardMapHandler()
    {
        GetGameModule<ICardView>().SendQueryCardViewRequest();
    }

    /// <summary>
    /// CloseAllView with no exceptions closes the lobby menu and the guide view too, unlike the
    /// other feature openings.
    /// </summary>
    private void OnCallCardViewHandler(int retCode)
    {
        if (retCode == 0)
        {
            CloseAllView();
            var c = GetController<CardMapController>(GameViewTag.cardMap);
            c.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    /// <summary>
    /// Public so the activity duplicate query can be started without going through
    /// OnClickActivityPVEHandler's level check.
    /// </summary>
    public void RequestActivityPVEHandler()
    {
        IActivityDuplicate duplicateMd = GetGameModule<IActivityDuplicate>();
        duplicateMd.mOnQueryActivityDuplicateCB += OnQueryActivityDuplicateCBHandler;
        duplicateMd.SendQueryActivityDuplicateRequest();
    }

#region 活动副本
    /// <summary>
    /// On success, closes other views, opens activity PVE with a close handler that reopens the
    /// lobby, and then detaches itself.
    /// </summary>
    private void OnQueryActivityDuplicateCBHandler(int error_code)
    {
        if (0 == error_code)
        {
            CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);

            ActivityPVEController controller = GetController<ActivityPVEController>(GameViewTag.ActivityPVE);
            controller.onCloseHandler = () => { SetViewActive(true); };
            controller.SetViewActive(true);
            IActivityDuplicate duplicateMd = GetGameModule<IActivityDuplicate>();
            duplicateMd.mOnQueryActivityDuplicateCB -= OnQueryActivityDuplicateCBHandler;
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }
#endregion

    /// <summary>
    /// Opens chat with only lobbyMenu kept open; no query or level check.
    /// </summary>
    private void OnChatBtClick()
    {
        CloseAllView(GameViewTag.lobbyMenu);

        ChatController chatContrll =
            GetController<ChatController>(GameViewTag.chat);
        chatContrll.SetViewActive(true);
    }

    /// <summary>
    /// shijieboss: level check against the world boss open level, then the boss info query with a
    /// += handler.
    /// </summary>
    private void OnClickBoss()
    {
        int level = GetGameModule<IWorldBoss>().GetOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < level)
        {
            ShowNewLevelLimitTips(LanguageMgr.languageData.lobby_bossname, level, LanguageMgr.languageData.world_boss_no_open_desc);
            return;
        }

        IWorldBoss worldBoss = GetGameModule<IWorldBoss>();
        worldBoss.mOnQueryBossInfoCb += OnQueryBossInfoCbHandle;
        GetGameModule<IWorldBoss>().SendQueryBossInfoRequest();
    }

    /// <summary>
    /// Detaches first. The damage list argument is not read here; on success only lobbyMenu stays
    /// open.
    /// </summary>
    private void OnQueryBossInfoCbHandle(int ret, List<WorldBossPlayerDamageInfo> damageInfos)
    {
        IWorldBoss worldBoss = GetGameModule<IWorldBoss>();
        worldBoss.mOnQueryBossInfoCb -= OnQueryBossInfoCbHandle;
        if (0 == ret)
        {
            CloseAllView(GameViewTag.lobbyMenu);

            UIBossController controller = GetController<UIBossController>(GameViewTag.boss);
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(ret);
        }
    }

    /// <summary>
    /// Reached from the openServer icon. The handler is attached with += and detached in
    /// OnQueryInfoCb on success.
    /// </summary>
    private void OpenServerBtnClick()
    {
        IOpenServer openServer = GetGameModule<IOpenServer>();
        openServer.mOnQueryInfoCb += OnQueryInfoCb;
        GetGameModule<IOpenServer>().SendQueryInfoRequest();
    }

    /// <summary>
    /// Opens the VIP view with only lobbyMenu kept open.
    /// </summary>
    private void OnOpenVipBtnClick()
    {
        CloseAllView(GameViewTag.lobbyMenu);
        VipController vipController = GetController<VipController>(GameViewTag.vip);
        vipController.SetViewActive(true);
    }

    /// <summary>
    /// Hands off to the achievement module's connect call; nothing waits for a result here.
    /// </summary>
    private void OnClikcMetuHandler()
    {
        GetGameModule<IGooglePlayAchieve>().ConnectToGoogle();
    }

    /// <summary>
    /// Reached from the fansActivity icon; the handler is assigned with = and removed by
    /// OnQueryFansActivityInfoCB.
    /// </summary>
    private void OnFansActivityBtnClick()
    {
        IFansActivity fansActivity = GetGameModule<IFansActivity>();
        fansActivity.mOnQueryFansActivityInfoCbCb = OnQueryFansActivityInfoCB;
        fansActivity.SendQueryFansActivityInfoRequest();
    }

    private void OnQueryFansActivityInfoCB(int error_code)
    {
        IFansActivity fansActivity = GetGameModule<IFansActivity>();
        fansActivity.mOnQueryFansActivityInfoCbCb -= OnQueryFansActivityInfoCB;
        if (0 == error_code)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            FansActivityController fansActCtrl =
                GetController<FansActivityController>(GameViewTag.fansActivity);
            fansActCtrl.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    /// <summary>
    /// On success, detaches and opens the carnival view with a close handler that reopens this
    /// lobby.
    /// </summary>
    private void OnQueryInfoCb(int ret)
    {
        if (ret == 0)
        {
            IOpenServer openServer = GetGameModule<IOpenServer>();
            openServer.mOnQueryInfoCb -= OnQueryInfoCb;
            OpenServiceCarnivalController c = GetController<OpenServiceCarnivalController>(GameViewTag.openServerCarnival);
            CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
            c.onCloseHandler = () => { SetViewActive(true); };
            c.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(ret);
        }
    }

    /// <summary>
    /// Reached from the pay icon; the charge info reply handler is attached with +=.
    /// </summary>
    private void FirstChargeBtnClick()
    {
        ICharge chargeMd = GetGameModule<ICharge>();
        chargeMd.mOnGetChargeInfoCb += OnGetChargeInfoCbHandle;
        GetGameModule<ICharge>().SendGetChargeInfoRequest();
    }

    private void OnGetChargeInfoCbHandle(int error_code)
    {
        if (0 == error_code)
        {
            ICharge chargeMd = GetGameModule<ICharge>();
            chargeMd.mOnGetChargeInfoCb -= OnGetChargeInfoCbHandle;
            CloseAllView(GameViewTag.lobbyMenu);

            ChargeController controller =
                GetController<ChargeController>(GameViewTag.charge);
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    #region 活动图标相关处理
    /// <summary>
    /// Rebuilds activityVOList from module state, in a fixed order: online reward, pay, open
    /// server, fans or sign, limit refresh, limit shop, the per-entry welfare and recharge icons,
    /// then the two double-reward icons. The pay icon is added unconditionally, so the list is
    /// never empty after a refresh.
    /// </summary>
    private void RefreshActivityItemVO()
    {
        activityVOList.Clear();

        OnLineReward onLineReward = GetGameModule<IOnLineReward>().mCurOnLineReward;
        // The fifth argument is true once mCanReciveTime is earlier than now. For example,
        // mCanReciveTime 1000 with now at 1200 gives true, while 1300 gives false; the receive
        // time itself goes in as the sixth argument.
        if (onLineReward != null)
        {
            activityVOList.Add(LobbyActivityVOUtil.CreatLobbyActivityVO(GetLobbyActivityItemIconString(LobbyActivityType.onLineReward),
                 GetLobbyActivityItemNameString(LobbyActivityType.onLineReward), false, LobbyActivityType.onLineReward,
                 onLineReward.mCanReciveTime < TimeUtil.GetNowUnixTicks(), onLineReward.mCanReciveTime,-1));
        }

        activityVOList.Add(LobbyActivityVOUtil.CreatLobbyActivityVO(GetLobbyActivityItemIconString(LobbyActivityType.pay),
                GetLobbyActivityItemNameString(LobbyActivityType.pay), false, LobbyActivityType.pay, false,-1 ,-1));

        var serverMoadal = GetGameModule<IOpenServer>().mStatus;
        // Hidden only when the status is OPS_Close; the third argument is set when the status is
        // OPS_OpenCanRecive.
        if (serverMoadal != OpenServerStatus.OPS_Close)
        {
            activityVOList.Add(LobbyActivityVOUtil.CreatLobbyActivityVO(GetLobbyActivityItemIconString(LobbyActivityType.openServer),
                GetLobbyActivityItemNameString(LobbyActivityType.openServer), serverMoadal == OpenServerStatus.OPS_OpenCanRecive, LobbyActivityType.openServer, false,-1,-1));
        }

        // The fans and sign icons are exclusive: mIsFansActivityServer picks which of the two
        // conditions can pass.
        if (GetGameModule<ICreatePlayer>().mIsFansActivityServer && !GetGameModule<IFansActivity>().mHasCloesed)
        {
            activityVOList.Add(LobbyActivityVOUtil.CreatLobbyActivityVO(GetLobbyActivityItemIconString(LobbyActivityType.fansActivity),
                GetLobbyActivityItemNameString(LobbyActivityType.fansActivity), false,
                LobbyActivityType.fansActivity, false,-1,-1));
        }

        if (!GetGameModule<ICreatePlayer>().mIsFansActivityServer && GetGameModule<IRegisterReward>().mCanReciveReward)
        {
            activityVOList.Add(LobbyActivityVOUtil.CreatLobbyActivityVO(GetLobbyActivityItemIconString(LobbyActivityType.sign),
                GetLobbyActivityItemNameString(LobbyActivityType.sign), false, LobbyActivityType.sign, true,-1,-1));
        }

        var ltrFsMd = GetGameModule<ILimitRefresh>();
        if (ltrFsMd.mIsLoobbyShow)
        {
            activityVOList.Add(LobbyActivityVOUtil.CreatLobbyActivityVO(GetLobbyActivityItemIconString(LobbyActivityType.limitRefreshGeneral),
                GetLobbyActivityItemNameString(LobbyActivityType.limitRefreshGeneral), false,
                LobbyActivityType.limitRefreshGeneral, false,-1,-1));
        }

        var welfareMd = GetGameModule<IWelfare>();
        var chargeRewardsMd = GetGameModule<IChargeRewards>();
        var TrDaysMd = GetGameModule<ITotalRechargeDays>();
        var hfShpMd = GetGameModule<IHalfShop>();
        // The limit shop icon is added only when something can be bought, so its third argument is
        // always true when it appears.
        if (hfShpMd.mHasCanBuyCommodity)
        {
            activityVOList.Add(LobbyActivityVOUtil.CreatLobbyActivityVO(GetLobbyActivityItemIconString(LobbyActivityType.limitShop),
                GetLobbyActivityItemNameString(LobbyActivityType.limitShop), hfShpMd.mHasCanBuyCommodity,
                LobbyActivityType.limitShop, false,-1,-1));
        }

        // Each welfare list adds one icon per entry whose status is not WSS_NotShow, carrying the
        // entry's id so a click can preselect it; the third argument is set when that entry has a
        // reward to claim. Example: three charge entries with statuses NotShow, HasCanReciveReward
        // and another shown status give two payReward icons, the first flagged.
        int count = welfareMd.mChargeWelfare.Count;

        for (int i = 0; i < count; ++i)
        {
            WelfareCharge welfare = welfareMd.mChargeWelfare[i];
            if (welfare.mStatus != WelfareShowStatus.WSS_NotShow)
            {
                activityVOList.Add(LobbyActivityVOUtil.CreatLobbyActivityVO(GetLobbyActivityItemIconString(LobbyActivityType.payReward),
                    GetLobbyActivityItemNameString(LobbyActivityType.payReward), welfare.mStatus == WelfareShowStatus.WSS_HasCanReciveReward,
                    LobbyActivityType.payReward, false,-1,welfare.activityId));
            }
        }

        count = chargeRewardsMd.mChargeRewardActivitys.Count;

        for (int i = 0; i < count; ++i)
        {
            ChargeRewardActivity chargeRewards = chargeRewardsMd.mChargeRewardActivitys[i];
            if (chargeRewards.mStatus != WelfareShowStatus.WSS_NotShow)
            {
                activityVOList.Add(LobbyActivityVOUtil.CreatLobbyActivityVO(GetLobbyActivityItemIconString(LobbyActivityType.onePayReward),
                    GetLobbyActivityItemNameString(LobbyActivityType.onePayReward), chargeRewards.mStatus == WelfareShowStatus.WSS_HasCanReciveReward,
                    LobbyActivityType.onePayReward, false,-1, chargeRewards.mActivityId));
            }
        }

        count = welfareMd.mConsumeWelfare.Count;

        for (int i = 0; i < count; ++i)
        {
            WelfareConsume welfare = welfareMd.mConsumeWelfare[i];
            if (welfare.mStatus != WelfareShowStatus.WSS_NotShow)
            {
                activityVOList.Add(LobbyActivityVOUtil.CreatLobbyActivityVO(GetLobbyActivityItemIconString(LobbyActivityType.costReward),
                    GetLobbyActivityItemNameString(LobbyActivityType.costReward), welfare.mStatus == WelfareShowStatus.WSS_HasCanReciveReward,
                    LobbyActivityType.costReward, false,-1,welfare.activityId));
            }
        }

        count = welfareMd.mQuestWelfare.Count;

        for (int i = 0; i < count; ++i)
        {
            WelfareQuest welfare = welfareMd.mQuestWelfare[i];
            if (welfare.mStatus != WelfareShowStatus.WSS_NotShow)
            {
                activityVOList.Add(LobbyActivityVOUtil.CreatLobbyActivityVO(GetLobbyActivityItemIconString(LobbyActivityType.taskReward),
                    GetLobbyActivityItemNameString(LobbyActivityType.taskReward), welfare.mStatus == WelfareShowStatus.WSS_HasCanReciveReward,
                    LobbyActivityType.taskReward, false,-1,welfare.activityId));
            }
        }

        count = welfareMd.mLoginWelfare.Count;

        for (int i = 0; i < count; ++i)
        {
            WelfareLogin welfare = welfareMd.mLoginWelfare[i];
            if (welfare.mStatus != WelfareShowStatus.WSS_NotShow)
            {
                activityVOList.Add(LobbyActivityVOUtil.CreatLobbyActivityVO(GetLobbyActivityItemIconString(LobbyActivityType.LoadReward),
                    GetLobbyActivityItemNameString(LobbyActivityType.LoadReward), welfare.mStatus == WelfareShowStatus.WSS_HasCanReciveReward,
                    LobbyActivityType.LoadReward, false,-1,welfare.activityId));
            }
        }

        count = TrDaysMd.mTotalRechargeDaysDatas.Count;
        for (int i = 0; i < count; ++i)
        {
            TotalRechargeDaysData trData = TrDaysMd.mTotalRechargeDaysDatas[i];
            if (trData.mStatus != WelfareShowStatus.WSS_NotShow)
            {
                activityVOList.Add(LobbyActivityVOUtil.CreatLobbyActivityVO(GetLobbyActivityItemIconString(LobbyActivityType.totalRechargeDays),
                    GetLobbyActivityItemNameString(LobbyActivityType.totalRechargeDays), trData.mStatus == WelfareShowStatus.WSS_HasCanReciveReward,
                    LobbyActivityType.totalRechargeDays, false,-1,trData.mId));
            }
        }

        // The two double-reward icons depend only on each module's mLobbyShow flag.
        var arenaMD = GetGameModule<IArena>();
        if (arenaMD.mLobbyShow == true)//显示图标
        {
            activityVOList.Add(LobbyActivityVOUtil.CreatLobbyActivityVO(GetLobbyActivityItemIconString(LobbyActivityType.arenaDouble),
                GetLobbyActivityItemNameString(LobbyActivityType.arenaDouble), false,
                LobbyActivityType.arenaDouble, false,-1,-1));
        }

        var magicWMD = GetGameModule<IMagicWeaponDuplicate>();
        if (magicWMD.mLobbyShow == true)//显示图标
        {
            activityVOList.Add(LobbyActivityVOUtil.CreatLobbyActivityVO(GetLobbyActivityItemIconString(LobbyActivityType.magicWeaponDouble),
                GetLobbyActivityItemNameString(LobbyActivityType.magicWeaponDouble), false,
                LobbyActivityType.magicWeaponDouble, false,-1,-1));
        }
    }

    /// <summary>
    /// Routes activity icon clicks. Single-window types call their own handler, the double-reward
    /// types reuse the feature handlers including their level checks, and the remaining types go
    /// through the activity main menu.
    /// </summary>
    private void OnClickActivityIconItemHandler(LobbyActivityVO vo)
    {
        switch (vo.aType)
        {
            case LobbyActivityType.onLineReward:
                OnOpenOnLineReward();
                break;
            case LobbyActivityType.pay:
                FirstChargeBtnClick();
                break;
            case LobbyActivityType.openServer:
                OpenServerBtnClick();
                break;
            case LobbyActivityType.fansActivity:
                OnFansActivityBtnClick();
                break;
            case LobbyActivityType.sign:
                OnOpenRegisterRewardWindow();
                break;
            case LobbyActivityType.limitRefreshGeneral:
            case LobbyActivityType.limitShop:
            case LobbyActivityType.payReward:
            case LobbyActivityType.onePayReward:
            case LobbyActivityType.costReward:
            case LobbyActivityType.taskReward:
            case LobbyActivityType.LoadReward:
            case LobbyActivityType.totalRechargeDays:
                // These types share the activity main menu: the converted tab and the icon's
                // activity id are stored, then the time-activity query is sent, and
                // OnQueryTimeActivityCb opens the menu on that tab.
                mCurOpenActivityType = ConvertLobbyActivityType(vo.aType);
                mCurOpenActivityId = vo.activityId;
                GetGameModule<ILimitRefresh>().SendQueryTimeActivityInfoRequest();
                break;
            case LobbyActivityType.arenaDouble:
                OnClickArenaHandler();
                break;
            case LobbyActivityType.magicWeaponDouble:
                OnClickWeaponCarbonHandler();
                break;
            default:
                break;
        }
    }

    //转换大厅活动类型转换到活动类型
    private ActivityTabType ConvertLobbyActivityType(LobbyActivityType t)
    {
        // Every type that reaches this method from OnClickActivityIconItemHandler has a case
        // below; the default limitActivity is also the tab the activity button opens.
        switch (t)
        {
            case LobbyActivityType.limitRefreshGeneral:
                return ActivityTabType.limitRefreshGeneral;
            case LobbyActivityType.onePayReward:
                return ActivityTabType.payOnceRewards;
            case LobbyActivityType.payReward:
                return ActivityTabType.payRewards;
            case LobbyActivityType.costReward:
                return ActivityTabType.costRewards;
            case LobbyActivityType.LoadReward:
                return ActivityTabType.loadRewards;
            case LobbyActivityType.taskReward:
                return ActivityTabType.taskRewards;
            case LobbyActivityType.limitShop:
                return ActivityTabType.limitShop;
            case LobbyActivityType.totalRechargeDays:
                return ActivityTabType.totalRechargeDays;
            default:
                return ActivityTabType.limitActivity;
        }
    }

    private string GetLobbyActivityItemNameString(LobbyActivityType aType)
    {
        // Localised label for each type, read from LanguageMgr; types without a case get an empty
        // string.
        switch (aType)
        {
            case LobbyActivityType.onLineReward:
                return LanguageMgr.languageData.lobby_main_firstdayreward;
            case LobbyActivityType.pay:
                return LanguageMgr.languageData.lobby_main_charge;
            case LobbyActivityType.openServer:
                return LanguageMgr.languageData.lobby_main_openser;
            case LobbyActivityType.fansActivity:
                return LanguageMgr.languageData.lobby_main_fansactivity;
            case LobbyActivityType.sign:
                return LanguageMgr.languageData.lobby_main_sign;
            case LobbyActivityType.limitRefreshGeneral:
                return LanguageMgr.languageData.activityType_xianshishenjiang;
            case LobbyActivityType.limitShop:
                return LanguageMgr.languageData.activityType_xianshishangdian;
            case LobbyActivityType.payReward:
                return LanguageMgr.languageData.activityType_chongzhihuodong;
            case LobbyActivityType.onePayReward:
                return LanguageMgr.languageData.lobby_main_onePayReward;
            case LobbyActivityType.costReward:
                return LanguageMgr.languageData.activityType_xiaofeihuodong;
            case LobbyActivityType.taskReward:
                return LanguageMgr.languageData.activityType_renwufuli;
            case LobbyActivityType.LoadReward:
                return LanguageMgr.languageData.activityType_dengluhuodong;
            case LobbyActivityType.arenaDouble:
                return LanguageMgr.languageData.lobby_main_arenaDouble;
            case LobbyActivityType.magicWeaponDouble:
                return LanguageMgr.languageData.lobby_main_magicWeaponDouble;
            case LobbyActivityType.totalRechargeDays:
                return LanguageMgr.languageData.activityTRD_totalRD;
            default:
                return String.Empty;
        }
    }

    private string GetLobbyActivityItemIconString(LobbyActivityType aType)
    {
        // Fixed icon keys, passed to CreatLobbyActivityVO as the first argument; types without a
        // case get an empty string.
        switch (aType)
        {
            case LobbyActivityType.onLineReward:
                return "zaixianlingjiang";
            case LobbyActivityType.pay:
                return "chongzhi";
            case LobbyActivityType.openServer:
                return "kaifukuanghuan";
            case LobbyActivityType.fansActivity:
                return "fensihuodong";
            case LobbyActivityType.sign:
                return "sign";
            case LobbyActivityType.limitShop:
                return "xianshishangdian";
            case LobbyActivityType.limitRefreshGeneral:
                return "xianshishenjiang";
            case LobbyActivityType.payReward:
                return "chongzhijiangli";
            case LobbyActivityType.onePayReward:
                return "danbichongzhi";
            case LobbyActivityType.costReward:
                return "xiaofeijiangli";
            case LobbyActivityType.taskReward:
                return "task";
            case LobbyActivityType.LoadReward:
                return "denglujiangli";
            case LobbyActivityType.arenaDouble:
                return "jingjifanbei";
            case LobbyActivityType.magicWeaponDouble:
                return "fabaofanbei";
            case LobbyActivityType.totalRechargeDays:
                return "leijichuzhi";
            default:
                return String.Empty;
        }
    }
    #endregion

}
