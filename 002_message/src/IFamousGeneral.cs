/*
 * Keeps the famous-general collection. InitFamousGeneral loads entries, achievement ids and the
 * last rewarded id, and the lookups judge a given general template. OnCreateGeneral lets card
 * creation be reported to this system, and gift requests answer through one callback.
 */
using System.Collections.Generic;
using message;
using UnityEngine;

public interface IFamousGeneral
{
    int GetOpenLevel();
    /// <summary>
    /// last_send_reward arrives as an int, while mLastSendFamousGeneral exposes a FamousGeneral
    /// object.
    /// </summary>
    void InitFamousGeneral(List<FamousGenerals_Info> famous, List<int> famous_ach, int last_send_reward);                              //初始化名将图鉴数据

    List<FamousGeneral> mFamousGeneralList { get; }                                               //名将图鉴信息
    List<FamousGeneralAchievement> mFamousGeneralAchievementList { get; }                         //名将图鉴成就奖励
    FamousGeneral mLastSendFamousGeneral { get; }                                                 //最后一个赠送名将图鉴等级的名将

    int GetFamousGeneralTotalLevel();                                                             //得到名将图鉴总等级
    bool IsFamousGeneral(GeneralsTemplate t);                                                     //判断是否是名将图鉴中的武将
    List<FamousGeneralLevelInfo> GetFamousGeneralLevelInfo(GeneralsTemplate t);                   //得到名将图鉴里面武将的级别或都目前级别获得的数量
    void OnCreateGeneral(GeneralsCard t);                                                         //创建某个武将的时候处理名将图鉴
    /// <summary>
    /// The two overloads take either the FamousGeneral object or its int id, with the same item
    /// list.
    /// </summary>
    void SendGiveFamousGeneralRewardRequest(FamousGeneral f, List<SendRewardInfo> mItems);        //赠送名将图鉴同时发物品
    void SendGiveFamousGeneralRewardRequest(int famous_general_id, List<SendRewardInfo> mItems);  //赠送名将图鉴同时发物品
    OnSendFamousGeneralRewardCb mOnSendFamousGeneralRewardUICb { get; set; }                      //赠送名将图鉴回调   
}
