/*
 * Defines the client side of a guild system: name, id and position fields, cost and limit getters,
 * and template lookups. A long set of request/callback pairs covers joining, membership
 * management, buildings, applications, news, ranking, shops, worship and the message board. Every
 * Send method returns void, so each result reaches the caller only through the callback property
 * declared with it.
 */
using System.Collections.Generic;
using message;
using UnityEngine;

public interface IFaction
{
    bool IsOpen();
    /// <summary>
    /// OnLeaveFaction is a plain method with no callback, separate from SendQuitFactionRequest,
    /// which answers through OnQuitFactionCb.
    /// </summary>
    void OnLeaveFaction();
    #region 得到自己阵营的信息

    /// <summary>
    /// Name, id and position have public setters, unlike mFactionInfo and mQueryFactionList, which
    /// are read-only.
    /// </summary>
    string mFactionName { get; set; }                                                    //门派名称
    int mFactionId { get; set; }                                                         //门派Id
    FactionPosition mFactionPos { get; set; }                                            //门派位置
    bool IsInFaction();                                                                  //门派中
    int GetOpenLevel();                                                                  //开启等级
    int GetCreateFactionNeedGold();                                                      //创建门战需要的元宝数量
    int GetChangeFactionNameNeedGold();                                                  //修改门战需要的元宝数量
    int GetFactionMaxViceLeaderCount();                                                  //得到最大的副盟主的数量
    int mCanAddFactionTime { get; }                                                      //可以加入门派的时间
    MyFactionInfo mFactionInfo { get; }                                                  //门派信息
    List<QueryFactionInfo> mQueryFactionList { get; }                                    //查找的门派列表
    FactionLevelTemplate GetFactionLevelTemplate(int lev);                               //得到对应等级的模板
    List<FactionBuildTemplate> GetFactionBuildTemplate();                                //得到门派建筑模板
    List<FactionNormalCommodityTemplate> GetFactionNormalCommoditys();  //得到门派普通商店物品
    List<FactionRespectRewardTemplate> GetFactionRespectRewards();
    #endregion

    #region 进入门派
    void SendQueryFactionInfoRequest();
    OnQueryFactionInfoCb mOnQueryFactionInfoCb { get; set; }
    #endregion
    #region 创建门派
    void SendCreateFactionRequest(string name);
    OnCreateFactionCb mOnCreateFactionCb { get; set; }
    #endregion
    #region 搜索门派
    void SendFindFactionByNameRequest(string name);                                                //通过名字查找门派
    OnFindFactionByNameCb mOnFindFactionByNameCb { get; set; }
    #endregion
    #region 申请加入门派
    /// <summary>
    /// faction_id names the target guild. apply is an int rather than a bool, so it can carry more
    /// than two values.
    /// </summary>
    void SendJoinApplyFactionRequest(int faction_id, int apply);                                   //加入门派申请
    OnJoinApplyFactionCb mOnJoinApplyFactionCb { get; set; }
    #endregion
    #region 门派大厅
    void SendQueryFactionHallInfoRequest();                                                        //门派大厅
    OnQueryFactionHallInfoCb mOnQueryFactionHallInfoCb { get; set; }
    #endregion
    #region 门派成员信息
    void SendQueryFactionMemberInfoRequest();                                                       //查询成员信息
    OnQueryFactionMemberInfoCb mOnQueryFactionMemberInfoCb { get; set; }
    /// <summary>
    /// Detail lookups share the OnQueryUserDetialInfoCB delegate type with chat, friends and the
    /// guild instance, each under its own property.
    /// </summary>
    void SendQueryMemberDetailInfoRequest(long id);                                                 //查询成员详细信息
    OnQueryUserDetialInfoCB mOnQueryPlayerDetailInfoCb { get; set; }
    /// <summary>
    /// Member actions take the target's long user_id, the same id type the detail query uses.
    /// </summary>
    void SendSetViceLeaderRequest(long user_id);                                                    //授予副盟主
    OnSetViceLeaderCb mOnSetViceLeaderCb { get; set; }
    void SendUnsetViceLeaderRequest(long user_id);                                                  //撤销副盟主
    OnUnsetViceLeaderCb mOnUnsetViceLeaderCb { get; set; }
    void SendKickMemberRequest(long user_id);                                                       //踢出门派
    OnKickMemberCb mOnKickMemberCb { get; set; }
    void SendQuitFactionRequest();                                                                  //门派主动离开门派
    OnQuitFactionCb mOnQuitFactionCb { get; set; }
    void SendChangeFactionLeaderRequest(long target_id);                                            //修改盟主
    OnChangeFactionLeaderCb mOnChangeFactionLeaderCb { get; set; }
    /// <summary>
    /// The change request names the new target_id, while this one takes leader_id.
    /// </summary>
    void SendReplaceFactionLeaderRequest(long leader_id);                                           //代理盟主
    OnReplaceFactionLeaderCb mOnReplaceFactionLeaderCb { get; set; }
    void SendChangeFactionNoticeRequest(string notice);                                             //修改宗旨
    OnChangeFactionNoticeCb mOnChangeFactionNoticeCb { get; set; }
    #endregion
    #region 门派建筑
    /// <summary>
    /// Building is requested by build_lev but upgrading by FactionBuildType, so the two calls pick
    /// what to act on in different ways.
    /// </summary>
    void SendBuildFactionRequest(int build_lev);                                                    //建造门派建筑
    OnBuildFactionCb mOnBuildFactionCb { get; set; }
    void SendUpgradeFactionBuildRequest(FactionBuildType type);                                     //升级门派建筑
    OnUpgradeFactionBuildCb mOnUpgradeFactionBuildCb { get; set; }
    #endregion
    #region 加入列表
    void SendGetJoinApplyRequest();                                                                 //得到加入列表信息
    OnGetJoinApplyCb mOnGetJoinApplyCb { get; set; }
    void SendChangeRecruitmentRequest(bool stop);                                                   //修改考核状态
    OnChangeRecruitmentCb mOnChangeRecruitmentCb { get; set; }
    /// <summary>
    /// Handles one applicant per call: is_agree picks accept or reject for that user_id.
    /// </summary>
    void SendOperateJoinApplyRequest(bool is_agree, long user_id);                                  //操作加入申请列表
    OnOperateJoinApplyCb mOnOperateJoinApplyCb { get; set; }
    #endregion
    #region 得到门派动态
    void SendQueryFactiondynicInfoRequest();                                                        //得到门派动态
    OnQueryFactiondynicInfoCb mOnQueryFactiondynicInfoCb { get; set; }
    #endregion
    #region 得到门派排行
    void SendQueryFactionRankRequest();
    OnQueryFactionRankCb mOnQueryFactionRankCb { get; set; }
    #endregion
    #region 修改门派名称
    void SendChangeFactionNameRequest(string name);
    OnChangeFactionNameCb mOnChangeFactionNameCb { get; set; }
    #endregion
    #region 门派特殊商店
    void SendQueryFactionSpecialShopInfoRequest();
    OnQueryFactionSpecialShopInfoCb mOnQueryFactionSpecialShopInfoCb { get; set; }
    #endregion
    #region 门派普通商店
    void SendQueryFactionNormalShopInfoRequest();
    OnQueryFactionNormalShopInfoCb mOnQueryFactionNormalShopInfoCb { get; set; }
    #endregion
    #region 购买商店物品
    /// <summary>
    /// special selects which shop the purchase goes to, and commodity_id picks the item.
    /// </summary>
    void SendBuyShopInfoRequest(bool special, int commodity_id);
    OnBuyShopInfoCb mOnBuyShopInfoCb { get; set; }
    #endregion
    #region 膜拜
    void SendQueryFactionRespectRequest();
    OnQueryFactionRespectCb mOnQueryFactionRespectCb { get; set; }
    /// <summary>
    /// is_gold chooses between two worship options in a single request.
    /// </summary>
    void SendRespectRequest(bool is_gold);
    OnRespectCb mOnRespectCb { get; set; }
    #endregion
    #region 门派留言板
    /// <summary>
    /// Reading the board and posting to it are separate request/callback pairs. A post carries only
    /// the text.
    /// </summary>
    void SendQueryFactionLeaveMessageRequest();
    OnQueryFactionLeaveMessageCb mOnQueryFactionLeaveMessageCb { get; set; }
    void SendLeaveFactionMessageRequest(string info);
    OnLeaveFactionMessageCb mOnLeaveFactionMessageCb { get; set; }
    #endregion
}
