/*
 * Shows one of three carnival lists (half-price goods, quests or welfare rewards) in a shared
 * container and keeps a countdown label in days, hours and minutes. Each SetData overload turns
 * the remaining time into an absolute end time, starts a repeating freshTime refresh, sets the
 * container's type and the click callbacks that type uses, then hands over the list as an
 * ArrayList. Destory stops the refresh, and SetItemSelectData marks one day tab as selected.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OpenServiceCarnivalWindow : UIBasePane
{
	/// <summary>
	/// ShowRedPoints reads indexes 0, 1 and 2, so this array needs at least three entries.
	/// </summary>
	public GameObject[] redPoints;

	public UISelectOneComp menuComp;

	public UISelectOneComp buttonComp;

	public UIRichText theTimeRemainingLable;

	public OpenServiceCarnivaContainer container;

	public SetItemState[] itemsStaes;

	public CarnivalItemHead.SendSpecialRewardHandler onSendSpecialRewardHandler;

	public CarnivalItem.OnClikcCarnivalWelfareItemHandler onClickWelfareItemHandler;

	public CarnivalItem.OnClikcCarnivalQuestItemHandler onClickQustItemHandler;

	public CarnivalItem.OnClickButtonHandeler OnClickButtonHandeler;

	/// <summary>
	/// Absolute end time in the units of TimeUtil.GetNowUnixTicks. Every SetData overload writes it
	/// and freshTime reads it.
	/// </summary>
	private int mEndTime;

	/// <summary>
	/// Each flag turns on or off the red point at the matching index.
	/// </summary>
	public void ShowRedPoints(bool point1, bool point2, bool point3)
	{
		NGUITools.SetActive(this.redPoints[0].gameObject, point1);
		NGUITools.SetActive(this.redPoints[1].gameObject, point2);
		NGUITools.SetActive(this.redPoints[2].gameObject, point3);
	}

	public void SetData(List<DayOpenServerHalfCommodity> mHalfCommoditys, GameSmallHeadItem.OnGameSmallHeadItemClick mOnGameSmallHeadItemClickHandler, int closedRemainTime, int realMoney)
	{
		// Storing an absolute end lets freshTime work out what is left from the clock. For
		// example, closedRemainTime 90000 with now at 1000 gives mEndTime 91000.
		this.mEndTime = closedRemainTime + TimeUtil.GetNowUnixTicks();
		// A delay of 0 fills the label at once, and the 60-second repeat matches the label's
		// minute resolution. The method is invoked by name, so renaming freshTime also breaks the
		// CancelInvoke in Destory.
		base.InvokeRepeating("freshTime", 0f, 60f);
		this.container.ServerType = DayOpenServerType.DOST_HalfCommodity;
		this.container.mOnGameSmallHeadItemClick = mOnGameSmallHeadItemClickHandler;
		this.container.OnClickButtonHandeler = this.OnClickButtonHandeler;
		this.container.realMoney = realMoney;
		// ServerType and the handlers are assigned before this call, so they are already set when
		// the items are handed over.
		this.container.SetGameItemData(new ArrayList(mHalfCommoditys));
	}

	public void SetData(List<DayOpenServerQuest> mQuests, GameSmallHeadItem.OnGameSmallHeadItemClick mOnGameSmallHeadItemClickHandler, int closedRemainTime)
	{
		this.mEndTime = closedRemainTime + TimeUtil.GetNowUnixTicks();
		base.InvokeRepeating("freshTime", 0f, 60f);
		this.container.ServerType = DayOpenServerType.DOST_Quest;
		this.container.onClickQustItemHandler = this.onClickQustItemHandler;
		this.container.mOnGameSmallHeadItemClick = mOnGameSmallHeadItemClickHandler;
		this.container.OnClickButtonHandeler = this.OnClickButtonHandeler;
		this.container.SetGameItemData(new ArrayList(mQuests));
	}

	public void SetData(List<DayOpenServerWelfare> mWelfares, GameSmallHeadItem.OnGameSmallHeadItemClick mOnGameSmallHeadItemClickHandler, int closedRemainTime)
	{
		this.mEndTime = closedRemainTime + TimeUtil.GetNowUnixTicks();
		base.InvokeRepeating("freshTime", 0f, 60f);
		this.container.ServerType = DayOpenServerType.DOST_Welfares;
		this.container.onClickWelfareItemHandler = this.onClickWelfareItemHandler;
		this.container.OnClickButtonHandeler = this.OnClickButtonHandeler;
		this.container.mOnGameSmallHeadItemClick = mOnGameSmallHeadItemClickHandler;
		// Only the welfare overload passes the special-reward handler.
		this.container.onSendSpecialRewardHandler = this.onSendSpecialRewardHandler;
		this.container.SetGameItemData(new ArrayList(mWelfares));
	}

	/// <summary>
	/// The day is 1-based, so day N selects itemsStaes[N-1] and deselects the rest. A day of 0 or
	/// one past the array length deselects all.
	/// </summary>
	public void SetItemSelectData(int day)
	{
		for (int i = 0; i < this.itemsStaes.Length; i++)
		{
			if (day == i + 1)
			{
				this.itemsStaes[i].SetSate(true);
			}
			else
			{
				this.itemsStaes[i].SetSate(false);
			}
		}
	}

	public void Destory()
	{
		base.CancelInvoke("freshTime");
	}

	private void freshTime()
	{
		// Clamped at 0, so an expired event shows 0 days, 0 hours and 0 minutes rather than
		// negative values.
		int num = Mathf.Max(0, this.mEndTime - TimeUtil.GetNowUnixTicks());
		// Seconds are dropped. For example, 93784 gives 1 day, 7384 / 3600 = 2 hours and 184 / 60
		// = 3 minutes.
		int num2 = num / 86400;
		int num3 = num % 86400 / 3600;
		int num4 = num % 3600 / 60;
		// Slots 0 to 2 hold the numbers, each wrapped in an Arial font tag. Slots 3 to 5 hold the
		// localized unit words.
		this.theTimeRemainingLable.text = string.Format("<font name='Arial' >{0}</font>{3}<font name='Arial' >{1}</font>{4}<font name='Arial' >{2}</font>{5}", new object[]
		{
			num2,
			num3,
			num4,
			LanguageMgr.languageData.limRG_day,
			LanguageMgr.languageData.limRG_hour,
			LanguageMgr.languageData.limRG_min
		});
	}
}
