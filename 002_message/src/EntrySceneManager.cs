/*
 * Loads startup data in one coroutine: it plays the launch sound, checks for asset updates, loads
 * locale config with progress shown in the download view, waits until at least 2 seconds have
 * passed since the start, then hands the config to GameApp.InitLogic.
 */
using UnityEngine;
using System.Collections;

using ArtSharedDll;

public class EntrySceneManager : SceneManagerBase
{
	public void LoadGameData()
	{
		StartCoroutine(LoadConfigAsync());
	}

	/// <summary>
	/// 启动音要在这里再放一次，因为在iOS和android上太早放会没声音
	/// </summary>
	/// <returns></returns>
	IEnumerator PlayLaunchSoundFx()
	{
		// An int is not a wait instruction, so this only yields before the sound plays.
		yield return 3;
		SoundManager.PlayUISound(UISound.Click_EnterGame);
	}

	IEnumerator LoadConfigAsync()
	{
		// Expects the download controller to be registered in the current state, as
		// EntryStateHandler.Init does.
		DownloadWindowController dc = GameApp.Inst.StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.download) as DownloadWindowController;

		StartCoroutine(PlayLaunchSoundFx());
		// The timer starts before the update check, so the wait below counts from here; if loading
		// took more than 2 seconds it does not wait.
		float launchSoundTimer = Time.time;

		yield return StartCoroutine(AssetVersion.CheckAssetUpdate(this, dc));
        LogWrapper.LogCritical("game version : " + GameApp.Inst.gameVersion.GetFullVersion());

        GameConfigData config = new GameConfigData();

        dc.UpdateLoadingInfo("Loading config files", 0.0f);

        // Chooses "Locale/empty" or "Locale/" followed by the locale enum's name.
        string localePath = (GameApp.Inst.useNullLanguage) ? "Locale/empty" : string.Format("Locale/{0}", GameApp.Inst.LocaleType.ToString());
		yield return StartCoroutine(config.LoadAsync(this, localePath, dc.LoadConfigProgressCallback));


		//为了让启动声音放完所等待的时间
		while (Time.time < launchSoundTimer + 2)
		{
			yield return null;
		}

		GameApp.Inst.InitLogic(config);
	}
}
