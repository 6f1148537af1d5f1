/*
 * Manages the equipment inventory. InitEquip loads message data, the create and remove calls
 * change the list, and lookups find items by id, index, type or template. Strengthening, selling
 * and washing go out as requests with UI callbacks. Config getters supply cost, maximum level,
 * wash conditions and bag size for those screens.
 */
using System.Collections.Generic;
using message;
using UnityEngine;


public interface IEquip
{
    #region 得到玩家装备
    void InitEquip(List<Equip_OneEquip> equips);                              //初始化装备
    EquipSuitEffectGroupInfo GetEquipSuitEffectGroupInfo(int id);
    EquipSuitInfo GetEquipSuitInfo(int suit_id);
    #endregion

    #region 增加装备
    Equip CreateEquip(int id, int lev, int template_id, bool isNew = true);  //增加装备
    Equip CreateEquipDontAdd(int id, int lev, int template_id);               //生成装备，但不进入背包
    void RemoveEquip(int id);                                                 //移除装备
    #endregion

    #region 得到装备相关信息
    List<Equip> mEquipList { get; }                                            //玩家装备列表
    List<Equip> GetTypeEquip(EquipType type);                                  //得到某个类型的装备
    int GetEquipCount();                                                       //得到玩家拥有的装备总数
    Equip GetEquipByIndex(int index);                                          //得到玩家装备列表中某个装备
    Equip GetEquipById(int id);                                                //通过Id来得到装备
    EquipTemplate GetEquipTemplate(int template_id);                           //得到装备信息
    #endregion

    #region 装备强化
    void SendEquipStrenthRequest(int equip_id, bool auto);
    OnEquipStrenthCb mEquipStrenthUICb { get; set; }
    #endregion

    #region 装备出售
    /// <summary>
    /// The two overloads accept either raw ids or Equip objects, so a caller holding either form
    /// can sell a batch in one request.
    /// </summary>
    void SendEquipSellRequest(List<int> equip_id);
    void SendEquipSellRequest(List<Equip> equip_id);
    OnEquipSellCb mEquipSellUICb { get; set; }
    #endregion

    #region 装备洗练
    void SendEquipWashRequest(EquipWashType wash_type, int equip_id, int wash_item_id, int wash_count);           //发送装备洗练
    void SendReplaceEquipWashAttrRequest(int item_id, bool replace);                                              //发送替换装备洗练请求
    OnEquipWashCb mEquipWashUICb { get; set; }                                                                    //装备洗练的回调
    OnReplaceEquipWashCb mReplaceEquipWashUICb { get; set; }                                                      //装备洗练替换的回调
    #endregion

    #region 得到装备配置
    EquipConfig mEquipConfig { get; }
    #endregion

    #region 得到装备强化需要的武将信息
    /// <summary>
    /// Returns the display rows and also hands back the cost through costMoney, so one call gives
    /// both.
    /// </summary>
    List<EquipShowAttrValue> GetEquipStrengthShowInfo(Equip e, out int costMoney);            //得到装备强化需要的相关信息
    int GetMaxEquipStrengthLevel();                                                //得到充许强化的最大等级
    #endregion
    #region 装备洗练相关信息
    EQuipWashCond GetEquipWashCond(EquipWashType t);                                 //得到装备洗练条件
    /// <summary>
    /// attr_type picks one effect type, so the maximum is given per attribute of one item.
    /// </summary>
    int GetEquipMaxWashAttr(Equip e, GeneralsEffectType attr_type);                //得到装备洗练的最大属性
    EquipWashInfo GetWashAttrInfo(int qua, EquipType type);                        //得到具体每个品质需要的洗练属性的条件
    #endregion
    #region 装备仓库容量变化
    int GetSameTemplateEquipCount(int template_id);                                //得到相应模板装备的数量
    List<Equip> GetSameTemplateEquipList(int template_id);                         //得到相应模式卡牌的列表
    #endregion
    #region 得到背包的尺寸
    int GetEquipPackageSize();
    #endregion

}
