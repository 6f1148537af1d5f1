/*
 * Serializable data for one draw mode: its type, texts, gold costs, silver reward and the ids of
 * the generals to show.
 */
using System.Collections.Generic;

[System.Serializable]
public class RefreshGeneralTemplate
{
	public RefreshGeneralType mType;
    public string mName;
    public string mDesc;
	public int mCostGold;
    public bool mBCostItem;
	public int mMultiCostGold;
	public int mRewardSilver;
	public List<int> mShowGenerals = new List<int>();
}
