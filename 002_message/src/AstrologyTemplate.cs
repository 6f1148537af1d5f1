/*
 * Serialized asset holding the three astrology config lists, plus two views over an
 * AstrologyTemplate. SelectAstrology adds a selectable flag fixed at construction, and
 * TargetAstrology adds a settable activation flag. Both views read id, name, picture and back
 * color from the template on each access.
 */
using System.Collections.Generic;
using UnityEngine;


public class SerializeAstrologyTemplate : ScriptableObject
{
	public List<AstrologyTemplate> mAstrologys = new List<AstrologyTemplate>();
	public List<AstrologyRewardTemplate> mRewards = new List<AstrologyRewardTemplate>();
	public List<AstrologyOneRewardTemplate> mRealRewards = new List<AstrologyOneRewardTemplate>();
}

public class SelectAstrology
{
	private AstrologyTemplate mTemplate;
	/// <summary>
	/// A null template makes every forwarding getter throw when read.
	/// </summary>
	public SelectAstrology(AstrologyTemplate t, bool canSelect)
	{
		mTemplate = t;
		mCanSelect = canSelect;
	}

	public int mId
	{
		get
		{
			return mTemplate.mId;
		}
	}

	public string mName
	{
		get
		{
			return mTemplate.mName;
		}
	}

	public string mPic
	{
		get
		{
			return mTemplate.mPic;
		}
	}

	public int mBackColor
	{
		get
		{
			return mTemplate.mBackColor;
		}
	}
	
	public bool mCanSelect { get; private set; }
}

public class TargetAstrology
{
	private AstrologyTemplate mTemplate;
	/// <summary>
	/// Activation starts false. Callers set it from server data.
	/// </summary>
	public TargetAstrology(AstrologyTemplate t)
	{
		mTemplate = t;
		mHasActivity = false;
	}

	public int mId
	{
		get
		{
			return mTemplate.mId;
		}
	}

	public string mName
	{
		get
		{
			return mTemplate.mName;
		}
	}

	public string mPic
	{
		get
		{
			return mTemplate.mPic;
		}
	}

	public int mBackColor
	{
		get
		{
			return mTemplate.mBackColor;
		}
	}
	
	public bool mHasActivity { get; set; }
}
