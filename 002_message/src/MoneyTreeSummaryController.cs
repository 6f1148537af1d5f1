/*
 * Summary shown after a money spinner run. Opening the view shows Achieve_money with zero damage.
 * Once RegistCallback has subscribed it, the activity module's finish callback opens the view
 * itself with the actual damage and money, or shows the error. The back button hides the view and
 * fires onCloseHandler once. RegistCallback and UnRegistCallback belong in pairs, since each +=
 * adds another subscription.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoneyTreeSummaryController : GameUIController
{
	public int Achieve_money{get;set;}

	public ControllerVoidDelegate onCloseHandler;

	protected override void OnOpenView()
	{
		CoverMask(true);

		MoneyTreeSummaryWindow window = this.GameView<MoneyTreeSummaryWindow>();
		EventDelegate.Set(window.backBtn.onClick, OnClickBackBtn);
		window.SetData(0, this.Achieve_money);
		base.OnOpenView();
	}

	protected override void OnCloseView()
	{
		MoneyTreeSummaryWindow window = this.GameView<MoneyTreeSummaryWindow>();
		EventDelegate.Remove(window.backBtn.onClick, OnClickBackBtn);

		CoverMask(false);

		base.OnCloseView();
	}

	/// <summary>
	/// The handler is cleared after its call so it fires only once per assignment.
	/// </summary>
	private void CloseThis()
	{
		SetViewActive(false);
		
		if (onCloseHandler != null)
		{
			onCloseHandler();
			onCloseHandler = null;
		}	
	}

	private void OnClickBackBtn()
	{		
		CloseThis();
	}

	private void OnQueryActivityDuplicateCBHandler(int error_code)
	{
		if(error_code == (int)ErrorCode.OperateSucess)
		{
			LobbyStateParam param = new LobbyStateParam();
			param.ViewTag = GameViewTag.ActivityPVE;
			GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
		}else
		{	
			this.ProcessErrorCode(error_code, GameUIController.ShowMessageType.messageTip);
		}
	}

	public void RegistCallback()
	{
		IActivityDuplicate user = this.GetGameModule<IActivityDuplicate>();
		user.mOnFinishActivityDuplicateCB += OnFinishActivityDuplicateCB;
	}
	
	public void UnRegistCallback()
	{
		IActivityDuplicate user = this.GetGameModule<IActivityDuplicate>();
		
		user.mOnFinishActivityDuplicateCB -= OnFinishActivityDuplicateCB;
	}

	/// <summary>
	/// SetData runs after SetViewActive, so these values are the last written to the window.
	/// </summary>
	public void OnFinishActivityDuplicateCB(int error_code, bool win, ActivityDupliacteType t, int damage,int damage_money, List<ResourceRewardInfo> rewards, LevelUpShowInfo levelInfo)
	{
		if(error_code == (int)ErrorCode.OperateSucess)
		{
			SetViewActive(true);
			MoneyTreeSummaryWindow window = this.GameView<MoneyTreeSummaryWindow>();
			window.SetData(damage, damage_money);
		}else
		{
			this.ProcessErrorCode(error_code, GameUIController.ShowMessageType.messageTip);
		}
	}
}
