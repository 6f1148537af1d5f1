/*
 * Controls the settings window: music and sound toggles, picture quality, language, announcements
 * and exchange codes. Opening the view binds the close button and the notice callback, then fills
 * the window from GameLocalSetting. Each toggle writes GameLocalSetting, applies the change,
 * refreshes the window and saves. Closing the view releases the window handlers and the notice
 * subscription.
 */
using ArtSharedDll;
using UnityEngine;

public class GameSettingController : GameUIController
{
    /// <summary>
    /// The mask is shown first. The notice callback is assigned with =, so it replaces any earlier
    /// subscriber.
    /// </summary>
    protected override void OnOpenView()
    {
        base.OnOpenView();

        CoverMask(true);
        GameSettingWindow gameSetting = GameView<GameSettingWindow>();
        EventDelegate.Set(gameSetting.closeBtn.onClick, CloseThis);

        IGameSetting settingModule = GetGameModule<IGameSetting>();
        settingModule.mOnGetGameNoticeCb = OnGetGameNoticeHandler;

        RefreshData();
    }

    /// <summary>
    /// Passes the same handlers that RefreshData gave the window, so it can release them.
    /// </summary>
    protected override void OnCloseView()
    {
        GameSettingWindow gameSetting = GameView<GameSettingWindow>();
        EventDelegate.Set(gameSetting.closeBtn.onClick, CloseThis);
		gameSetting.Dispose(OnItemButtonClickHandler, OnPQBtnClickHandler, OnSetLanguage);

        IGameSetting settingModule = GetGameModule<IGameSetting>();
	    // Removes only this controller's handler, undoing the assignment made on open.
	    settingModule.mOnGetGameNoticeCb -= OnGetGameNoticeHandler;

        CoverMask(false);
        base.OnCloseView();
    }

    /// <summary>
    /// 刷新界面数据
    /// </summary>
    private void RefreshData()
    {
        // Reads the saved settings each time. Every handler calls this after a change, so the
        // window always mirrors GameLocalSetting.
        GameSettingWindow gameSetting = GameView<GameSettingWindow>();
        bool bgMusicOn = GameLocalSetting.backgroundMusic;
        bool gameMusicOn = GameLocalSetting.gameMusicEffect;
        ResolutionSetting.ResolutionMode resMode = GameLocalSetting.resolutionMode;

        // The enum cast maps by numeric value, so LanguageType and the locale type must share
        // values. OnSetLanguage casts back the same way.
        LanguageType lanType = (LanguageType)GameLocalSetting.localeType;

        gameSetting.SetData(OnItemButtonClickHandler, bgMusicOn, gameMusicOn, 
            resMode, OnPQBtnClickHandler,GetGameModule<IUser>().mOpenTranferGift, lanType, OnSetLanguage);
    }

    private void CloseThis()
    {
        SetViewActive(false);
    }

    /// <summary>
    /// 功能按钮处响应
    /// </summary>
    /// <param name="itemType"></param>
    private void OnItemButtonClickHandler(SettingItemType itemType)
    {
        switch (itemType)
        {
            case SettingItemType.BgMusic:
            {
                GameLocalSetting.backgroundMusic = !GameLocalSetting.backgroundMusic;

                // Applies the toggled value to the sound manager right away.
                SoundManager.Inst.SoundOnBGM = GameLocalSetting.backgroundMusic;
				// 如果背景音乐是被关闭状态，则需要重播背景音乐
                if(GameLocalSetting.backgroundMusic)
                    GameApp.Inst.StartCoroutine(GameApp.Inst.PlayUIBGM(BGM.UI_Lobby_Day));

                RefreshData();
                // Saved after the refresh, so the stored and shown values match.
                GameLocalSetting.SaveSetting();
                break;
            }
            case SettingItemType.GameMusicEffect:
            {
                GameLocalSetting.gameMusicEffect = !GameLocalSetting.gameMusicEffect;

                SoundManager.Inst.SoundOnSE = GameLocalSetting.gameMusicEffect;

                RefreshData();
                GameLocalSetting.SaveSetting();
                break;
            }
            case SettingItemType.Announcement:
	        {
	            // The result arrives asynchronously in OnGetGameNoticeHandler.
	            GetGameModule<IGameSetting>().SendGetGameNoticeRequest();
                break;
            }
            case SettingItemType.ExchangeCode:
	        {
                var loginWindow = GetController<LoginActivateAccountController>(GameViewTag.activateAccount);
                // The window type is set before showing, so the activate-account controller opens
                // in exchange-code mode.
                loginWindow.mWindowType = InputWindowType.ExchangeCode;
                loginWindow.SetViewActive(true);
                break;
            }
        }
    }

    /// <summary>
    /// 画面质量相关
    /// </summary>
    /// <param name="mode"></param>
    private void OnPQBtnClickHandler(ResolutionSetting.ResolutionMode mode)
    {
        // The chained assignment updates the live mode and the saved setting together.
        ResolutionSetting.mode = GameLocalSetting.resolutionMode = mode;
        RefreshData();
        GameLocalSetting.SaveSetting();
    }
    
    private void OnSetLanguage(LanguageType lanType)
    {
		// Saves the new locale before returning to login.
		GameApp.Inst.LocaleType = GameLocalSetting.localeType = (ELocaleType)lanType; 
        GameLocalSetting.SaveSetting();
        GameApp.Inst.ReturnToLogin();
        PluginMgr.Call("SetLang", (int)GameLocalSetting.localeType);
    }

    /// <summary>
    /// On success it shows the first notice, if there is one, and marks that a notice was shown. An
    /// empty list shows a tip instead. Any other code goes to ProcessErrorCode.
    /// </summary>
    private void OnGetGameNoticeHandler(int ret)
    {
        if (ret == (int)ErrorCode.OperateSucess)
        {
            ICreatePlayer iCreatePlayer = GetGameModule<ICreatePlayer>();
            if (iCreatePlayer.mGameNotice.Count > 0)
            {
                GameApp.Inst.isHaveShowNotice = true;
                AnnouncementController controller = GetController<AnnouncementController>(GameViewTag.gameAnnouncement);
                controller.ShowNotice = iCreatePlayer.mGameNotice[0];
                controller.DownloadAssetAndOpenView();
            }
            else
            {
                ShowMessageTip(LanguageMgr.languageData.gameSetting_NoAnnouncement);
            }
        }
        else
        {
            ProcessErrorCode(ret);
        }
    }

   
}
