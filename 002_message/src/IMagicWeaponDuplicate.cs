/*
 * Declares the magic weapon duplicate feature. It holds normal and random duplicate lists, server
 * buffs and a double-reward window set by begin and end times. It counts challenges: remaining
 * challenges are get-only, while the bought count is settable. Start and finish level requests,
 * buying, ranking, buffs and signatures each have a settable callback property.
 */
using System.Collections.Generic;

public interface IMagicWeaponDuplicate
{
    bool mLobbyShow { get; set; }
    int mDoubleBeginTime { get; set; }

    int mDoubleEndTime { get; set; }

    /// <summary>
    /// The interface exposes no result from this check, so callers see its effect only through the
    /// other members.
    /// </summary>
    void CheckDuplicateStatus();
    List<MagicWeaponDuplicate> mNormalDuplicateList { get; }
    List<MagicWeaponDuplicate> mRandDuplicateList { get; }
    List<ServerBuff> mServerBuffList { get; }

    MagicWeaponDuplicateTemplate GetMagicWeaponDuplicateTemplate(int template_id);

    /// <summary>
    /// Despite the method name, the parameter is called magic_weapon_duplicate_id.
    /// </summary>
    MagicWeaponDuplicate GetMagicWeaponDuplicateByMagicWeaponId(int magic_weapon_duplicate_id);

    int mRemainChallengeCount { get; }

    int mHasBuyChallengeCount { get; set; }

    /// <summary>
    /// Declared next to mHasBuyChallengeCount, which is settable, and GetBuyChallengeNeedGold.
    /// </summary>
    int GetTodayCanBuyChallengeCount();

    int GetOpenLevel();

    int GetBuyChallengeNeedGold();

    void SendQueryMagicWeaponDuipicateInfoRequest();

    OnQueryMagicWeaponDuipicateInfoCb mOnQueryMagicWeaponDuipicateInfoCb { get; set; }

    /// <summary>
    /// Takes three ids: the duplicate, an item and a universal id.
    /// </summary>
    void SendComposeChipRequest(int magic_weapon_duplicate_id, int item_id, int universal_id);

    OnComposeChipCB mOnComposeChipCB { get; set; }

    void SendBuyChallengeCountRequest();
    OnBuyChallengeCountCB mOnBuyChallengeCountCB { get; set; }

    void SendQueryRankRequest(int duplicate_id);

    OnQueryRankCB mOnQueryRankCB { get; set; }

    /// <summary>
    /// A level is addressed by the duplicate id together with the level id, and the finish request
    /// below uses the same pair.
    /// </summary>
    void SendStartChallengeDuplicateLevelRequest(int duolicate_id, int level_id);

    OnStartChallengeDuplicateLevelCB mOnStartChallengeDuplicateLevelCB { get; set; }

    /// <summary>
    /// The result type is written in full as message.Match_Result because this file has no using
    /// message.
    /// </summary>
    void SendFinishChallengeDuplicateLevelRequest(int duolicate_id, int level_id,message.Match_Result result);

    OnFinishChallengeDuplicateLevelCB mOnFinishChallengeDuplicateLevelCB { get; set; }

    void SendOpenServerBuffRequest(ServerBuffType t);

    OnOpenServerBuffCB mOnOpenServerBuffCB { get; set; }

    /// <summary>
    /// Needs both the long player id and the duplicate whose rank list the player came from.
    /// </summary>
    void SendQueryRankPlayerInfoRequest(long user_id,int duplicate_id);

    OnQueryQueryRankPlayerInfoCB mOnQueryQueryRankPlayerInfoCB { get; set; }

    void SendChangeSignatureRequest(int duplicate_id,string signature);
    OnChangeSignatureCB mOnChangeSignatureCB { get; set; }
}
