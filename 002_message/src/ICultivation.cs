/*
 * Exposes a training system. Its getters give the cost and requirements of quick training and of
 * calling the envoy, and its two requests report back through their callbacks.
 */
using System.Collections.Generic;
using message;


public interface ICultivation
{
    void InitCultivationLevel(int lev);
    int GetOpenLevel();                                                 //开启等级
    CultivationLevelType mCurCultivationLevel { get; }                  //当前历练等级
    List<CultivationTemplate> mCultivationList { get; }                 //历练列表
    int GetCurLevelCultivationNeedSilver();                             //得到当前等级道具获得当前历练值需要的银币
    CultivationTemplate GetCurCultivation();                            //得到当前等级是剩余历练度信息
    /// <summary>
    /// The four quick-training getters take the same count argument that SendCultivationRequest
    /// receives, so requirements can be checked for the exact count about to be sent.
    /// </summary>
    int GetQuickCultivateNeedVipLevel(int count);                       //开始快速你历练需要的VIP等级
    int GetQuickCultivateNeedUserLevel(int count);                      //开始快速你历练需要的人物等级
    int GetQuickCultivateNeedSilver(int count);                         //开始快速你历练需要消耗银币
    int GetCallCultivateNeedGold();                                     //开始召唤历练大使需要的元宝
    int GetCallCultivateNeedDragon();                                   //开始追击历练大使需要消耗的龙魂
    void SendCultivationRequest(int count);                             //快速历练
    void SendCallCultivationRequest(int count,int item_id);             //追击历练大使
    OnCultivationCb mOnCultivationCb { get; set; }
    OnCallCultivationCb mOnCallCultivationCb { get; set; }
}
