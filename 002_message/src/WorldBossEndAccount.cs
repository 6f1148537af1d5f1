/*
 * Fixed snapshot of one player's result after a world boss fight, built by the module's
 * generateWorldBossEndAccount. It holds the player shown, total damage, rank, the matching rank
 * reward tier and the kill reward list.
 */
using System.Collections.Generic;

//世界BOSS结算信息
public class WorldBossEndAccount
{
    public WorldBossEndAccount(ShowUserInfo killPl, long damage,int rank, WorldBossRankRewardTemplate rankReward, List<DailyQuestResourceReward> killReward)
    {
        mKillPlayer = killPl;
        mTotalDamage = damage;
        mRank = rank;
        mRankReward = rankReward;
        mKillReward = killReward;
    }

    public ShowUserInfo mKillPlayer
    {
        get;
        private set;
    }

    public long mTotalDamage
    {
        get;
        private set;
    }

    public int mRank
    {
        get;
        private set;
    }

    public WorldBossRankRewardTemplate mRankReward
    {
        get;
        private set;
    }

    /// <summary>
    /// Null when the player did not land the kill; otherwise the module's shared kill reward list.
    /// </summary>
    public List<DailyQuestResourceReward> mKillReward
    {
        get;
        private set;
    }
}
