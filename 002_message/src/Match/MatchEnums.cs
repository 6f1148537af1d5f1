/*
 * Battle enums for buffs, effects, hit results, match events, player roles and player states.
 * Every enum here names a zero value, and several also name -1 as Invalid or None. Because C#
 * enums default to 0, a zeroed field in those enums holds the first real member, not the -1 one.
 * HitDamageType leaves gaps in its numbering. The two LogicPlayer effect enums end in a Count
 * member equal to the number of real entries.
 */
namespace Match
{
    internal enum BuffEffectDamageHitType
    {
        BEDHT_Crit = 0,
        BEDHT_Parry = 1,
        BEDHT_NormalHit = 2
    }

    public enum BuffEventRemoveType
    {
        BERT_None = 0,
        BERT_TotalDamage = 1,
        BERT_SkillAttack = 2
    }

    public enum BuffTargetType
    {
        /// <summary>
        /// A default-initialized BuffTargetType is BTT_Self, not BTT_Invalid.
        /// </summary>
        BTT_Invalid = -1,
        BTT_Self = 0,
        BTT_Enemy = 1
    }

    public enum BuffType
    {
        BT_Normal = 0,
        BT_MainHalo = 1,
        BT_ViceHalo = 2,
        BT_Control = 3,
        BT_Transform = 4
    }

    public enum EffectType
    {
        /// <summary>
        /// ET_None is -1, so a zeroed field reads as ET_PhysicalDamageAvoid rather than None.
        /// </summary>
        ET_None = -1,
        ET_PhysicalDamageAvoid = 0,
        ET_MagicDamageAvoid = 1,
        ET_AddHP = 2,
        ET_PhysicalDamage = 3,
        ET_MagicDamage = 4,
        ET_BreakAvoid = 5,
        ET_Control = 6,
        ET_Relive = 7,
        ET_Summon = 8,
        ET_ReflexDamage = 9,
        ET_Miss = 10,
        ET_AddAttackPercent = 11,
        ET_AddMagicDefencePercent = 12,
        ET_AddPhyDefencePercent = 13,
        ET_ReduceAttackOtherDamage = 14,
        ET_AddBeAttackDamage = 15,
        ET_AbsorbDamage = 16,
        ET_PercentAddHp = 17,
        ET_AddAttackParam = 18,
        ET_REduceAttackParam = 19,
        ET_AddCritDamage = 20,
        ET_AvoidCrit = 21,
        ET_AddCritPort = 22
    }

    public enum FightPlayerStatus
    {
        FPS_Wait = 0,
        FPS_Move = 1,
        FPS_UseSkill = 2,
        FPS_Control = 3
    }

    /// <summary>
    /// Values 2 and 9 are not named here, so casting those integers gives unnamed values.
    /// </summary>
    public enum HitDamageType
    {
        HDT_Critical = 0,
        HDT_Block = 1,
        HDT_Normal = 3,
        HDT_Miss = 4,
        HDT_MagicAvoid = 5,
        HDT_PhysicalAvoid = 6,
        HDT_Catch = 7,
        HDT_Reflex = 8,
        HDT_AddHp = 10
    }

    public enum HpChangeReasonType
    {
        HCRT_MagicDamage = 0,
        HCRT_PhyDamage = 1,
        HCRT_AddHp = 2
    }

    public enum LogicPlayerDynamicEffectType
    {
        LPDET_AbsorbDamage = 0,
        LPDET_Relive = 1,
        LPDET_Summon = 2
    }

    public enum LogicPlayerFloatEffectType
    {
        /// <summary>
        /// Entries 0 to 10 make 11 members, matching LPFET_Count = 11. Count can size an array
        /// indexed by this enum, but Invalid (-1) falls outside that range and must be excluded
        /// before indexing.
        /// </summary>
        LPFET_Invalid = -1,
        LPFET_AddAttackPercent = 0,
        LPFET_AddMagicDefencePercent = 1,
        LPFET_AddPhyDefencePercent = 2,
        LPFET_ReduceAttackOtherDamage = 3,
        LPFET_AddBeAttackDamage = 4,
        LPFET_Miss = 5,
        LPFET_ReflexDamage = 6,
        LPFET_AddAttackParam = 7,
        LPFET_ReduceAttackParam = 8,
        LPFET_AddCritDamage = 9,
        LPFET_CritAdd = 10,
        LPFET_Count = 11
    }

    public enum LogicPlayerIntEffectType
    {
        /// <summary>
        /// Same layout as the float enum: entries 0 to 3 and LPIET_Count = 4.
        /// </summary>
        LPIET_Invalid = -1,
        LPIET_PhysicalDamageAvoid = 0,
        LPIET_MagicDamageAvoid = 1,
        LPIET_BreakAvoid = 2,
        LPIET_AvoidCrit = 3,
        LPIET_Count = 4
    }

    public enum MagicWeaponHelpBuffType
    {
        MWHBT_None = 0,
        MWHBT_Monster = 1,
        MWHBT_God = 2,
        MWHBT_Buddha = 3
    }

    public enum MatchEventType
    {
        MET_HpChange = 0,
        MET_ConsumeMagic = 1,
        MET_AddBuff = 2,
        MET_AddMagic = 3,
        MET_PlayerDead = 4,
        MET_FightBegin = 5
    }

    public enum MatchPlayerType
    {
        MPT_Main = 0,
        MPT_Normal = 1,
        MPT_Summon = 2,
        MPT_Pet = 3,
        MPT_Reinforce = 4,
        MPT_NormalAssist = 5,
        MPT_CoupleAssist = 6
    }

    internal enum MatchStatus
    {
        MS_Matching = 0,
        MS_End = 1,
        MS_Wait = 2,
        MS_Wait_Next_Battle = 3
    }

    internal enum NoUseSkillReason
    {
        NUSR_CanUse = 0,
        NUSR_Dist = 1
    }

    /// <summary>
    /// Only two camps exist, 0 and 1, so one side can be turned into the other as 1 minus the
    /// value.
    /// </summary>
    public enum PlayerCamp
    {
        PC_USER = 0,
        PC_ENMY = 1
    }

    public enum PlayerDropType
    {
        PDT_Chip = 0,
        PDT_Card = 1
    }
}
