/*
 * Declares a repeatable challenge mode. It has read-only counts of remaining and bought attempts,
 * an opening check, and four request/callback pairs: query state, start a challenge, finish it and
 * buy more attempts. Each Send method returns void, so a result can only reach the caller through
 * the settable callback property declared beside it.
 */
using System.Collections.Generic;
using message;

public interface ICatchMonsterDuplicate
{
    //遭遇副本（捉妖副本）
    #region 得到较多属性
    bool IsOpen();
    List<CatchMonsterDuplicate> mDuplicates { get; }                             //副本列表
    int GetOpenLevel();                                                          //开启等级
    int mRemainChallengeCount { get; }                                           //剩余挑战次数
    int mHasBuyChallengeCount { get; }                                           //已经购买的挑战次数
    int GetMaxCanBuyChallengeCount();                                            //得到最多能购买的次数
    int GetBuyChallengeNeedGold();                                               //得到继续购买需要的元宝
    #endregion
    #region 获取捉妖信息
    void SendQueryCatchMonsterDuplicateInfoRequest();
    OnQueryCatchMonsterDuplicateInfoCb mOnQueryCatchMonsterDuplicateInfoCb { get; set; }
    #endregion
    #region 开始捉妖副本挑战
    void SendStartChallengeCatchMonsterDuplicateRequest(int duplicate_id);
    OnStartChallengeCatchMonsterDuplicateCb mOnStartChallengeCatchMonsterDuplicateCb { get; set; }
    #endregion
    #region 完成捉妖副本挑战
    /// <summary>
    /// Takes the duplicate_id given to the start request plus the fight outcome as a message
    /// Match_Result. drop_value and useCatchMagicWeapon travel with it, and no range for them is
    /// fixed in this interface.
    /// </summary>
    void SendFinishCatchMonsterDuplicateRequest(int duplicate_id, int drop_value, bool useCatchMagicWeapon, Match_Result result);
    OnFinishCatchMonsterDuplicateCb mOnFinishCatchMonsterDuplicateCb { get; set; }
    #endregion
    #region 购买捉妖挑战次数
    void SendBuyCatchMonsterDuplicateChallengeCountRequest();
    OnBuyCatchMonsterDuplicateChallengeCountCb OnBuyCatchMonsterDuplicateChallengeCountCb { get; set; }
    #endregion
}
