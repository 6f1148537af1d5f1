/*
 * Holds the serializable rows for treasure upgrade and refine config. TreasureConfig indexes both
 * kinds by quality, treasure type and level, and keeps only mExpInfo from upgrade rows.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

[Serializable]
public class TreasureExpInfo
{
    public int mExp;
    public int mSellMoney;
	public int mEatExp;
}

[Serializable]
public class TreasureUpgradeInfo
{
    public int mQua;
	public TreasureType mTreasureType;
    public int mLevel;
    public TreasureExpInfo mExpInfo = new TreasureExpInfo();
}

[Serializable]
public class TreasureRefineCostResurce
{
	public TreasureRefineCostType mCostType;
	public int mCostCount;
}

[Serializable]
public class TreasureRefineInfo
{
    public int mQua;
	public TreasureType mTreasureType;
    public int mLevel;
	public int mRebirthMoney;
	/// <summary>
	/// The resources this refine level costs, each with a type and a count.
	/// </summary>
	public List<TreasureRefineCostResurce> mCostInfos = new List<TreasureRefineCostResurce>();
}
