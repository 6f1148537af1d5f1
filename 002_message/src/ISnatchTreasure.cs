using UnityEngine;
using System.Collections.Generic;
using message;

/// <summary>
/// Every callback here takes the server's result code first, so a handler can check it before
/// touching any other argument.
/// </summary>
public delegate void OnQueryTreasureFormulaInfoCB(int error_code);
public delegate void OnQueryTreasureChipTargetInfoCB(int error_code);
public delegate void OnComposeTreasureCB(int error_code, Treasure t, int count);
public delegate void OnStartSnatchTreasureChallengeCB(int error_code, SnatchTreasureTargetType type, long target_id);
/// <summary>
/// Carries the new log id and both the pre-show reward and the resource reward, plus the damage
/// values, so the result screen can be drawn from this one call.
/// </summary>
public delegate void OnFinishSnatchTreasureChallengeCB(int error_code, long new_log_id, SnatchTreasurePreShowRewardInfo rewardInfo, ResourceRewardInfo rs, SnatchTreasureTargetType type, int damage_param, int damage_money);
/// <summary>
/// The count argument tells the handler how many snatch rounds this single reply covers.
/// </summary>
public delegate void OnMultiSnatchTreasureCB(int error_code, SnatchTreasurePreShowRewardInfo reward, ResourceRewardInfo rs, SnatchTreasureTargetType type, int damage_param, int count);
public delegate void OnAvoidWarCb(int error_code);
public delegate void OnQueryLogCB(int error_code, SnatchTreasureTargetType target_type, int target_id);
/// <summary>
/// Fired when a replay finishes; opp is the opponent shown on the end screen.
/// </summary>
public delegate void OnReplayEndCB(int ret_code, MatchType type, bool isWin, TargetInfo opp);

/// <summary>
/// Raised once for each recorded step while a replay plays back.
/// </summary>
public delegate void OnReplayPlayOneStepCB(Common_Match_Info_OneStep step);

/// <summary>
/// Client side of treasure snatching. Requests go out through the Send methods, and each reply
/// comes back through the matching callback property.
/// </summary>
public interface ISnatchTreasure : ITemplateModule, IPveSceneOpenLevel
{
    List<TreasureFormula> mTreasureFormulaList { get; }
    List<SnatchTreasureLogInfo> mLogs { get; }
    TreasureItem GetTreasureItem(int id);
    bool mHasNewLog { get; set; }
    /// <summary>
    /// A time value for when the player's protection from being snatched runs out.
    /// </summary>
    int mAvoidWarEndTime { get; set; }
    void PlayReplay();
    int GetJumpNeedVipLevel();
    int GetOpenLevel();
    int GetAvoidWarNeedGold();
    void SendQueryTreasureFormulaInfoRequest();
    void SendQueryTreasureChipTargetInfoRequest(int formula_id, int chip_id);
    void SendComposeTreasureChipRequest(int formula_id, int count);
    void SendStartSnatchTreasureRequest(int formula_id, int chip_id, SnatchTreasureTargetType type, long target_id);
    /// <summary>
    /// The result and the replay bytes of a battle fought locally are sent up together in this
    /// call.
    /// </summary>
    void SendFinishSnatchTreasureRequest(int formula_id, int chip_id, SnatchTreasureTargetType type, long target_id, Match_Result result, byte[] replay);
    void SendMultiSnatchTreasureRequest(int formula_id, int chip_id, long target_id);
    /// <summary>
    /// With the default item_id of 0 no item id is passed, which differs from naming a specific
    /// item.
    /// </summary>
    void SendAvoidWarRequest(int item_id = 0);
    void SendQueryLogRequest();
    void SendStartReplayRequest(long replay_id);
    OnQueryTreasureFormulaInfoCB mOnQueryTreasureFormulaInfoCB { get; set; }
    OnQueryTreasureChipTargetInfoCB mOnQueryTreasureChipTargetInfoCB { get; set; }
    OnComposeTreasureCB mOnComposeTreasureCB { get; set; }
    OnStartSnatchTreasureChallengeCB mOnStartSnatchTreasureChallengeCB { get; set; }
    OnFinishSnatchTreasureChallengeCB mOnFinishSnatchTreasureChallengeCB { get; set; }
    OnMultiSnatchTreasureCB mOnMultiSnatchTreasureCB { get; set; }
    OnAvoidWarCb mOnAvoidWarCb { get; set; }
    OnQueryLogCB mOnQueryLogCB { get; set; }
    OnReplayEndCB mOnReplayEndCB { get; set; }
}
