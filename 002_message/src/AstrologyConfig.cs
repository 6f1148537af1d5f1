/*
 * Holds the astrology configuration loaded from GameConfigData. Display templates and
 * single-reward templates are indexed by id in dictionaries, while star tiers stay in the loaded
 * list. Lookups return null for unknown ids. Init must run before either lookup, because the
 * dictionaries are only created there.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class AstrologyTemplate
{
	public int mId;
	public string mName;
	public string mPic;
	public int mBackColor;
}

[Serializable]
public class AstrologyOneRewardTemplate
{
	public int mId;
	public int mGroupId;
	public DailyQuestResourceReward mReward = new DailyQuestResourceReward();
}

[Serializable]
public class AstrologyRewardTemplate
{
	public int mAstrologyCount;
	public List<int> mLevelGroups = new List<int>();
}

public class AstrologyConfig
{
	public AstrologyConfig()
	{
	}
	
	public void Init(GameConfigData config)
	{
		mAstrologys = new Dictionary<int, AstrologyTemplate>();
		foreach (AstrologyTemplate info in config.astrology.mAstrologys)
		{
			// Dictionary.Add throws on a repeated key, so two entries sharing an mId make Init
			// fail part way through.
			mAstrologys.Add(info.mId, info);
		}
		
		mAstrologyRewards = config.astrology.mRewards;
		mRealRewards = new Dictionary<int, AstrologyOneRewardTemplate>();
		foreach(AstrologyOneRewardTemplate info in config.astrology.mRealRewards)
		{
			mRealRewards.Add(info.mId, info);
		}
	}
	
	public AstrologyTemplate GetAstrologyTemplate(int id)
	{
		if (mAstrologys.ContainsKey(id))
		{
			return mAstrologys[id];
		}
		return null;
	}

	public AstrologyOneRewardTemplate GetAstrologyOneRewardTemplate(int id)
	{
		if (mRealRewards.ContainsKey(id))
		{
			return mRealRewards[id];
		}
		return null;
	}

	Dictionary<int, AstrologyTemplate> mAstrologys;
	public List<AstrologyRewardTemplate> mAstrologyRewards { get; private set; }
	Dictionary<int, AstrologyOneRewardTemplate> mRealRewards;
}
