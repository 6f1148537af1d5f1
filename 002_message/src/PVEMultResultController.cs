/*
 * Drives the summary screen shown after a multi-run PVE fight. SetMultResultData stores the NPC,
 * the per-run reward lists, the level info and the sky-treasure rewards. The view must not be
 * opened before that call, because OnOpenView reads them all. On open, the rewards of all runs are
 * merged, silver and general soul are totalled, a sorted icon list is built, and the window's
 * buttons and callbacks are wired. OnCloseView removes the same wiring. The info button hands the
 * same data to PVEMultResultInfoController, and back or an indirect close returns to the PVE
 * station with this NPC selected.
 */
using System;
using System.Collections.Generic;

public class PVEMultResultController : GameUIController
{
	private PveNpc mPveNpc;

	/// <summary>
	/// Holds one entry per run. Its Count is shown as the number of fights.
	/// </summary>
	private List<MultiOnceGetInfo> mRewards;

	private LevelUpShowInfo mLevInfo;

	private List<ResourceRewardInfo> mSkyTreasureReward;

	/// <summary>
	/// SetMultResultData sets this to true and the first open clears it. The sky-treasure popup
	/// therefore shows only once per data set, even if the view is opened again, for example on
	/// return from the info screen.
	/// </summary>
	private bool mOpenSkyTreasure;

	private bool mAniSwipe;

	/// <summary>
	/// Write-only. PVEMultResultInfoController sets it to true before it reactivates this view.
	/// </summary>
	public bool aniSwipe
	{
		set
		{
			this.mAniSwipe = value;
		}
	}

	/// <summary>
	/// skyTreasureReward may be null or empty, and ShowSkyTreasureReward then does nothing.
	/// </summary>
	public void SetMultResultData(PveNpc pveNpc, List<MultiOnceGetInfo> rewards, LevelUpShowInfo levInfo, List<ResourceRewardInfo> skyTreasureReward, bool aniSwipe = false)
	{
		this.mPveNpc = pveNpc;
		this.mRewards = rewards;
		this.mLevInfo = levInfo;
		this.mSkyTreasureReward = skyTreasureReward;
		this.mOpenSkyTreasure = true;
		this.mAniSwipe = aniSwipe;
	}

	protected override void OnOpenView()
	{
		IUser gameModule = base.GetGameModule<IUser>();
		List<ResourceRewardInfo> list = new List<ResourceRewardInfo>();
		// Flattens all runs into one list. For example, three runs with two rewards each give six
		// entries, and repeated types stay separate until summed.
		foreach (MultiOnceGetInfo current in this.mRewards)
		{
			list.AddRange(current.mRewards);
		}
		int allNumByType = this.GetAllNumByType(list, ResourceType.RT_Silver);
		int allNumByType2 = this.GetAllNumByType(list, ResourceType.RT_GENERAL_SOUL);
		PVEMultResultWindow multResultWindow = base.GameView<PVEMultResultWindow>();
		multResultWindow.onSmallHeadItemClickHandler = new GameSmallHeadItem.OnGameSmallHeadItemClick(this.GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
		multResultWindow.onGetCurrentLevelUpExpHandler = new ExpGrowAniProgressBar.OnGetCurrentLevelUpExpHandler(this.OnGetCurLevelUpHandler);
		// The two types totalled above are passed to GetRewardsListVO together with the merged
		// list.
		List<GameSmallHeadItemVO> rewardsListVO = this.GetController<CardLogicController>(GameViewTag.cardLogic).GetRewardsListVO(list, new ResourceType[]
		{
			ResourceType.RT_Silver,
			ResourceType.RT_GENERAL_SOUL
		});
		rewardsListVO.Sort(new ResourceRewardComparer());
		// The level bar is fed the pre-fight level and exp plus the exp gained, so it animates
		// from the state before the fights.
		multResultWindow.SetData(allNumByType, allNumByType2, this.mPveNpc.mName, rewardsListVO, this.mRewards.Count, this.mLevInfo.mPreLev, this.mLevInfo.mAddExp, gameModule.GetUserLevelUpgradeExp(), this.mLevInfo.mPreExp);
		if (this.mOpenSkyTreasure)
		{
			this.ShowSkyTreasureReward();
			this.mOpenSkyTreasure = false;
		}
		// EventDelegate.Set replaces any existing callbacks, so opening the view again does not
		// stack handlers.
		EventDelegate.Set(multResultWindow.infosBt.onClick, new EventDelegate.Callback(this.OnOpenMultInofsWindow));
		EventDelegate.Set(multResultWindow.backBt.onClick, new EventDelegate.Callback(this.OnCloseHandler));
		multResultWindow.onLockUIHandler = new PVEMultResultWindow.OnLockUIHanlder(this.OnLockUIHandler);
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

	private void ShowSkyTreasureReward()
	{
		// Checking both null and Count keeps the popup hidden when there is no sky-treasure
		// reward.
		if (this.mSkyTreasureReward != null && this.mSkyTreasureReward.Count > 0)
		{
			SkyTreasureRewardController controller = base.GetController<SkyTreasureRewardController>(GameViewTag.skyTreasureReward);
			controller.SetResourceRewardInfo(this.mSkyTreasureReward);
			controller.SetViewActive(true);
		}
	}

	private int OnGetCurLevelUpHandler(int lev)
	{
		return base.GetGameModule<IUser>().GetUserSpecialLevelUpgradeNeedExp(lev);
	}

	protected override void OnCloseView()
	{
		PVEMultResultWindow multResultWindow = base.GameView<PVEMultResultWindow>();
		// Removal uses new delegate instances. A C# delegate is matched by its target and method,
		// so this detaches the ones added in OnOpenView.
		multResultWindow.onSmallHeadItemClickHandler -= new GameSmallHeadItem.OnGameSmallHeadItemClick(this.GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
		multResultWindow.onGetCurrentLevelUpExpHandler -= new ExpGrowAniProgressBar.OnGetCurrentLevelUpExpHandler(this.OnGetCurLevelUpHandler);
		EventDelegate.Remove(multResultWindow.infosBt.onClick, new EventDelegate.Callback(this.OnOpenMultInofsWindow));
		EventDelegate.Remove(multResultWindow.backBt.onClick, new EventDelegate.Callback(this.OnCloseHandler));
		multResultWindow.onLockUIHandler -= new PVEMultResultWindow.OnLockUIHanlder(this.OnLockUIHandler);
	}

	private void OnOpenMultInofsWindow()
	{
		// Hides this summary and opens the per-run detail view with the same NPC and rewards.
		this.OnAnimationEndHandler();
	}

	private void OnAnimationEndHandler()
	{
		this.SetViewActive(false);
		PVEMultResultInfoController controller = base.GetController<PVEMultResultInfoController>(GameViewTag.pveMultResultInfo);
		controller.SetMultResultData(this.mPveNpc, this.mRewards);
		controller.SetViewActive(true);
	}

	private void OnCloseHandler()
	{
		// Returns to the PVE station with the fought NPC selected and both of its display flags
		// set to false.
		this.SetViewActive(false);
		PVEStationController controller = base.GetController<PVEStationController>(GameViewTag.pveStation);
		controller.selectNpc = this.mPveNpc;
		controller.selectLastNpc = false;
		controller.willShowPashView = false;
		controller.SetViewActive(true);
	}

	/// <summary>
	/// Sums mCount over the entries of the given type and returns 0 for an empty list. For example,
	/// silver 100, soul 5 and silver 50 give 150 for silver.
	/// </summary>
	private int GetAllNumByType(List<ResourceRewardInfo> list, ResourceType type)
	{
		int count = list.Count;
		int num = 0;
		for (int i = 0; i < count; i++)
		{
			if (list[i].mResourceType == type)
			{
				num += list[i].mCount;
			}
		}
		return num;
	}

	public override void IndirectCloseView()
	{
		// An indirect close takes the same path as the back button.
		this.OnCloseHandler();
	}
}

/// <summary>
/// Orders reward icons by star, highest first. For equal stars with different type it orders by
/// type2 ascending. For the same type it orders by id descending, then id2 ascending. For example,
/// 5-star icons come before 3-star ones.
/// </summary>
internal class ResourceRewardComparer : IComparer<GameSmallHeadItemVO>
{
	public int Compare(GameSmallHeadItemVO x, GameSmallHeadItemVO y)
	{
		if (x.star == y.star)
		{
			if (x.type == y.type)
			{
				if (x.id == y.id)
				{
					return x.id2.CompareTo(y.id2);
				}
				return -x.id.CompareTo(y.id);
			}
			return x.type2.CompareTo(y.type2);
		}
		return -x.star.CompareTo(y.star);
	}
}
