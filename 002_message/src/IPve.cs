/*
 * Declares the PVE campaign. InitPveInfoByServer loads server progress, which is organised as
 * sections holding NPCs holding levels, with star totals and rewards. Challenge, multi-fight,
 * reset and rank requests each have a settable callback property. Several Generate methods turn
 * templates into Match player, team and assist data for the match code.
 */
using System.Collections.Generic;
using Match;

public interface IPve
{
    bool mOpenNpc { get; set; }
    int GetNoCdVipLevel();

    void SendGetUserAllPveInfoRequest();
    /// <summary>
    /// Takes the server's message.Pve_info, written with its namespace because only Match is
    /// imported here.
    /// </summary>
    void InitPveInfoByServer(message.Pve_info pve_info);

    int GetPveSectionCount();

    /// <summary>
    /// Takes a position in the section list, while GetSectionById takes a section id, so the two
    /// must not be mixed.
    /// </summary>
    PveSection GetPveSection(int index);

    List<PveSection> mPveSections { get; }

    int GetAllSectionStar();

    /// <summary>
    /// A level is addressed by section id, NPC id and level id together, and the lookups below use
    /// the same three-part key.
    /// </summary>
    void SendStartPveChallengeRequest(int section_id, int npc_id, int level_id);

    /// <summary>
    /// Like the start request, but with a count for repeated fights.
    /// </summary>
    void SendMultiPveFightRequest(int section_id,int npc_id,int level_id,int count);

    /// <summary>
    /// The star value picks which star reward of the section to take.
    /// </summary>
    void SendTakeSectionRewardRequest(int section_id, int star);

    void SendQueryPveChallengeCountRequest();

    PveLevel GetPveLevelById(int section_id, int npc_id, int level_id);

    PveNpc GetPveNpcById(int section_id, int npc_id);

    PveSection GetSectionById(int section_id);

    PveLevelTemplate GetPveLevelTemplate(int template_id);

    PvePlayerTemplate GetPvePlayerTemplate(int player_id);

    int GetNpcSectionId(int npc_id);

    void CheckSectionLocked();

    /// <summary>
    /// Returns an error code rather than a bool, so callers can tell why a level is refused.
    /// </summary>
    CanChallengLevelErrorCode CanChallengePveLevel(int section_id, int npc_id, int level_id);

    int mLastFightTime { get; }

    void SendResetNpcChallengeCount(int section_id, int npc_id);

    void SendResetMultiChallengeTime();

    OnStartChallengeCB mOnStartChallengeCB { get; set; }

    OnFinishChallengeCB mOnFinishChallengeCB { get; set; }

    OnMultiFightCB mOnMultiFightCB { get; set; }

    OnTakeStarRewardCB mOnTakeStarRewardCB { get; set; }

    OnResetNpcChanllengeCount mOnResetNpcChanllengeCountCB { get; set; }

    OnResetMultiChallengeTime mOnResetMultiChallengeTimeCB { get; set; }

    OnGetAllPveInfoCB mOnGetAllPveInfoCB { get; set; }

    OnQueryPveChallengeCountCB mOnQueryPveChallengeCountCB { get; set; }

    void GenerateUserMatchPlayerInfo(MatchInputHomeTeam infos);

    /// <summary>
    /// Defaults give hasPass true, drop_player -1 and a drop type of PlayerDropType.PDT_Card, so a
    /// plain call passes only the template and the away-team input.
    /// </summary>
    void GeneratePveLevelMatchPlayerInfo(PveLevelTemplate t, Match.MatchInputAwayTeam infos,bool hasPass = true, int drop_player = -1, Match.PlayerDropType drop_type = PlayerDropType.PDT_Card);

    Match.PlayerInfo GeneratePlayerInfoByGeneralsTemplate(PvePlayerTemplate t);

    /// <summary>
    /// This overload builds from a GeneralsTemplate plus a position, level and god magic weapon
    /// values, instead of from a PvePlayerTemplate.
    /// </summary>
    Match.PlayerInfo GeneratePlayerInfoByGeneralsTemplate(GeneralsTemplate g_t,int pos,int lev,int godMagicWeapon,int godMagicWeaponLevel);

    void SendQueryRankInfoRequest();

    OnQueryRankInfoCB mOnQueryRankInfoCB { get; set; }

    void SendQueryRankPlayerDetailRequest(long user_id);

    OnQueryUserDetialInfoCB mOnQueryUserDetialInfoCB { get; set; }

    MainPlayerInfo GenerateMainPlayerInfo(PvePlayerTemplate t);
    NormalAssistInfo GenerateNormalAssistInfo(GeneralsTemplate t,int advance_level,int assist_pos);
    /// <summary>
    /// Couple assists take a couple level and a train count, while normal assists take an advance
    /// level and an assist position.
    /// </summary>
    Match.CoupleAssistInfo GenerateCoupleAssistInfo(GeneralsTemplate t,int couple_level,int train_count);
}
