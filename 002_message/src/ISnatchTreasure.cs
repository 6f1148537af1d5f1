/*
 * Declares callback delegates and the contract of a treasure-snatch module. Its request methods
 * are keyed by formula id and chip id, and each one sits beside a settable delegate property with
 * a matching name stem. The interface also exposes read-only formula and log lists and two
 * settable state values, a new-log flag and an avoid-war end time.
 */
using UnityEngine;
using System.Collections.Generic;
using message;

public delegate void OnComposeTreasureCB(int error_code, Treasure t, int count);
public delegate void OnAvoidWarCb(int error_code);

public delegate void OnReplayPlayOneStepCB(Common_Match_Info_OneStep step);

public interface ISnatchTreasure : ITemplateModule, IPveSceneOpenLevel
{
    List<TreasureFormula> mTreasureFormulaList { get; }
    List<SnatchTreasureLogInfo> mLogs { get; }
    TreasureItem GetTreasureItem(int id);
    bool mHasNewLog { get; set; }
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
    /// Takes the same formula id, chip id, target type and target id as
    /// SendStartSnatchTreasureRequest, followed by the match result and the replay as raw bytes.
    /// </summary>
    void SendFinishSnatchTreasureRequest(int formula_id, int chip_id, SnatchTreasureTargetType type, long target_id, Match_Result result, byte[] replay);
    void SendMultiSnatchTreasureRequest(int formula_id, int chip_id, long target_id);
    /// <summary>
    /// Calls that omit item_id pass 0.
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
