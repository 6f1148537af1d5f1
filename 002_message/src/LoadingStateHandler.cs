/*
 * Loading state: stores the MatchStateParam passed in, shows the loading panel and starts the
 * match scene manager's asset loading coroutine with that parameter.
 */
using ArtSharedDll;
using UnityEngine;

public class LoadingStateHandler : GameStateHandlerBase
{
	private MatchStateParam mParam;

	public override void Init()
	{
		RegistControllerHandler(new LoadingPanelController(), GameViewTag.loading);
	}
	
	public override void SetParam(object param)
	{
		// A parameter of any other type leaves mParam null.
		this.mParam = param as MatchStateParam;
	}

	public override object GetParam()
	{
		return mParam;
	}

	public override void EnterState()
	{
		MatchSceneManager msm = GameApp.Inst.CurrSceneMgr as MatchSceneManager;

		LogWrapper.LogInfo("match type : "+mParam.mType);
		
		LoadingPanelController c = GetRegistController(GameViewTag.loading) as LoadingPanelController;
		c.SetViewActive(true);

		msm.StartCoroutine(msm.LoadAsset(mParam));
	}

	public override void LeaveState()
	{
		controllerRegister.CloseAllView();

		ResourceManager.UnloadUnusedAssets();
	}
}
