/*
 * Declares two callbacks and the contract of a world-boss module. It offers read-only views of the
 * current boss, its fight status, rank, in-fight info and end info, plus a settable auto-fight
 * flag and price and limit getters. Query, start, inspire, challenge, cooldown purchase and
 * ranking each use a request method paired with a settable callback.
 */
using UnityEngine;
using System.Collections.Generic;
using message;


public delegate void OnBuyChallengeCdCb(int ret, WorldBossEndAccount endReward);
/// <summary>
/// Both values are long, so hit points above int.MaxValue (2147483647) are representable.
/// </summary>
public delegate void OnBossHpChange(long curHp, long maxHp);

public interface IWorldBoss : ITemplateModule, IPveSceneOpenLevel
{
    WorldBoss mCurWorldBoss { get; }
    WorldBossStatus mInFight { get; }
    int mRank { get; }
    WorldBossInFightInfo mInFighInfo { get; }
    WorldBossEndInfo mEndInfo { get; }

    bool mIsAutoFight { get; set; }

    int GetOpenLevel();
    /// <summary>
    /// Begin and end times come back through out parameters rather than a return value.
    /// </summary>
    void GetOpenTime(out int beginTime, out int endTime);

    int GetBuyAttackCdNeedGold();
    int GetGoldInspireNeedGold();
    int GetGoldInspireAddDamage();
    int GetSilverInspireNeelSilver();
    int GetSilverInspireAddDamage();
    int GetInspireMaxAdd();
    int GetAutoFightNeedVipLevel();

    List<WorldBossRankRewardTemplate> mWorldBossRankReward { get; }
    List<DailyQuestResourceReward> mKillReward { get; }

    void SendQueryBossInfoRequest();
    OnQueryBossInfoCb mOnQueryBossInfoCb { get; set; }
    void SendStartWorldBossRequest();
    OnStartWorldBossCb mOnStartWorldBossCb { get; set; }
    void SendRefreshBossDamageRequest();
    OnRefreshBossDamageCb mOnRefreshBossDamageCb { get; set; }
    void SendInspireRequest(bool silver);
    OnInspireCb mOnInspireCb { get; set; }
    void SendStartChallengeBossRequest();
    OnStartChallengeBossCb mOnStartChallengeBossCb { get; set; }
    void SendFinishChallengeBossRequest(Match_Result res);
    OnFinishChallengeBossCb mOnFinishChallengeBossCb { get; set; }
    void SendBuyChallengeCdRequest();
    OnBuyChallengeCdCb mOnBuyChallengeCdCb { get; set; }
    void SendQueryBossRankInfoRequest();
    OnQueryBossRankInfoCb mOnQueryBossRankInfoCb { get; set; }
    void SendQueryPlayerDetialInfoRequest(long user_id);
    OnQueryUserDetialInfoCB mOnQueryUserDetialInfoCB { get; set; }

}
