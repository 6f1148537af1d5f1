/*
 * Contract for a VIP module holding daily and box reward lists, gold-needed lookups by VIP level,
 * two settable availability flags and three requests, each paired with a settable callback.
 */
using System.Collections.Generic;
using message;



public delegate void OnBuyVipBoxRewardCb(int error_code);

public interface IVip : ITemplateModule
{
    List<VipDailyReward> mVipDailyRewards { get; }
    List<VipBoxReward> mVipBoxRewards { get; }

    int GetCurVipLevelUpgradeNeedGold();
    int GetVipLevelNeedGold(int vip_lev);

    string GetVipDesc(int vip_lev);

    bool mHasCanBuyBox { get; set; }
    bool mHasCanReciveDailyReward { get; set; }

	/// <summary>
	/// OnVipLevelChange is a method to call, not a delegate slot like the mOn...Cb properties.
	/// </summary>
	void OnVipLevelChange();
    void SetVipDailyRewardInfo(int take_lev);
    void SendTakeDailyRewardRequest(int vip_lev);
    OnTakeDailyRewardCb mOnTakeDailyRewardCb { get; set; }
    void SendQueryVipboxRewardRequest();
    OnQueryVipboxRewardCb mOnQueryVipboxRewardCb { get; set; }
    void SendBuyVipBoxRewardRequest(int lev);
    OnBuyVipBoxRewardCb mOnBuyVipBoxRewardCb { get; set; }
}
