/*
 * Friend system state and actions: friend, blacklist and recommendation lists plus daily counters.
 * Request/callback pairs query the lists, give and take stamina, challenge friends, manage the
 * blacklist, search by name and invite users.
 */
using System.Collections.Generic;
using message;

public interface IFriend
{
    bool IsFriendSendAndGiveOpen();
    #region 得到好友信息
    /// <summary>
    /// mCanRecive has a setter, so it can be changed from outside, unlike the counters below it.
    /// </summary>
    bool mCanRecive { get; set; }                 //是否可以领取赠送 
    bool IsInBlackList(long user_id);             //是否在黑名单列表
    List<Friend> mFriendList { get; }             //好友列表
    List<BasePlayerInfo> mBlackList { get; }      //黑名单列表
    List<RecommendUser> mRecommendList { get; }   //推荐列表
    int mHasChanllengeFriendCount { get; }        //已经挑战好友的次数
    int mHasRecivedEnduranceCount { get; }        //已经接受体力赠送的次数
    #endregion
    #region 获取好友信息
    void SendQueryFriendInfoRequest();
    OnQueryFriendInfoCb mOnQueryFriendInfoCb { get; set; }
    #endregion
    #region 获取推荐
    void SendGetRecommendRequest();
    OnGetRecommendCb mOnGetRecommendCb { get; set; }
    #endregion
    #region 黑名单查询
    void SendQueryBalckRequest();
    OnQueryBalckCb mOnQueryBalckCb { get; set; }
    #endregion
    #region 领取体力赠送
    /// <summary>
    /// Taking and giving stamina both target a user by long id, but they are separate requests with
    /// separate callbacks.
    /// </summary>
    void SendTakeFriendEnduranceRequest(long user_id);
    OnTakeFriendEnduranceCb mOnTakeFriendEnduranceCb { get; set; }
    #endregion
    #region 赠送体力赠送
    void SendGiveFriendEnduranceRequest(long user_id);
    OnGiveFriendEnduranceCb mOnGiveFriendEnduranceCb { get; set; }
    #endregion
    #region 好友切磋
    void SendStartChallengeFriendRequest(long firend_id);
    OnStartChallengeFriendCb mOnStartChallengeFriendCb { get; set; }
    /// <summary>
    /// Takes a challenge_id rather than the friend id used to start, plus the Match_Result and the
    /// replay as raw bytes.
    /// </summary>
    void SendFinishChallengeFriendRequest(long challenge_id, Match_Result result, byte[] replay);
    OnFinishChallengeFriendCb mOnFinishChallengeFriendCb { get; set; }
    #endregion
    #region 添加对方到黑名单
    void SendAddBlackRequest(long user_id);
    OnAddBlackCb mOnAddBlackCb { get; set; }
    #endregion
    #region 删除对方好友
    void SendRemoveFriendRequest(long user_id);
    OnRemoveFriendCb mOnRemoveFriendCb { get; set; }
    #endregion
    #region 根据名字查找推荐
    void SendGetRecommendByNameRequest(string name);
    OnGetRecommendByNameCb mOnGetRecommendByNameCb { get; set; }
    #endregion
    #region 添加某个推荐好友
    void SendInviteUserToFriendRequest(long user_id);
    OnInviteUserToFriendCb mOnInviteUserToFriendCb { get; set; }
    #endregion
    #region 移除黑名单
    void SendRemoveBlackRequest(long user_id);
    OnRemoveBlackCb mOnRemoveBlackCb { get; set; }
    #endregion
    #region 得到好友详细详细信息
    /// <summary>
    /// Takes a long user_id. Its callback shares the OnQueryUserDetialInfoCB type with the other
    /// detail lookups.
    /// </summary>
    void SendQueryPlayerDetailInfoRquest(long user_id);
    OnQueryUserDetialInfoCB mOnQueryPlayerDetailInfoCb { get; set; }
    #endregion
}
