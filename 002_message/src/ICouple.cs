/*
 * Describes a partner-training feature: level, bond value and train-count state, plus template
 * lookups by level or by train count. Three request/callback pairs cover single training, one-key
 * training and exp transfer. The assist-skill getters let other systems read the partner's bonus,
 * either for a general card or by advance level, quality and assist type.
 */
using message;
public interface ICouple
{
    #region 得到属性
    int GetOpenLevel();                                                                      //开启等级
    GeneralsTemplate mCouple { get; }                                                        //情侣模板
    int mHasTrainCount { get; }                                                              //已经训练次数
    int mCoupleLevel { get; }                                                                //情侣等级
    int mCoupleExp { get; }                                                                  //羁绊值
    CoupleExpTemplate GetCoupleLevelInfo(int level);                                         //得到情侣等级的配置信息
    CoupleTrainTemplate GetCurTrainInfo();                                                   //得到当前训练需要消耗资源
    /// <summary>
    /// Unlike GetCurTrainInfo, this takes the train count as an argument, so the cost of counts
    /// other than the current one can be read.
    /// </summary>
    CoupleTrainTemplate GetTrainInfo(int hasTraincount);                                     //得到某次训练需要的情侣
    int GetcoupleMaxLevel();                                                                 //得到情侣最大等级
    /// <summary>
    /// Returns two results in one call through out parameters, the item count and the gold count,
    /// so the caller declares both variables.
    /// </summary>
    void GetOneKeyTrainNeedItemAndGoldCount(out int itemCount, out int goldCount);           //得到一键训练需要的道具或者金币
    CoupleExpTemplate mCurLevelInfo { get; }                                                 //得到当前等级信息
    SkillInfo mAttackAssistSkillInfo { get; }                                                //当前进攻技能辅助信息
    #endregion
    #region 外部使用
    CoupleNormalGeneralAttr GetNoramlAssistGeneralSkillAddParam(int advance_lev, int qua, GeneralAssistType assist_type);              //得到武将进阶和品质的羁绊增加属性
    float GetAssistGeneralSkillParam(GeneralsCard cd);                                                                                 //得到情侣技能值
    float GetAssistSkillParam();                                                                                                       //得到设置的辅助武将技能属性
    void SetCoupleInfo(Couple_Info info);                                                                                              //重新设置情侣信息--临时
    #endregion
    #region 开始训练
    /// <summary>
    /// type picks the training kind and item_id the consumed item. SendOneKeyTrainRequest below
    /// takes the same pair of arguments.
    /// </summary>
    void SendCoupleTrainRequest(CoupleTrainType type, int item_id);
    OnCoupleTrainCb mOnCoupleTrainCb { get; set; }
    #endregion
    #region 一键训练
    void SendOneKeyTrainRequest(CoupleTrainType type, int item_id);
    OnOneKeyTrainCb mOnOneKeyTrainCb { get; set; }
    #endregion
    #region 增加羁绊值
    void SendCoupleTransferRequest(int item_id);
    OnCoupleTransferCb mOnCoupleTransferCb { get; set; }
    #endregion
}
