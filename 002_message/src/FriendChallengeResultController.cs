/*
 * Shows the result of a friend challenge and lets the player view the opponent, open damage stats
 * or share the replay. An outside caller hooks FinishChallengeFriendCb into the friend module
 * through RegistCallback. When the result arrives, that callback opens the view with both sides'
 * data and keeps the opponent and replay id for the buttons. OnOpenView wires the buttons and the
 * chat share callback, and OnCloseView removes the same ones, so the two must be changed together.
 */
using System.Collections.Generic;
using ArtSharedDll;
using UnityEngine;

public class FriendChallengeResultController : GameUIController
{
    PvpTargetUserInfo targetInfo;
    long mReplayId;

	protected override void OnOpenView()
	{
		base.OnOpenView();
		CoverMask(true);

		var window = GameView<FriendChallengeResultWindow>();
		EventDelegate.Set(window.closeBtn.onClick, CloseThis);
        EventDelegate.Set(window.targetInfoBtn.onClick, OnShowTargetInfoHandler);
        EventDelegate.Set(window.damageInfoBtn.onClick, OnClickDamageInfoBtnHandler);
        EventDelegate.Set(window.sendInfoBtn.onClick, OnClickReportBtn);
        this.GetGameModule<IChat>().mOnShareFightReplayCb = OnShareFightReplayCallBack;
	}	
	
	protected override void OnCloseView()
	{ 
		var window = GameView<FriendChallengeResultWindow>();
		EventDelegate.Remove(window.closeBtn.onClick, CloseThis);
        EventDelegate.Remove(window.targetInfoBtn.onClick, OnShowTargetInfoHandler);
        EventDelegate.Remove(window.damageInfoBtn.onClick, OnClickDamageInfoBtnHandler);
        EventDelegate.Remove(window.sendInfoBtn.onClick, OnClickReportBtn);
        var chat = this.GetGameModule<IChat>();
        chat.mOnShareFightReplayCb -= OnShareFightReplayCallBack;
		CoverMask (false);
		base.OnCloseView();
	}

	/// <summary>
	/// The finish callback is what makes this view visible, so it has to be registered before the
	/// challenge result comes back.
	/// </summary>
	public void RegistCallback()
	{
		var friend = this.GetGameModule<IFriend>();
		friend.mOnFinishChallengeFriendCb = FinishChallengeFriendCb;
	}
	
	public void UnRegistCallback()
	{
		var friend = this.GetGameModule<IFriend>();
		friend.mOnFinishChallengeFriendCb -= FinishChallengeFriendCb;
	}
	
	/// <summary>
	/// With error code 0 the window is filled, and opp and shareReplayId are stored. The
	/// target-info and share buttons read these fields, so they only hold data after a successful
	/// call. Any other code is reported, and the player is sent back to the lobby.
	/// </summary>
	private void FinishChallengeFriendCb(int error_code, PvpTargetUserInfo opp, bool win, long shareReplayId)
	{
		
		if(error_code == 0)
		{
			SetViewActive(true);
			var user = this.GetGameModule<IUser>();
			var window = this.GameView<FriendChallengeResultWindow>();
			window.SetData(user.mUserInfo.mName, user.GetPower(), user.mUserInfo.mMainGeneralsCard.mQua,
			               opp.mName, opp.GetPower(), opp.mMainCard.mQua, win);
            targetInfo = opp;
            mReplayId = shareReplayId;
		}
		else
		{
			ProcessErrorCode(error_code);
			CloseThis();
		}
	}
	
	/// <summary>
	/// Closing does not just hide this view: it switches the game to the lobby state with the
	/// friend view tag.
	/// </summary>
	void CloseThis()
	{
		LobbyStateParam p = new LobbyStateParam();
		p.ViewTag = GameViewTag.friend;
		GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, p);
	}

    void OnShowTargetInfoHandler()
    {
        var controller = this.GetController<PlayerInfoController>(GameViewTag.playerInfo);

        controller.pvpTargetUserInfo = targetInfo;
        controller.SetViewActive(true);
    }

    void OnClickDamageInfoBtnHandler()
    {
        this.GetController<BattleDamageStatsController>(GameViewTag.damageStats).SetViewActive(true);
    }

    /// <summary>
    /// Reads targetInfo.mUserId, so it depends on FinishChallengeFriendCb having stored an opponent
    /// first.
    /// </summary>
    void OnClickReportBtn()
    {
        var chat = this.GetGameModule<IChat>();
        chat.SendShareFightReplayeRequest(ChatChannel.CC_World, mReplayId, ReplayFromType.RFT_FriendChallenge, targetInfo.mUserId);
    }

    /// <summary>
    /// On success the send button is disabled and relabelled, so it cannot be pressed again on this
    /// screen. A non-zero ret only goes to error handling.
    /// </summary>
    public void OnShareFightReplayCallBack(int ret)
    {
        if (ret == 0)
        {
            this.ShowMessageTip(LanguageMgr.languageData.mail_sendMessageSuccess);
            var window = this.GameView<FriendChallengeResultWindow>();
            window.SetSendInfoButtonState();
        }
        else
        {
            ProcessErrorCode(ret);
        }
    }

}
