/*
 * Declares the pet duplicate feature: a duplicate list, challenge counters and gold and VIP
 * requirements. Query, buy, start, finish and sweep requests each have a settable callback
 * property. Both counters are get-only, so they change only through the feature's own code.
 */
using System.Collections.Generic;

public interface IPetDuplicate
{
    int GetOpenLevel();

    List<PetDuplicate> mDuplicates { get; }

    //今日已经购买的次数
    int mHasBuyChallengeCount { get; }
    //剩余挑战次数
    int mRemainChallengeCount { get; }
    /// <summary>
    /// 获取购买挑战次数的钱
    /// </summary>
    int GetBuyChallengeNeedGold();
    /// <summary>
    /// 获取一天最大可购买挑战均购买次数
    /// </summary>
    int GetMaxCanBuyChallengeCount();

    /// <summary>
    /// Gives the VIP level needed before SendSweapRequest applies.
    /// </summary>
    int GetSweepNeedVipLevel();
    void SendQueryPetDuplicateInfoRequest();

    OnQueryPetDuplicateInfoCb mOnQueryPetDuplicateInfoCb { get; set; }

    void SendBuyPetDuplicateChallengeCountRequest();

    OnBuyPetDuplicateChallengeCountCb mOnBuyPetDuplicateChallengeCountCb { get; set; }

    void SendStartChallengeDuplicateRequest(int duplicate_id);

    OnStartChallengeDuplicateCb mOnStartChallengeDuplicateCb { get; set; }

    /// <summary>
    /// Match_Result is written with its message namespace because this file does not import it.
    /// </summary>
    void SendFinishChallengeRequest(int duplicate_id,message.Match_Result result);

    OnFinishPetDuplicateChallengeCb mOnFinishPetDuplicateChallengeCb { get; set; }

    void SendSweapRequest(int duplicate_id);

    OnSweapCb mOnSweapCb { get; set; }
}
