/*
 * Indexes the arena rank template into lookup tables: rank rewards by rank and robots by id. It
 * also records the highest rank that has a reward, and ranks past it use that last reward. Init
 * must run before any lookup.
 */
using UnityEngine;
using System.Collections.Generic;
using Spark;

public class ArenaConfig
{
    private Dictionary<int, ArenaRobotTemplate> mRobots;//机器人
    private Dictionary<int, ArenaRankReward> mRewards;//排名对应的奖励
    public  int mMaxRank;

    public ArenaConfig()
    {

    }

    /// <summary>
    /// Dictionary.Add throws on a duplicate rank or robot id, so each must appear once. With no
    /// reward rows, mMaxRank stays -1.
    /// </summary>
    public void Init(GameConfigData config)
    {
        mRewards = new Dictionary<int, ArenaRankReward>();
        mMaxRank = -1;
        foreach(var item in config.arena_rank_template.mRewards)
        {
            if (item.mLevel>mMaxRank)
            {
                mMaxRank = item.mLevel;
            }
            mRewards.Add(item.mLevel, item);
        }
        mRobots = new Dictionary<int, ArenaRobotTemplate>();
        foreach(var item in config.arena_rank_template.mArenaRobot)
        {
            mRobots.Add(item.mRobotId,item);
        }
        mFirstRewards = config.arena_rank_template.mFirstRewards;
        LogWrapper.LogInfo("read catastrophe count : " + mRewards .Count);
    }

    /// <summary>
    /// Clamps ranks above the highest configured one. For example, if rewards exist up to 5000,
    /// rank 8000 reads the rank-5000 entry. A gap in the table below the maximum logs an error and
    /// returns null.
    /// </summary>
    public ArenaRankReward GetArenaReward(int rank)
    {
        int realRank = rank;
        if (rank > mMaxRank)
        {
            realRank = mMaxRank;
        }
        if(!mRewards.ContainsKey(realRank))
        {
            LogWrapper.LogError("竞技场排名:" + rank + "的奖励不存在！");
            return null;
        }
        return mRewards[realRank];
    }

    public ArenaRobotTemplate GetArenaRobotTemplate(int id)
    {
        if(mRobots.ContainsKey(id))
        {
            return mRobots[id];
        }
        return null;
    }


    public List<ArenaFirstRankRewardTemplate> mFirstRewards { get; private set; }
}
