/*
 * Plain data record for one mail, filled by MailModule from server data; mRewards starts empty so
 * rewards can be appended directly.
 */
using System.Collections.Generic;
using UnityEngine;

public class Mail
{
    public long mId;
    public MailType mType;
    public int mCreateTime;
    public long mSendId;
    public GeneralsTemplate mSendMainTemplate;
    public string mName;
    public int mStatus;
    public int mRank;
    public string mInfo;
    public List<ResourceRewardInfo> mRewards = new List<ResourceRewardInfo>();

    public Mail()
	{
	}
}
