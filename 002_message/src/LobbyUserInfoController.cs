/*
 * Drives the lobby player-info window, fills it from the user, faction and generals modules, and
 * keeps it current while it is open. OnOpenView wires the window's buttons, hands it callbacks and
 * subscribes to the user module's change events. OnCloseView undoes each of those wirings.
 * Resource changes trigger a light redraw of counts through FreshData. A finished stamina or
 * energy countdown triggers a full SetData that reloads timers, power and faction.
 */
using System.Collections.Generic;

public class LobbyUserInfoController : GameUIController
{
	#region implemenation
	public LobbyUserInfoController()
		: base()
	{
	}

	protected override void OnOpenView()
	{
		CoverMask(true);
		// The callbacks must be assigned to the window before SetData, because SetData copies them
		// into the exp bar and the two recover items at that moment.
		LobbyUserInfoWindow m_lobbyUserInfoWindow = GameView<LobbyUserInfoWindow>();
		IFaction faction = GetGameModule<IFaction>();

		EventDelegate.Set(m_lobbyUserInfoWindow.closeBt.onClick, OnCloseHandler);
		EventDelegate.Set(m_lobbyUserInfoWindow.settingBt.onClick, OnSettingHandler);
		EventDelegate.Set(m_lobbyUserInfoWindow.vipButton.onClick, OnClickVipButton);
		EventDelegate.Set(m_lobbyUserInfoWindow.reChangeBt.onClick, OnChangeNameButton);

		IUser user = GetGameModule<IUser>();
		int staminaTime, enduranceUpdateTimeStamp;
		// The left time goes to the per-point countdown and the timestamp to the total countdown
		// in the window's stamina item.
		user.GetEnduranceLeftTime(out staminaTime, out enduranceUpdateTimeStamp);

		int energyTime, energyUpdateTimeStamp;
		user.GetEnergyLeftTime(out energyTime, out energyUpdateTimeStamp);

		m_lobbyUserInfoWindow.onGetCurLevUpHandler = OnGetCurLevUpHandler;
		m_lobbyUserInfoWindow.onEnergryItemCountFinishHandler = FreashAllDataHandler;
		m_lobbyUserInfoWindow.onStaminaItemCountFinishHandler = FreashAllDataHandler;

		string tmp_accoudId = user.mUserInfo.mName;

		// The maximum energy is passed as a fixed 120 here and in OnFreshDataHandler, not read
		// from UserInfo. An empty faction name makes the window show the no-faction tip.
		m_lobbyUserInfoWindow.SetData(user.mUserInfo, GetTotalPower(), user.GetUserLevelUpgradeExp(), staminaTime, enduranceUpdateTimeStamp,
			120, energyTime, energyUpdateTimeStamp, tmp_accoudId, user.mUserInfo.mMainGeneralsCard.mQua, faction.IsInFaction() ? faction.mFactionName : string.Empty);

		user.mOnEnduranceChangeUICb += OnFreshEnduranceHandler;
		user.mOnEnergyChangeUICb += OnFreshDataHandler;
		user.mOnMoneyChangeUICb += OnFreshDataHandler;
		user.mOnDiamondChangeUICb += OnFreshDataHandler;

		IUser iuser = GetGameModule<IUser>();
		// The settings screen opens only after the gift-info reply arrives through this callback.
		iuser.mOnQueryGiftInfoCb += OnGameSettingHandler;
	}

	public void OnFreshLobbyUserName()
	{
		// Renames made while the window is hidden are skipped; the next OnOpenView reads the name
		// again.
		if (IsActive())
		{
			LobbyUserInfoWindow m_lobbyUserInfoWindow = GameView<LobbyUserInfoWindow>();
			IUser user = GetGameModule<IUser>();
			string tmp_accoudId = user.mUserInfo.mName;
			m_lobbyUserInfoWindow.FreshUserName(tmp_accoudId);
		}
	}

	/// <summary>
	/// Lets the exp bar ask the user module how much exp a given level needs.
	/// </summary>
	int OnGetCurLevUpHandler(int lev)
	{
		IUser iuser = GetGameModule<IUser>();
		return iuser.GetUserSpecialLevelUpgradeNeedExp(lev);
	}

	/// <summary>
	/// The max argument is ignored because FreshData reads the maximum endurance straight from
	/// UserInfo.
	/// </summary>
	void OnFreshEnduranceHandler(int value, int max)
	{
		OnFreshDataHandler(value);
	}

	/// <summary>
	/// Redraws only the counts and bars; the running countdowns are left untouched.
	/// </summary>
	void OnFreshDataHandler(int value)
	{
		LobbyUserInfoWindow m_lobbyUserInfoWindow = GameView<LobbyUserInfoWindow>();
		IUser iuser = GetGameModule<IUser>();

		m_lobbyUserInfoWindow.FreshData(iuser.mUserInfo, 120);
	}

	/// <summary>
	/// Runs when a stamina or energy countdown ends and refetches the timers, so the next recovery
	/// period starts counting.
	/// </summary>
	void FreashAllDataHandler()
	{
		LobbyUserInfoWindow m_lobbyUserInfoWindow = GameView<LobbyUserInfoWindow>();
		IUser iuser = GetGameModule<IUser>();
		IFaction faction = GetGameModule<IFaction>();

		if (m_lobbyUserInfoWindow != null && iuser != null && iuser.mUserInfo != null && iuser.mUserInfo.mMainGeneralsCard != null)
		{
			int staminaTime, enduranceUpdateTimeStamp;
			iuser.GetEnduranceLeftTime(out staminaTime, out enduranceUpdateTimeStamp);

			int energyTime, energyUpdateTimeStamp;
			iuser.GetEnergyLeftTime(out energyTime, out energyUpdateTimeStamp);

			string tmp_accoudId = iuser.mUserInfo.mName;
			m_lobbyUserInfoWindow.SetData(iuser.mUserInfo, GetTotalPower(), iuser.GetUserLevelUpgradeExp(), staminaTime, enduranceUpdateTimeStamp,
				120, energyTime, energyUpdateTimeStamp, tmp_accoudId, iuser.mUserInfo.mMainGeneralsCard.mQua, faction.IsInFaction() ? faction.mFactionName : string.Empty);
		}
		else
		{
			LogWrapper.LogError("FreashAllDataHandler failed, because of null ref");
		}
	}

	/// <summary>
	/// Sums the power of each general in the user's formation list, and an empty list gives 0. For
	/// example, generals of 1500 and 2300 power give 3800.
	/// </summary>
	int GetTotalPower()
	{
		IUser iuser = GetGameModule<IUser>();
		IGenerals igenerals = GetGameModule<IGenerals>();

		List<GeneralFormationInfo> formationList = iuser.GeneralFormationList;
		int size = formationList.Count;
		int result = 0;
		for (int i = 0; i < size; i++)
		{
			result += igenerals.GetGeneralById(formationList[i].mId).GetPower();
		}

		return result;
	}

	void OnCloseHandler()
	{
		SetViewActive(false);
	}

	void OnSettingHandler()
	{
		IUser iuser = GetGameModule<IUser>();
		// The reply comes back through mOnQueryGiftInfoCb to OnGameSettingHandler.
		iuser.SendQueryGiftInfoRequest();
	}

	void OnGameSettingHandler(int retCode)
	{
		// A return code of 0 means success and opens the settings view. Any other code is shown as
		// a message tip.
		if (retCode == 0)
		{
			GameSettingController controller = GetController<GameSettingController>(GameViewTag.gameSetting);
			controller.SetViewActive(true);
		}
		else
		{
			ProcessErrorCode(retCode, ShowMessageType.messageTip);
		}
	}

	#region vip
	void OnClickVipButton()
	{
		// Other views are closed through CloseAllView with the lobby-menu tag before the VIP view
		// opens.
		CloseAllView(GameViewTag.lobbyMenu);

		VipController controller = GetController<VipController>(GameViewTag.vip);
		controller.SetViewActive(true);
	}
	#endregion

	protected override void OnCloseView()
	{
		CoverMask(false);

		LobbyUserInfoWindow m_lobbyUserInfoWindow = GameView<LobbyUserInfoWindow>();
		EventDelegate.Remove(m_lobbyUserInfoWindow.closeBt.onClick, OnCloseHandler);
		EventDelegate.Remove(m_lobbyUserInfoWindow.settingBt.onClick, OnSettingHandler);
		EventDelegate.Remove(m_lobbyUserInfoWindow.vipButton.onClick, OnClickVipButton);
		EventDelegate.Remove(m_lobbyUserInfoWindow.reChangeBt.onClick, OnChangeNameButton);

		IUser user = GetGameModule<IUser>();

		// Each subscription made in OnOpenView is removed here, so reopening the window does not
		// stack duplicate handlers on the user module.
		m_lobbyUserInfoWindow.onGetCurLevUpHandler -= OnGetCurLevUpHandler;
		user.mOnEnduranceChangeUICb -= OnFreshEnduranceHandler;
		user.mOnEnergyChangeUICb -= OnFreshDataHandler;
		user.mOnMoneyChangeUICb -= OnFreshDataHandler;
		user.mOnDiamondChangeUICb -= OnFreshDataHandler;

		m_lobbyUserInfoWindow.onEnergryItemCountFinishHandler -= FreashAllDataHandler;
		m_lobbyUserInfoWindow.onStaminaItemCountFinishHandler -= FreashAllDataHandler;
		IUser iuser = GetGameModule<IUser>();
		iuser.mOnQueryGiftInfoCb -= OnGameSettingHandler;
	}

	void OnChangeNameButton()
	{
		ChangeNameController controller = GetController<ChangeNameController>(GameViewTag.changeName);
		controller.SetViewActive(true);
	}
	#endregion
}
