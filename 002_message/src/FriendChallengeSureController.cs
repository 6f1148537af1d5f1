/*
 * Confirmation dialog shown before challenging a friend. The caller sets the remaining counts and
 * the friend through the write-only properties before opening, because OnOpenView passes the
 * counts straight to the window. Pressing challenge sends a start request for that friend. A
 * successful reply switches the game to the loading state with the returned match parameters; a
 * failed one is only reported, and the dialog stays open.
 */
using UnityEngine;
using ArtSharedDll;
public class FriendChallengeSureController : GameUIController
{
	private int mRemainAllFightCount;
	private int mRemainOneFightCount;
	private Friend mFriend;

	public int RemainAllFightCount
	{
		set
		{
			mRemainAllFightCount = value;
		}
	}

	public int RemainOneFightCount
	{
		set
		{
			mRemainOneFightCount = value;
		}
	}

	public Friend fiend
	{
		set
		{
			mFriend = value;
		}
	}

	protected override void OnOpenView()
	{
		base.OnOpenView();
		CoverMask(true);
		
		var window = GameView<FriendChallengeSureWindow>();
		window.SetData(mRemainAllFightCount, mRemainOneFightCount);
		EventDelegate.Set(window.cancelBtn.onClick, CloseThis);
        EventDelegate.Set(window.challengeBtn.onClick, FightHandler);

		var friend = this.GetGameModule<IFriend>();
        friend.mOnStartChallengeFriendCb = StartChallengeFriendCb;
	}
	
	
	
	protected override void OnCloseView()
	{ 
		var window = GameView<FriendChallengeSureWindow>();
		EventDelegate.Remove(window.cancelBtn.onClick, CloseThis);
        EventDelegate.Remove(window.challengeBtn.onClick, FightHandler);

		var friend = this.GetGameModule<IFriend>();
		friend.mOnStartChallengeFriendCb -= StartChallengeFriendCb;

		CoverMask (false);
		base.OnCloseView();
	}

    void CloseThis()
    {
        SetViewActive(false);
    }

    /// <summary>
    /// mFriend must have been set through fiend, or the user id lookup fails.
    /// </summary>
    void FightHandler()
    {
		var friend = this.GetGameModule<IFriend>();
		friend.SendStartChallengeFriendRequest(mFriend.mBaseInfo.mUserId);
    }

	private void StartChallengeFriendCb(int retcode, MatchStateParam param)
	{
		if(retcode == 0)
		{
			GameApp.Inst.StateMgr.SwitchState(GameStateType.Loading, param);
		}
		else
		{
			ProcessErrorCode(retcode);
		}
	}

	
}
