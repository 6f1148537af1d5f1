/*
 * Runs the entry state: registers the download and language views, then asks for a language when
 * none is saved, or starts loading straight away. Loading shows the download view and calls
 * EntrySceneManager.LoadGameData. On leaving, it closes views, clears skill effects and unloads
 * unused assets.
 */
using UnityEngine;
using ArtSharedDll;

public class EntryStateHandler : GameStateHandlerBase
{
	public override void Init()
	{
		RegistControllerHandler(new DownloadWindowController(), GameViewTag.download);
		RegistControllerHandler(new SelectLanguageController(), GameViewTag.selectLanguage);
	}

	public override void EnterState()
	{
		GameApp.Inst.InitGlobalUIController();

		// A stored locale of -1 means no language has been chosen.
		GameApp.Inst.isNeedChooseLang = (int)GameLocalSetting.localeType == -1;
		if (GameApp.Inst.isNeedChooseLang)
		{
			SelectLanguageController dc = GameApp.Inst.StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.selectLanguage) as SelectLanguageController;
			dc.SetViewActive(true);
			dc.onSelectLangCallHander = delegate(ELocaleType localeType)
			{
				GameLocalSetting.localeType = localeType;
				GameApp.Inst.SetGameLanguage();
				// Loading starts only after the language is stored and applied, so the locale path
				// reflects the choice.
				BeginDownload();
			};
		}
		else
		{
			BeginDownload();
		}
	}

	private void BeginDownload()
	{
		// The download view is shown before loading, because the loading coroutine reports
		// progress through it.
		GameApp.Inst.StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.download).SetViewActive(true);

		EntrySceneManager esm = GameApp.Inst.CurrSceneMgr as EntrySceneManager;
		esm.LoadGameData();
	}

	public override void LeaveState()
	{
		controllerRegister.CloseAllView();
		GameApp.Inst.globalControllerRegister.CloseAllView(GameViewTag.gameBusy);

		GameApp.Inst.DefaultSkillFxMgr.Clear(null);
		ResourceManager.UnloadUnusedAssets();
	}

	public override void SetParam(object param)
	{
	}
}
