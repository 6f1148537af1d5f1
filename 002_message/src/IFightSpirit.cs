/*
 * Manages fight-spirit cards. InitFightSpirit loads message data, and the create calls build cards
 * with or without adding them to the bag. Getters give templates, exp tables and upgrade previews.
 * An upgrade feeds vice cards into one main card: two predicates judge main and vice cards,
 * GetFightSpiritAddExpShowInfo previews the result, and an overloaded request sends it.
 */
using System.Collections.Generic;
using message;
using UnityEngine;
public interface IFightSpirit
{
    #region 得到玩家战魂数据
    void InitFightSpirit(List<FightSpirit_OneSpirit> fightSpirits);                                                  //初始化战魂数据
    /// <summary>
    /// exp and lev default to 0 and isNew to true, so a fresh card needs only its id and
    /// template_id.
    /// </summary>
    FightSpirit CreateFightSpirit(int id,int template_id, int exp = 0, int lev= 0,bool isNew = true);                //生成战魂，并进入背包
    FightSpirit CreateFightSpiritDontAdd(int id,int template_id, int exp = 0, int lev = 0);                          //生成战魂，但不进入背包
    #endregion

    #region 得到战魂相关信息
    List<FightSpirit> mFightSpiritList { get; }                                                                      //得到战魂的数据
    List<FightSpirit> GetTypeFightSpirit(FightSpiritType type);                                                      //得到某个类型的战魂
    FightSpirit GetFightSpiritById(int id);                                                                          //通过Id来得到战魂
    FightSpiritTemplate GetFightSpiritTemplate(int template_id);                                                     //得到战魂信息
    int GetSameTemplateFightSpiritCount(int template_id);                                                            //得到相应模板战魂的数量
    int GetFightSpiritLevelExp(int qua, int lev);                                                                    //得到某品质某级别战魂升级需要的经验
    int GetFightSpiritEatCanGiveExp(int qua, int lev);                                                               //得到某品质某级别被吞噬的时候会给多少经验
    bool FightSpiritCanAddExpMainCard(FightSpirit card);                                                             //某张战魂卡可否作为主卡升级
    /// <summary>
    /// Takes the main card as well, so whether a vice card is eligible can depend on which card it
    /// feeds.
    /// </summary>
    bool FightSpiritCanAddExpViceCard(FightSpirit main_card, FightSpirit card);                                      //某张战魂卡可否作为副卡升级
    int GetMaxNeedExp(FightSpirit card);                                                                             //得到某张卡到最大级需要的经验
    /// <summary>
    /// Returns display rows built from the main card and the vice list. Two out ints hand back the
    /// total exp gained and the level it can reach.
    /// </summary>
    List<AttrShowAddValue> GetFightSpiritAddExpShowInfo(FightSpirit mainCard, List<FightSpirit> viceCards,           //得到战魂卡牌加经验的时候显示的信息
        out int add_exp, out int can_upgrade_level);
    List<AttrShowAddValue> GetFightSpiritOneLevelInfo(FightSpirit f);                                                //得到战魂一个级别的属性
    int GetFightSpiritPackageSize();                                                                                  //得到战魂背包大小
    #endregion
    #region 战魂升级
    void SendFightSpiritUpgradeRequest(int main_card, List<int> vice_cards);
    void SendFightSpiritUpgradeRequest(FightSpirit main_card, List<FightSpirit> vice_cards);
    OnFightSpiritUpgradeCb mOnFightSpiritUpgradeUICb { get; set; }                                                                 //升级同时回调
    #endregion
}
