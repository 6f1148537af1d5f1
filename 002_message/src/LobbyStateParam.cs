/*
 * Carries data into a lobby game state as a bag of settable properties with no logic; only the
 * stage move position starts at a non-default value, 0.5.
 */
using UnityEngine;
using System.Collections.Generic;

public class LobbyStateParam : GameStateParam
{
    private GameViewTag mFootStoneViewTag;
    /// <summary>
    /// moveStagePos returns 0.5 until a caller assigns it; nothing here clamps or checks the value.
    /// </summary>
    private float mMoveStagePos = 0.5f; 
    public GameViewTag ViewTag { get; set; }
    /// <summary>
    /// Passes straight through to mFootStoneViewTag; it is kept apart from ViewTag above.
    /// </summary>
    public GameViewTag footStoneViewTag
    {
        get
        {
            return mFootStoneViewTag;
        }
        set 
        {
            mFootStoneViewTag = value;
        }
    }
    public float moveStagePos
    {
        get {
            return mMoveStagePos;
        }
        set
        {
            mMoveStagePos = value;
        }
    }

    public bool hideActivityIcon { get; set; }

    public int SectionId { get; set; }

    public bool willShowPashView { get; set; }

    public int MNewOpen { get; set; }

    public int npcId { get; set; }
    public int levelId { get; set; }

    public int EquipIndex { get; set; }

    public MagicWeaponDuplicate RCarbon { get; set; }

    /// <summary>
    /// RCarbon and Carbon share a type but are independent; setting one leaves the other unchanged.
    /// </summary>
    public MagicWeaponDuplicate Carbon { get; set; }

    public MatchDamageInfo MatchDamInfo { get; set; }

    /// <summary>
    ///  盗宝去友人抢的目标玩家列表
    /// </summary>
    public List<SnatchTreasureTarget> mTargets { get; set; }

    /// <summary>
    /// No constructor creates the lists, so mTargets, mArenaLogInfo and mBossFloorRewards are null
    /// until assigned.
    /// </summary>
    public List<ArenaLogInfo> mArenaLogInfo { get; set; }

    /// <summary>
    ///  盗宝配方信息
    /// </summary>
    public TreasureFormula Formula { get; set; }

    /// <summary>
    ///  盗宝材料信息
    /// </summary>
    public TreasureItem Piece { get; set; }

    public TowerMysticFloor mTowerMysticFloor { get; set; }

    public List<DailyQuestResourceReward> mBossFloorRewards { get; set; }

    public bool mPassFloor { get; set; }

    public WorldBossEndAccount mWorldBossEndAccount { get; set; }
    /// <summary>
    /// The exploring values stay at their defaults until set: null for area and exploringRobString,
    /// false for showExploringReport, zero for exploringRobSliver.
    /// </summary>
    public ExploringArea area { get; set; }
    public bool showExploringReport { get; set; }
    public int exploringRobSliver { get; set; }
    public string exploringRobString { get; set; }
}
