/*
 * Serializable register reward entry: a register count with normal and fans-server reward lists.
 */
using System.Collections.Generic;

[System.Serializable]
public class RegisterRewardTemplate
{
	public int mRegisterNum;
	public List<ResourceRewardInfo> mRewards = new List<ResourceRewardInfo>();
    public List<ResourceRewardInfo> mFansRewards = new List<ResourceRewardInfo>();
}
