/*
 * Drives the detail screen that lists each run of a multi-run PVE fight on its own. It receives
 * the NPC and per-run rewards from PVEMultResultController. On open it gives the window callbacks
 * for the exp needed per level and for building icon lists, and wires close (to the PVE station)
 * and back (to the summary). OnCloseView removes that wiring and disposes the row items.
 */
using System.Collections.Generic;

public class PVEMultResultInfoController : GameUIController
{
	private PveNpc mPveNpc;

	private List<MultiOnceGetInfo> mRewards;

	/// <summary>
	/// Must be called before the view is activated, because OnOpenView reads both fields.
	/// </summary>
	public void SetMultResultData(PveNpc pveNpc, List<MultiOnceGetInfo> rewards)
	{
		this.mPveNpc = pveNpc;
		this.mRewards = rewards;
	}

	protected override void OnOpenView()
	{
		IUser gameModule = base.GetGameModule<IUser>();
		PVEMultResultInfoWindow multResultInfoWindow = base.GameView<PVEMultResultInfoWindow>();
		multResultInfoWindow.onGetLevelUpNeedExpHandler = new ExpGrowAniProgressBar.OnGetCurrentLevelUpExpHandler(this.OnGetLevelUpNeedExpHandler);
		multResultInfoWindow.onGetRewardsVoListHandler = new PVEMultResultInfoWindow.OnGetRewardsVoListHandler(this.OnGetRewardsVoListHandler);
		// The same small-item click handler from CardLogicController is also passed to Dispose in
		// OnCloseView.
		multResultInfoWindow.SetData(this.mPveNpc.mName, this.mRewards, new GameSmallHeadItem.OnGameSmallHeadItemClick(this.GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem));
		EventDelegate.Set(multResultInfoWindow.closeBt.onClick, new EventDelegate.Callback(this.OnClickCloseHandler));
		EventDelegate.Set(multResultInfoWindow.backBt.onClick, new EventDelegate.Callback(this.OnBackToResultHandler));
		multResultInfoWindow.onLockUIHandler = new PVEMultResultInfoWindow.OnLockUIHanlder(this.OnLockUIHandler);
	}

	private void OnLockUIHandler(bool lockUI)
	{
		if (lockUI)
		{
			this.LockUI();
		}
		else
		{
			this.UnLockUI();
		}
	}

	/// <summary>
	/// The window calls this once per run to turn that run's raw rewards into icon data.
	/// </summary>
	private List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<ResourceRewardInfo> infoList)
	{
		return this.GetController<CardLogicController>(GameViewTag.cardLogic).GetRewardsListVO(infoList, new ResourceType[]
		{
			ResourceType.RT_GENERAL_SOUL,
			ResourceType.RT_Silver
		});
	}

	/// <summary>
	/// Gives the level-up exp needed at a given level, which each row's progress bar uses.
	/// </summary>
	private int OnGetLevelUpNeedExpHandler(int lev)
	{
		return base.GetGameModule<IUser>().GetUserSpecialLevelUpgradeNeedExp(lev);
	}

	private void OnClickCloseHandler()
	{
		// Goes to the same destination as the summary screen's back button.
		this.SetViewActive(false);
		PVEStationController controller = base.GetController<PVEStationController>(GameViewTag.pveStation);
		controller.selectNpc = this.mPveNpc;
		controller.selectLastNpc = false;
		controller.willShowPashView = false;
		controller.SetViewActive(true);
	}

	private void OnBackToResultHandler()
	{
		this.OnAnimationComplete();
	}

	private void OnAnimationComplete()
	{
		// Sets aniSwipe on the summary controller before activating it again.
		this.SetViewActive(false);
		PVEMultResultController controller = base.GetController<PVEMultResultController>(GameViewTag.pveMultResult);
		controller.aniSwipe = true;
		controller.SetViewActive(true);
	}

	protected override void OnCloseView()
	{
		PVEMultResultInfoWindow multResultInfoWindow = base.GameView<PVEMultResultInfoWindow>();
		EventDelegate.Remove(multResultInfoWindow.closeBt.onClick, new EventDelegate.Callback(this.OnClickCloseHandler));
		EventDelegate.Remove(multResultInfoWindow.backBt.onClick, new EventDelegate.Callback(this.OnBackToResultHandler));
		// Passes a click delegate equal to the one given to SetData in OnOpenView.
		multResultInfoWindow.Dispose(new GameSmallHeadItem.OnGameSmallHeadItemClick(this.GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem));
		multResultInfoWindow.onGetLevelUpNeedExpHandler -= new ExpGrowAniProgressBar.OnGetCurrentLevelUpExpHandler(this.OnGetLevelUpNeedExpHandler);
		multResultInfoWindow.onGetRewardsVoListHandler -= new PVEMultResultInfoWindow.OnGetRewardsVoListHandler(this.OnGetRewardsVoListHandler);
		multResultInfoWindow.onLockUIHandler -= new PVEMultResultInfoWindow.OnLockUIHanlder(this.OnLockUIHandler);
	}

	public override void IndirectCloseView()
	{
		// An indirect close behaves like the close button.
		this.OnClickCloseHandler();
	}
}
