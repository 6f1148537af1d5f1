/*
 * Declares three result callbacks and the contract of a tower module with normal floors, mystic
 * floors, sweeps, resets and a rank list. Floor state is exposed through read-only lists and
 * counters, and mCurFloor is the only settable one. Each Send...Request method sits next to a
 * delegate property with a matching name. Gold prices and daily purchase limits come from Get...
 * methods rather than properties.
 */
using UnityEngine;
using message;
using System.Collections.Generic;

public delegate void OnBuyNormalFloorChallengeCountCb(int error_code);
public delegate void OnBuyMysticCb(int error_code);
public delegate void OnQueryPlayerInfoCb(int error_code);

public interface ITower : ITemplateModule, IPveSceneOpenLevel
{
    TowerFloor mCurFloor { get; set; }
    int mSweepEndTime { get; }
    TowerFloor mSweepTargetFloor { get; }
    int mRemainResetCount { get; }
    List<TowerFloor> mTowerFloorList { get; }
    List<TowerFloorReward> mTowerRewardList { get; }
    List<TowerMysticFloor> mMysticTowerList { get; }
    int mHistoryFloorNum { get; }
    int mRank { get; }
    int GetTowerOpenLevel();
    int GetTowerNormalFloorOneDayCanBuyCount();
    int GetTowerMysticFloorOneDayCanBuyCount();
    int GetTowerResetOneDayCanBuyCount();
    int mTowerHasBuyResetCount { get; }
    int GetTowerResetNeedGold();
    int GetTowerNormalFloorBuyNeedGold();
    int GetTowerSweepNeedGold();
    int mMysticHasBuyCount { get; }
    int GetMysticBuyNeedGold();
    void SendQueryTowerInfoRequest();
    OnQueryTowerInfoCb mOnQueryTowerInfoCb { get; set; }
    void SendStartChallengeNormalFloorRequest(int floor_id);
    OnStartChallengeNormalFloorCb mOnStartChallengeNormalFloorCb { get; set; }
    void SendFinishChallengeNormalFloorRequest(int floor_id, Match_Result result);
    OnFinishChallengeNormalFloorCb mOnFinishChallengeNormalFloorCb { get; set; }
    void SendBuyNormalFloorChallengeCountRequest(int floor_id);
    OnBuyNormalFloorChallengeCountCb mOnBuyNormalFloorChallengeCountCb { get; set; }
    void SendResetTowerRequest();
    OnResetTowerCb mOnResetTowerCb { get; set; }
    void SendGoldTowerResetRequest();
    OnGoldTowerResetCb mOnGoldTowerResetCb { get; set; }
    /// <summary>
    /// Sweeping uses three requests, a start that takes the target floor id and two finish
    /// variants, one plain and one paid, and each has its own callback.
    /// </summary>
    void SendStartSweepRequest(int target_floor_id);
    OnStartSweepCb mOnStartSweepCb { get; set; }
    void SendFinishSweepRequest();
    OnFinishSweepCb mOnFinishSweepCb { get; set; }
    void SendPayFinishSweepRequest();
    OnPayFinishSweepCb mOnPayFinishSweepCb { get; set; }
    void SendStartChallengeMysticRequest(int mystic_id);
    OnStartChallengeMysticCb mOnStartChallengeMysticCb { get; set; }
    /// <summary>
    /// Unlike SendFinishChallengeNormalFloorRequest, this finish call also carries drop_value and
    /// useCatchMagicWeapon ahead of the match result.
    /// </summary>
    void SendFinishMysticRequest(int mystic_id, int drop_value, bool useCatchMagicWeapon, Match_Result result);
    OnFinishMysticCb mOnFinishMysticCb { get; set; }
    void SendBuyMysticRequest();
    OnBuyMysticCb mOnBuyMysticCb { get; set; }
    void SendGetTowerRankInfoRequest();
    OnQueryTowerRankCb mOnQueryTowerRankCb { get; set; }
    void SendQueryUserDetialInfoRequest(long user_id);
    /// <summary>
    /// IWorldBoss declares a property with this same name and type, as it does mRank. A class
    /// implementing both interfaces with one public property would share a single callback between
    /// them, and explicit interface implementation keeps the two apart.
    /// </summary>
    OnQueryUserDetialInfoCB mOnQueryUserDetialInfoCB { get; set; }
}
