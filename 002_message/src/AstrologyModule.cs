/*
 * Client-side state for the astrology feature, kept in step with the server. The constructor reads
 * config, and Start takes the sibling modules and builds the star tiers before it registers seven
 * request and response pairs. Send methods only build and send a request. All state changes happen
 * in the matching Process handler, which then passes the return code to an optional callback for
 * every outcome. Most handlers treat ret 7100 as a case where the response may carry day refresh
 * info, which replaces tiers and targets, clears selections and resets the counters. Star count
 * changes go through the mStarCount setter, which unlocks tiers.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

public class AstrologyModule : GameModule, IAstrology
{
	public AstrologyModule(GameModuleManager modmgr, GameConfigData config):
			base(modmgr)
	{
		ReadConfig(config);
		
		// Reward level starts at 1. GetCurUpgradeRewardLevelNeedLevel has requirements only for
		// levels 1 and 2.
		mCurRewardLevel = 1;
		mTargetAstrologys = new List<TargetAstrology>();
		mSelectAstrologys = new List<SelectAstrology>();
		
		// Stays false until a successful info response, so every query sends first_get = 1 until
		// then.
		mHasInit = false;
	}

	private void ReadConfig(GameConfigData config)
	{
		mConfig = new AstrologyConfig();
		mConfig.Init(config);
	}

	public override void UpdateModule()
	{}

	public override void Start()
	{
		mUserModule = GetModule<IUser>();
		mItemModule = GetModule<IItem>();
		mCommonModule = GetModule<ICommon>();
		// InitByConfig must run before ResetBaseInfo. ResetBaseInfo assigns mStarCount, whose
		// setter loops over mAstrologyStarRewards and would hit a null list otherwise.
		InitByConfig();
		
		ResetBaseInfo();
		
		// Each registration ties a request type, a response type and a route string to a handler.
		// The handler receives the reply as IExtensible and casts it to its own response type.
		RegisterMessage(typeof(message.Astrology_getAstrologyInfoRequest), typeof(message.Astrology_getAstrologyInfoResponse), "Astrology.getAstrologyInfo", new ReplayCallback(ProcessQueryAstrologyInfoResponse));
		RegisterMessage(typeof(message.Astrology_CallRequest), typeof(message.Astrology_CallResponse), "Astrology.astrologyCall", new ReplayCallback(ProcessCallAstrologyResponse));
		RegisterMessage(typeof(message.Astrology_RefreshAstrologyRequest), typeof(message.Astrology_RefreshAstrologyResponse), "Astrology.astrologyRefresh", new ReplayCallback(ProcessRefreshAstrologyResponse));
		RegisterMessage(typeof(message.Astrology_ActivityAstrologyRequest), typeof(message.Astrology_ActivityAstrologyResponse), "Astrology.astrologyActivity", new ReplayCallback(ProcessActivityAstrologyResponse));
		RegisterMessage(typeof(message.Astrology_TakeAstrologyRewardRequest), typeof(message.Astrology_TakeAstrologyRewardResponse), "Astrology.takeAstrologyReward", new ReplayCallback(ProcessTakeAstrologyRewardResponse));
		RegisterMessage(typeof(message.Astrology_RefreshAstrologyRewardRequest), typeof(message.Astrology_RefreshAstrologyRewardResponse), "Astrology.refreshAstrologyReward", new ReplayCallback(ProcessRefreshAstrologyRewardResponse));
		RegisterMessage(typeof(message.Astrology_UpgradeAstrologyRewardRequest), typeof(message.Astrology_UpgradeAstrologyRewardResponse), "Astrology.upgradeAstrologyReward", new ReplayCallback(ProcessUpgradeAstrologyRewardLevelResponse));

	}

	/// <summary>
	/// Creates one tier per configured entry, in config order, each starting as CannotReceive. Tier
	/// contents arrive later through SetStarRewardInfo.
	/// </summary>
	private void InitByConfig()
	{
		mAstrologyStarRewards = new List<AstrologyStarReward>();
		foreach (AstrologyRewardTemplate info in mConfig.mAstrologyRewards)
		{
			AstrologyStarReward reward = new AstrologyStarReward(info.mAstrologyCount);
			mAstrologyStarRewards.Add(reward);
		}
	}

	/// <summary>
	/// Daily defaults: calls come from the const config (16 if absent), one refresh, and zero for
	/// the other counters. Setting mStarCount to 0 never relocks a tier that is already unlocked.
	/// </summary>
	private void ResetBaseInfo()
	{
		mRemainCallCount = GetOneDayCallCount();
		mRemainRefreshCount = 1;

		mHasResreshRewardCount = 0;
		mStarCount = 0;
		mHasActivityCount = 0;
	}

	public bool IsOpen()
	{
		return mCommonModule.IsSystemOpen(SystemType.ST_Astrology);
	}

	public int GetOpenLevel()
	{
		ConstConfig info = mUserModule.GetConstConfig(ConstType.CT_AstrologyOpenLevel);
		if (info != null)
		{
			return info.mValue;
		}
		// Every const getter below falls back to a fixed default when the const entry is missing.
		return 35;
	}

	public int GetOneDayCallCount()
	{
		ConstConfig info = mUserModule.GetConstConfig(ConstType.CT_AstrologyDayCount);
		if (info != null)
		{
			return info.mValue;
		}
		return 16;
	}

	public int GetGoldRefreshNeedGold()
	{
		ConstConfig info = mUserModule.GetConstConfig(ConstType.CT_AstrologyRefreshNeedGold);
		if (info != null)
		{
			return info.mValue;
		}
		return 10;
	}

	/// <summary>
	/// Price grows with each refresh already bought: with mValue 20, mValue1 10 and 2 refreshes
	/// done, the price is 20 + 10 * 2 = 40. The fallback of 10 ignores the count.
	/// </summary>
	public int GetRefreshRewardNeedGold()
	{
		ConstConfig info = mUserModule.GetConstConfig(ConstType.CT_AstrologyRefreshRewardNeedGold);
		if (info != null)
		{
			return info.mValue + info.mValue1 * mHasResreshRewardCount;
		}
		return 10;
	}
	
	/// <summary>
	/// Activation count 0 or 1 reads the first const's mValue or mValue1, and 2 or 3 reads the
	/// second const's mValue or mValue1. A count of 4 or more, or a missing const, gives 0.
	/// </summary>
	public int GetActivityAstrologyRewardStar()
	{
		if (mHasActivityCount == 0)
		{
			ConstConfig info = mUserModule.GetConstConfig(ConstType.CT_AstrologyFirstAndSecondActivityRewardStar);
			if (info != null)
			{
				return info.mValue;
			}
		}
		else if (mHasActivityCount == 1)
		{
			ConstConfig info = mUserModule.GetConstConfig(ConstType.CT_AstrologyFirstAndSecondActivityRewardStar);
			if (info != null)
			{
				return info.mValue1;
			}
		}
		else if (mHasActivityCount == 2)
		{
			ConstConfig info = mUserModule.GetConstConfig(ConstType.CT_AstrologyThirdAndForthActivityRewardStar);
			if (info != null)
			{
				return info.mValue;
			}
		}
		else if (mHasActivityCount == 3)
		{
			ConstConfig info = mUserModule.GetConstConfig(ConstType.CT_AstrologyThirdAndForthActivityRewardStar);
			if (info != null)
			{
				return info.mValue1;
			}
		}
		return 0;
	}

	public int GetCurUpgradeRewardLevelNeedLevel()
	{
		ConstConfig info = mUserModule.GetConstConfig(ConstType.CT_AstrologyUpgradeRewardLevelNeedUserLevel);
		if (info != null)
		{
			if (mCurRewardLevel == 1)
			{
				return info.mValue;
			}
			else if (mCurRewardLevel == 2)
			{
				return info.mValue1;
			}
		}
		// Also reached for level 3 and above, so those levels report no requirement.
		return 0;
	}

	public int GetOneKeyTakeRewardNeedLevel()
	{
		ConstConfig info = mUserModule.GetConstConfig(ConstType.CT_AstrologyReceiveAllRewardNeedLevel);
		if (info != null)
		{
			return info.mValue;
		}
		return 0;
	}

	public List<TargetAstrology> mTargetAstrologys { get; private set; }
	public List<SelectAstrology> mSelectAstrologys { get; private set; }
	public List<AstrologyStarReward> mAstrologyStarRewards { get; private set; }
	/// <summary>
	/// The setter can only move tiers from CannotReceive to CanReceive and never moves them back,
	/// so a lower star count keeps earlier unlocks. A tier unlocks once the count reaches its
	/// threshold: a tier of 10 stars unlocks at 10.
	/// </summary>
	public int mStarCount
	{
		get
		{
			return starCount;
		}
		private set
		{
			starCount = value;
			foreach (AstrologyStarReward reward in mAstrologyStarRewards)
			{
				if (reward.mStarCount <= starCount)
				{
					if (reward.mStatus == AstrologyStarRewardStatus.ASRS_CannotReceive)
					{
						reward.mStatus = AstrologyStarRewardStatus.ASRS_CanReceive;
					}
				}
			}
		}
	}
	public int mRemainCallCount { get; private set; }
	public int mRemainRefreshCount { get; private set; }
	/// <summary>
	/// VIP allowance minus refreshes already bought. An allowance of 5 after 2 purchases leaves 3.
	/// Without VIP info it is 0.
	/// </summary>
	public int mRemainGoldRefreshRewardCount
	{
		get
		{
			VipInfo info = mUserModule.GetVipLevelInfo();
			if (info != null)
			{
				return info.mAstrologyRefreshRewardBuyCount - mHasResreshRewardCount;
			}
			return 0;
		}
	}
	public int mCurRewardLevel { get; private set; }

	public void SendQueryAstrologyInfoRequest()
	{
		message.Astrology_getAstrologyInfoRequest request = new message.Astrology_getAstrologyInfoRequest();
		if (mHasInit)
		{
			request.first_get = 0;
		}
		else
		{
			request.first_get = 1;
		}
		SendRequest(request);
	}

	/// <summary>
	/// Apply refresh_info before base_info. SetDayRefreshInfo calls ResetBaseInfo, which would
	/// otherwise overwrite the server's counters. Assigning mStarCount here also unlocks tiers for
	/// the server's count.
	/// </summary>
	private void ProcessQueryAstrologyInfoResponse(int retCode, IExtensible retMsg)
	{
		message.Astrology_getAstrologyInfoResponse response = retMsg as message.Astrology_getAstrologyInfoResponse;
		if (response.ret == 0)
		{
			mHasInit = true;
			if (response.refresh_info != null)
			{
				SetDayRefreshInfo(response.refresh_info);
			}
			if (response.base_info != null)
			{
				mRemainCallCount = response.base_info.remain_call_count;
				mRemainRefreshCount = response.base_info.remain_refresh_count;
				mHasResreshRewardCount = response.base_info.has_refresh_reward_count;
				mStarCount = response.base_info.star_count;
				mCurRewardLevel = response.base_info.reward_level;
				mHasActivityCount = response.base_info.activity_count;
			}
			
			// An empty selects list keeps the existing selections (see SetSelectAstrologyInfo).
			SetSelectAstrologyInfo(response.selects);
		}

		// Runs for failures too, so the callback must check the code it receives.
		if (mOnQueryAstrologyInfoCb != null)
		{
			mOnQueryAstrologyInfoCb(response.ret);
		}
	}

	/// <summary>
	/// Status 1 marks a tier as received. Any other status leaves the tier's status as it was.
	/// Tiers not listed keep their contents.
	/// </summary>
	private void SetDayRefreshInfo(message.Astrology_DayRefreshInfo info)
	{
		foreach (message.Astrology_RewardInfo reward in info.rewards)
		{
			SetStarRewardInfo(reward.count, reward.reward_id, reward.status == 1 ? true : false);
		}
		
		SetTargetInfos(info.targets);
		
		mSelectAstrologys.Clear();
		ResetBaseInfo();
	}

	/// <summary>
	/// Replaces the whole target list, not just the matching entries.
	/// </summary>
	private void SetTargetInfos(List<message.Astrology_Target> info)
	{
		mTargetAstrologys.Clear();
		foreach (message.Astrology_Target target in info)
		{
			TargetAstrology astrology = CreateTargetAstrology(target);
			mTargetAstrologys.Add(astrology);
		}
	}
	
	/// <summary>
	/// Only a non-empty list replaces selections. Ids with no template are dropped. Each entry is
	/// selectable only while it matches a target that is not yet activated.
	/// </summary>
	private void SetSelectAstrologyInfo(List<int> info)
	{
		if (info.Count > 0)
		{
			mSelectAstrologys.Clear();
			foreach (int astrology_id in info)
			{
				AstrologyTemplate template = mConfig.GetAstrologyTemplate(astrology_id);
				if (template != null)
				{
					SelectAstrology astrology = new SelectAstrology(template, isAstrologyCanActivity(astrology_id));
					mSelectAstrologys.Add(astrology);
				}
			}
		}
	}

	private TargetAstrology CreateTargetAstrology(message.Astrology_Target info)
	{
		AstrologyTemplate template = mConfig.GetAstrologyTemplate(info.id);
		TargetAstrology astrology = new TargetAstrology(template);
		astrology.mHasActivity = info.has_activity == 1 ? true : false;
		return astrology;
	}

	private TargetAstrology GetTargetAstrology(int id)
	{
		foreach (TargetAstrology astrology in mTargetAstrologys)
		{
			if (astrology.mId == id)
			{
				return astrology;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns false for ids that are not among the targets as well as for targets already
	/// activated.
	/// </summary>
	private bool isAstrologyCanActivity(int id)
	{
		foreach(TargetAstrology astrology in mTargetAstrologys)
		{
			if (astrology.mId == id)
			{
				return astrology.mHasActivity ? false : true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Finds tiers by their star threshold, not by a separate id. If the reward template is
	/// missing, an error is logged and the tier keeps its previous reward. Passing false never
	/// clears a received status.
	/// </summary>
	private void SetStarRewardInfo(int id, int reward_id, bool hasRecive)
	{
		foreach (AstrologyStarReward reward in mAstrologyStarRewards)
		{
			if (reward.mStarCount == id)
			{
				AstrologyOneRewardTemplate temp = mConfig.GetAstrologyOneRewardTemplate(reward_id);
				if (temp != null)
				{
					reward.mReward = temp.mReward;
				}
				else
				{
					LogWrapper.LogError("client don't exist astrology reward : " + reward_id);
				}
				if (hasRecive)
				{
					reward.mStatus = AstrologyStarRewardStatus.ASRS_HasRecived;
				}
			}
		}
	}

	public OnQueryAstrologyInfoCb mOnQueryAstrologyInfoCb { get; set; }

	public void SendCallAstrologyRequest()
	{
		message.Astrology_CallRequest request = new message.Astrology_CallRequest();
		SendRequest(request);
	}

	/// <summary>
	/// Server counts replace local ones. The star count goes through the setter so that newly
	/// reached tiers become CanReceive.
	/// </summary>
	private void ProcessCallAstrologyResponse(int retCode, IExtensible retMsg)
	{
		message.Astrology_CallResponse response = retMsg as message.Astrology_CallResponse;
		if (response.ret == 0)
		{	
			mRemainCallCount = response.remain_call_count;
			mStarCount = response.star_count;
			SetSelectAstrologyInfo(response.selects);
		}
		else if (response.ret == 7100)
		{
			if (response.refresh_info != null)
			{
				SetDayRefreshInfo(response.refresh_info);
			}
		}
		
		if (mOnCallAstrologyCb != null)
		{
			mOnCallAstrologyCb(response.ret);
		}
	}

	public OnCallAstrologyCb mOnCallAstrologyCb { get; set; }

	public void SendRefreshAstrologyRequest(int item_id)
	{
		message.Astrology_RefreshAstrologyRequest request = new message.Astrology_RefreshAstrologyRequest();
		request.item_id = item_id;
		SendRequest(request);
	}

	private void ProcessRefreshAstrologyResponse(int retCode, IExtensible retMsg)
	{
		message.Astrology_RefreshAstrologyResponse response = retMsg as message.Astrology_RefreshAstrologyResponse;
		if (response.ret == 0)
		{
			mRemainRefreshCount = response.remain_refresh_count;
			// The server's gold balance overwrites the local diamond currency rather than
			// subtracting a cost.
			mUserModule.SetCurrency(CurrencyType.CT_Diamond, response.left_gold);
			
			if (response.item != null)
			{
				mItemModule.SetItemInfo(response.item);
			}
			
			// Selections are replaced only when the response lists some (see
			// SetSelectAstrologyInfo).
			SetSelectAstrologyInfo(response.selects);
		}
		else if (response.ret == 7100)
		{
			if (response.refresh_info != null)
			{
				SetDayRefreshInfo(response.refresh_info);
			}
		}
		
		if (mOnRefreshAstrologyCb != null)
		{
			mOnRefreshAstrologyCb(response.ret);
		}
	}

	public OnRefreshAstrologyCb mOnRefreshAstrologyCb { get; set; }

	public void SendActivityAstrologyRequest(int astrology_id)
	{
		message.Astrology_ActivityAstrologyRequest request = new message.Astrology_ActivityAstrologyRequest();
		request.astrology_id = astrology_id;
		SendRequest(request);
	}

	private void ProcessActivityAstrologyResponse(int retCode, IExtensible retMsg)
	{
		message.Astrology_ActivityAstrologyResponse response = retMsg as message.Astrology_ActivityAstrologyResponse;
		if (response.ret == 0)
		{
			// A non-empty list replaces all targets. Otherwise only the named target is flagged,
			// and an unknown id changes nothing.
			if (response.targets.Count > 0)
			{
				SetTargetInfos(response.targets);
			}
			else
			{
				TargetAstrology target = GetTargetAstrology(response.astrology_id);
				if (target != null)
				{
					target.mHasActivity = true;
				}
			}
			
			mStarCount = response.star_count;
			mHasActivityCount = response.activity_count;
			// Selections are cleared after every successful activation.
			mSelectAstrologys.Clear();
		}
		else if (response.ret == 7100)
		{
			if (response.refresh_info != null)
			{
				SetDayRefreshInfo(response.refresh_info);
			}
		}
		
		if (mOnActivityAstrologyCb != null)
		{
			mOnActivityAstrologyCb(response.ret);
		}
	}

	public OnActivityAstrologyCb mOnActivityAstrologyCb { get; set; }

	public void SendTakeAstrologyRewardRequest(int star_count)
	{
		message.Astrology_TakeAstrologyRewardRequest request = new message.Astrology_TakeAstrologyRewardRequest();
		request.astrology_count = star_count;
		SendRequest(request);
	}

	private void ProcessTakeAstrologyRewardResponse(int retCode, IExtensible retMsg)
	{
		message.Astrology_TakeAstrologyRewardResponse response = retMsg as message.Astrology_TakeAstrologyRewardResponse;
		if (response.ret == 0)
		{
			// -1 means take all: every CanReceive tier becomes received. Any other value marks the
			// first tier with that threshold, whatever its current status.
			if (response.astrology_count == -1)
			{
				foreach (AstrologyStarReward reward in mAstrologyStarRewards)
				{
					if (reward.mStatus == AstrologyStarRewardStatus.ASRS_CanReceive)
					{
						reward.mStatus = AstrologyStarRewardStatus.ASRS_HasRecived;
					}
				}
			}
			else
			{
				foreach (AstrologyStarReward reward in mAstrologyStarRewards)
				{
					if (reward.mStarCount == response.astrology_count)
					{
						reward.mStatus = AstrologyStarRewardStatus.ASRS_HasRecived;
						break;
					}
				}
			}
			
			mUserModule.ProceeRewardInfo(response.rewards, null);
		}
		else if (response.ret == 7100)
		{
			if (response.refresh_info != null)
			{
				SetDayRefreshInfo(response.refresh_info);
			}
		}
		
		if (mOnTakeAstrologyRewardCb != null)
		{
			mOnTakeAstrologyRewardCb(response.ret);
		}
	}

	public OnTakeAstrologyRewardCb mOnTakeAstrologyRewardCb { get; set; }

	public void SendRefreshAstrologyRewardRequest()
	{
		message.Astrology_RefreshAstrologyRewardRequest request = new message.Astrology_RefreshAstrologyRewardRequest();
		SendRequest(request);
	}

	/// <summary>
	/// New contents are assigned per tier while statuses stay as they were. The updated purchase
	/// count raises the next GetRefreshRewardNeedGold price and lowers
	/// mRemainGoldRefreshRewardCount.
	/// </summary>
	private void ProcessRefreshAstrologyRewardResponse(int retCode, IExtensible retMsg)
	{
		message.Astrology_RefreshAstrologyRewardResponse response = retMsg as message.Astrology_RefreshAstrologyRewardResponse;
		if (response.ret == 0)
		{
			foreach (message.Astrology_RewardInfo reward in response.rewards)
			{
				SetStarRewardInfo(reward.count, reward.reward_id, false);
			}
			
			mHasResreshRewardCount = response.has_refresh_reward_count;
			mUserModule.SetCurrency(CurrencyType.CT_Diamond, response.left_gold);
		}
		else if (response.ret == 7100)
		{
			if (response.refresh_info != null)
			{
				SetDayRefreshInfo(response.refresh_info);
			}
		}
		
		if (mOnRefreshAstrologyRewardCb != null)
		{
			mOnRefreshAstrologyRewardCb(response.ret);
		}
	}

	public OnRefreshAstrologyRewardCb mOnRefreshAstrologyRewardCb { get; set; }

	public void SendUpgradeAstrologyRewardLevelRequest()
	{
		message.Astrology_UpgradeAstrologyRewardRequest request = new message.Astrology_UpgradeAstrologyRewardRequest();
		SendRequest(request);
	}

	/// <summary>
	/// This handler has no 7100 branch. Targets are replaced only when the response lists some.
	/// </summary>
	private void ProcessUpgradeAstrologyRewardLevelResponse(int retCode, IExtensible retMsg)
	{
		message.Astrology_UpgradeAstrologyRewardResponse response = retMsg as message.Astrology_UpgradeAstrologyRewardResponse;
		if (response.ret == 0)
		{
			foreach (message.Astrology_RewardInfo reward in response.rewards)
			{
				SetStarRewardInfo(reward.count, reward.reward_id, false);
			}
			
			mCurRewardLevel = response.reward_level;
			if (response.targets.Count > 0)
			{
				SetTargetInfos(response.targets);
			}
		}
		
		if (mOnUpgradeAstrologyRewardLevelCb != null)
		{
			mOnUpgradeAstrologyRewardLevelCb(response.ret);
		}
	}

	public OnUpgradeAstrologyRewardLevelCb mOnUpgradeAstrologyRewardLevelCb { get; set; }


	/// <summary>
	/// Selects which const and field GetActivityAstrologyRewardStar reads.
	/// </summary>
	private int mHasActivityCount;
	/// <summary>
	/// Backing field of mStarCount. Writing it directly skips tier unlocking.
	/// </summary>
	private int starCount;
	/// <summary>
	/// Feeds both the refresh reward price and the remaining purchase count.
	/// </summary>
	private int mHasResreshRewardCount;
	private IItem mItemModule;
	private bool mHasInit;

	private IUser mUserModule;
	private ICommon mCommonModule;
	private AstrologyConfig mConfig;
}
