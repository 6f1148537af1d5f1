/*
 * Fills the limited-activity window with three entries (world boss, arena and magic weapon) and
 * turns a click on each into the matching screen. OnOpenView reads each module's time range,
 * passes it to the window and hooks the three click listeners, which OnCloseView unhooks. A click
 * first compares the user's level with the module's open level. Below that level a tip box is
 * shown; otherwise the controller subscribes to the module's query callback and sends the query.
 * Each callback unsubscribes itself and, on a zero result, closes every view except the lobby menu
 * and the guide and opens the target screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class LimitActivityController : GameUIController
{
    /// <summary>
    /// Set in OnOpenView and cleared in OnCloseView, so it is only valid while the view is open.
    /// </summary>
    LimitActivityWindow ui;

    public LimitActivityController()
	{
	}

    protected override void OnOpenView()
    {
        ui = GameView<LimitActivityWindow>();

        IWorldBoss bossModule = GetGameModule<IWorldBoss>();

        int openTime;
        int endTime;
        // The boss module fills both values through out parameters, and SetBossData treats them as
        // seconds within the server day.
        bossModule.GetOpenTime(out openTime, out endTime);

        // Every += here has a matching -= in OnCloseView; without it, reopening the view would add
        // a second subscription and one click would run the handler twice.
        ui.boss_itemClickListener.onClick += OnClickItemBoss;
        ui.arean_itemClickListener.onClick += OnClickItemArena;
        ui.magicWeapon_itemClickListener.onClick += OnClickItemMagicWeapon;

        ui.SetBossData(openTime, endTime);

        IArena arenaModule = GetGameModule<IArena>();
        // Arena and magic weapon pass their begin and end times, which the window compares with
        // TimeUtil.GetNowUnixTicks rather than with a time of day.
        ui.SetArenaData(arenaModule.mDoubleBeginTime, arenaModule.mDoubleEndTime);

        IMagicWeaponDuplicate magicWeaponDupicateModule = GetGameModule<IMagicWeaponDuplicate>();
        ui.SetMagicWeaponData(magicWeaponDupicateModule.mDoubleBeginTime, magicWeaponDupicateModule.mDoubleEndTime);
    }

    protected override void OnCloseView()
    {
        ui.boss_itemClickListener.onClick -= OnClickItemBoss;
        ui.arean_itemClickListener.onClick -= OnClickItemArena;
        ui.magicWeapon_itemClickListener.onClick -= OnClickItemMagicWeapon;
        ui = null;
    }

    void OnClickItemBoss(GameObject go)
    {
        int limitLevel = GetGameModule<IWorldBoss>().GetOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < limitLevel)
        {
            // The boss uses the two-part tip with an extra description line, while arena and magic
            // weapon use the shorter ShowLevelLimitTips.
            ShowNewLevelLimitTips(LanguageMgr.languageData.boss_name, limitLevel, LanguageMgr.languageData.world_boss_no_open_desc);
        }
        else
        {
            // The handler is subscribed before the request is sent, so it is already attached when
            // the reply arrives.
            GetGameModule<IWorldBoss>().mOnQueryBossInfoCb += OnQueryBossInfoCbHandle;
            GetGameModule<IWorldBoss>().SendQueryBossInfoRequest();
        }
    }

    void OnClickItemArena(GameObject go)
    {
        int arenaOpenLevel = GetGameModule<IArena>().GetArenaOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < arenaOpenLevel)
        {
            ShowLevelLimitTips(LanguageMgr.languageData.lobby_arana, arenaOpenLevel);
        }
        else
        {
            GetGameModule<IArena>().mOnQueryArenaMatchInfoCb += OnQueryArenaInfoHandler;
            GetGameModule<IArena>().SendQueryArenaMatchInfoRequest();
        }
    }

    void OnClickItemMagicWeapon(GameObject go)
    {
        int arenaOpenLevel = GetGameModule<IMagicWeaponDuplicate>().GetOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < arenaOpenLevel)
        {
            ShowLevelLimitTips(LanguageMgr.languageData.lobby_magicWeapon, arenaOpenLevel);
        }
        else
        {
            // Assigned with = rather than +=, so this replaces whatever handler the callback held.
            GetGameModule<IMagicWeaponDuplicate>().mOnQueryMagicWeaponDuipicateInfoCb = OnQueryMagicWeaponDuipicateInfoHandler;
            GetGameModule<IMagicWeaponDuplicate>().SendQueryMagicWeaponDuipicateInfoRequest();
        }
    }


    #region =============== protocol =========================
    /// <summary>
    /// Removes itself first, so each click that reaches the send adds one subscription and this
    /// handler does not fire again on a later query.
    /// </summary>
    void OnQueryBossInfoCbHandle(int ret, List<WorldBossPlayerDamageInfo> damageInfos)
    {
        GetGameModule<IWorldBoss>().mOnQueryBossInfoCb -= OnQueryBossInfoCbHandle;
        if (ret == 0)
        {
            // The array lists the views that stay open.
            CloseAllView(new GameViewTag[] { GameViewTag.lobbyMenu, GameViewTag.gameGuide });
            //打开世界boss界面
            UIBossController bossController = GetController<UIBossController>(GameViewTag.boss);
            bossController.SetViewActive(true);
        }
        else
        {
            // Any nonzero result goes to the shared error handler and no screen is opened.
            ProcessErrorCode(ret);
        }
    }

    void OnQueryArenaInfoHandler(int retCode, List<ArenaUserPreShowInfo> opps)
    {
        GetGameModule<IArena>().mOnQueryArenaMatchInfoCb -= OnQueryArenaInfoHandler;
        if (retCode == 0)
        {
            CloseAllView(new GameViewTag[] { GameViewTag.lobbyMenu, GameViewTag.gameGuide });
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
        GetGameModule<IMagicWeaponDuplicate>().mOnQueryMagicWeaponDuipicateInfoCb -= OnQueryMagicWeaponDuipicateInfoHandler;
        if (retCode == 0)
        {
            CloseAllView(new GameViewTag[] { GameViewTag.lobbyMenu, GameViewTag.gameGuide });
            WeaponCarbonController controller = GetController<WeaponCarbonController>(GameViewTag.weaponCarbon);
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }
    #endregion =============== protocol =========================

    void ShowLevelLimitTips(string moduleName, int openLevel)
    {
        // Placeholders are filled out of order: module name {0}, then the open-level text {2},
        // then the level {1} and the level word {3} in a larger font.
        MessageBox(LanguageMgr.languageData.lmtAct_level_unenough, string.Format("<font name='UI/Font/FZDHTJW' size='22' color='#ea8d1a'>{0}</font> {2}<font size='24'>{1}{3}</font>", moduleName, openLevel, LanguageMgr.languageData.lmtAct_open_level_desc, LanguageMgr.languageData.lmtAct_level),
            CloseMessageBox, false, null, LanguageMgr.languageData.pveRewardBox_known, string.Empty, null, true, UIRichText.Direction.Center, false, string.Empty);
    }

    void ShowNewLevelLimitTips(string buildName, int openLevel, string info)
    {
        // The first text combines the player word {2}, the level as Lv.{0}, then the open word {3}
        // and the build name {1}; the info string becomes the second text.
        string content = string.Format("<font name='UI/Font/FZDHTJW' size='25' color='#fffdbe'>{2}</font><font name='Arial' size='20'>Lv.{0}</font> <font name='UI/Font/FZDHTJW' size='25'>{3}{1}</font>", openLevel, buildName, LanguageMgr.languageData.lmtAct_player, LanguageMgr.languageData.lmtAct_open);
        MessageBox(content, string.Format("<font name='UI/Font/FZY3JW' color='#c3a591' size='25'>{0}</font>", info),
            CloseMessageBox, false, null, LanguageMgr.languageData.pveRewardBox_known, string.Empty, null, true, UIRichText.Direction.Center, false, string.Empty);
    }
}
