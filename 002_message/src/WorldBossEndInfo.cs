/*
 * Holds display data about the previous world boss fight. ShowUserInfo pairs a player's name with
 * their main general template. WorldBossEndInfo keeps the ranked players and the killer, which the
 * module refills after calling Reset.
 */
using System.Collections.Generic;

public class ShowUserInfo
{
    public ShowUserInfo(GeneralsTemplate t, string name)
    {
        mGeneralsTemplate = t;
        mName = name;
    }

    //主将信息
    public GeneralsTemplate mGeneralsTemplate
    {
        get;
        private set;
    }

    //玩家名字
    public string mName
    {
        get;
        private set;
    }
}

//上次的世界boss 奖励信息
public class WorldBossEndInfo
{
    public WorldBossEndInfo()
    {
        mLastFightRankUser = new List<ShowUserInfo>();
    }

    /// <summary>
    /// Clears the existing list in place and drops the killer, so a refill never appends to stale
    /// entries.
    /// </summary>
    public void Reset()
    {
        mLastFightRankUser.Clear();
        mLastKillUser = null;
    }

    //上次战斗前三排名玩家信息
    public List<ShowUserInfo> mLastFightRankUser
    {
        get;
        set;
    }

    //上次战斗击杀玩家，无击杀时为null
    public ShowUserInfo mLastKillUser
    {
        get;
        set;
    }
}
