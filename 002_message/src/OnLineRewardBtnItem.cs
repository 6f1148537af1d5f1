/*
 * Shows the online-reward button in one of three states taken from an OnLineReward: counting down,
 * ready to claim or hidden. Setting State applies the visuals, and a countdown that reaches zero
 * switches itself to the ready state.
 */
using UnityEngine;

public class OnLineRewardBtnItem : MonoBehaviour
{
	public UIButton boxBt;
	public GameObject redPoint;
	public UITimeCountDownLabel countdownLabel;
	public UILabel label;

	OnLineReward mOnLineReward;

	#region Code
	public enum BtnState
	{
		countDown,
		unlock,
		closed,
	}

	BtnState mState;
	public BtnState State
	{
		set
		{
			mState = value;
			SetState();
		}
	}

	void SetState()
	{
		switch (mState)
		{
		case BtnState.countDown:
			NGUITools.SetActive(this.gameObject, true);
			NGUITools.SetActive(redPoint.gameObject, false);
			NGUITools.SetActive(countdownLabel.gameObject, true);
			NGUITools.SetActive(label.gameObject, false);
			// The remaining time is the claim time minus now, clamped at 0. For example, a claim
			// time 90 after now counts down from 90.
			countdownLabel.SetValue(Mathf.Max(0, mOnLineReward.mCanReciveTime - TimeUtil.GetNowUnixTicks()), true);
			countdownLabel.onCountFinishHandler = delegate ()
				{
					// The handler clears itself before switching so it fires only once per
					// countdown.
					countdownLabel.onCountFinishHandler = null;
					this.State = BtnState.unlock;
				};
			break;

		case BtnState.unlock:
			NGUITools.SetActive(this.gameObject, true);
			NGUITools.SetActive(redPoint.gameObject, true);
			NGUITools.SetActive(countdownLabel.gameObject, false);
			NGUITools.SetActive(label.gameObject, true);
			break;

		case BtnState.closed:
			NGUITools.SetActive(this.gameObject, false);
			break;
		}
	}

	public void SetData(OnLineReward onLineReward)
	{
		mOnLineReward = onLineReward;

		// Any handler left from a previous reward is dropped before the new state is chosen.
		countdownLabel.onCountFinishHandler = null;
		if (onLineReward == null)
		{
			this.State = BtnState.closed;
		}
		else if (onLineReward.mCanReciveTime - TimeUtil.GetNowUnixTicks() > 0)
		{
			this.State = BtnState.countDown;
		}
		else
		{
			this.State = BtnState.unlock;
		}
	}
	#endregion
}
