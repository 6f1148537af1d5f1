/*
 * Declares what a module managing GeneralsCard objects must provide: lookups from ids or names to
 * buff, skill, fetter, talent, template, appearance and equipment records, and the owned card
 * collection that InitGenerals fills from the server's card, formation and partner lists. Rule
 * checks such as GeneralsCanSell and preview methods with out values sit beside Send*Request
 * methods. Each Send method has a settable delegate property of a matching On*Cb type. The awake
 * features are reached through mGeneralsAwakeModule rather than declared here.
 */
using System.Collections.Generic;
using ArtSharedDll;
using UnityEngine;
using message;

public interface IGenerals
{
    int GetExpCardAddExp(int qua, int lev);

    List<GeneralsCard> GetGenerals();

    Match.BuffInfo GetBuffInfo(int buff_id);

    SkillInfo GetSkillInfo(int skill_id);

    FetterInfo GetFetterInfo(int fetter_id);


    TalentInfo GetTalentInfo(int talent_id);

    GeneralsTemplate GetGeneralsTemplate(int template_id);

    List<GeneralsTemplate> GetAllGeneralsTemplateList();

    void InitGenerals(List<User_GeneralCard> cards, List<GeneralFormationInfo> formationInfolist,List<ParterInfo> partnerList);

    GeneralsCard GetGeneralById(int generals_id);

    GeneralsCard GetGeneralByPetId(int pet_id);

    /// <summary>
    /// Only the two ids are required, so a bare call gives exp 0, level 1, advanced level 0, a null
    /// equip_pos and isNew true. CreateGeneralCardDontAdd, by contrast, requires exp, level and
    /// advanced level and has no isNew flag.
    /// </summary>
    GeneralsCard CreateGeneralCard(int general_id, int template_id,int exp = 0,int level = 1,int advancedLevel = 0,
        List<User_GeneralEquips> equip_pos = null, bool isNew = true);

    GeneralsCard CreateGeneralCardDontAdd(int general_id, int template_id, int exp, int level, int advancedLevel,List<User_GeneralEquips> equip_pos = null);

        void RemoveGeneralsCard(int id);
    GeneralsConfig mConfig { get;}


    int GetGeneralsCount();

    AvatarAppearanceData GetAppearanceData(string name);

    AvatarAppearanceData GetMagicWeaponData(string name);

    VisualSkillInfo GetVisualSkillInfo(string name);

    VisualBuffInfo GetVisualBuffInfo(string name);

    BaseEquip GetBaseEquip(GeneralsEquipPosType type ,int id);

    void SendChangeEquipPosInfo(int generals_id, List<GeneralsEquipPosInfo> mPos);

    void  SendChangeFightSpiritPosInfo(int generals_id,List<GeneralsEquipPosInfo> mPos);

    /// <summary>
    /// There are two overloads: this one takes whole cards and the next takes only card ids.
    /// </summary>
    void SendSellGeneralsRequest(List<GeneralsCard> mGenerals);

    void SendSellGeneralsRequest(List<int> mGenerals);

    /// <summary>
    /// GeneralsAddExpType selects the kind of request, max_count bounds it, and mGenerals supplies
    /// the cards that are passed in.
    /// </summary>
    void SendGeneralsAddExpRequest(int generals_id, GeneralsAddExpType type, int max_count, List<GeneralsCard> mGenerals );

    void SendGeneralsAdvancedRequest(int generals_id, List<GeneralsAdvancedCostInfo> mCostResource);

    OnChangeChangeEquipPosCb mChangeChangeEquipPosUICb { get; set; }

    OnSellGeneralsCardCb mSellGeneralsCardUICb { get; set; }

    OnAddGeneralExpCb mAddGeneralExpUICb { get; set; }

    OnGeneralAdvancedCb mGeneralAdvancedUICb { get; set; }

    OnChangeChangeFightSpiritPosCb mOnChangeChangeFightSpiritPosUICb { get; set; }

    int GetGeneralsMaxCanPutOnEquipLevel();
    bool GeneralsCanPutOnEquip(GeneralsEquipPosType pos, GeneralsCard card, BaseEquip e);

    /// <summary>
    /// Unlike GeneralsCanPutOnEquip, this check also receives a cacheSpirit list of FightSpirit
    /// objects.
    /// </summary>
    bool GeneralsCanPutOnFightSpirit(List<FightSpirit> cacheSpirit, GeneralsEquipPosType pos, GeneralsCard card, BaseEquip e);
    bool GeneralsCanSell(GeneralsCard card);
    bool GeneralsCanAddExpMainCard(GeneralsCard card);
    bool GeneralsCanAddExpViceCard(GeneralsCard card);
    /// <summary>
    /// Besides the returned attribute rows, the preview reports three results through out
    /// parameters: the experience added, the money needed and the level that can be reached.
    /// </summary>
    List<AttrShowAddValue> GetGeneralsAddExpShowInfo(GeneralsCard mainCard, List<GeneralsCard> viceCards,out int add_exp,out int need_money,out int can_upgrade_level);

    /// <summary>
    /// This is the soul-based counterpart of the preview above. It reports the soul needed and
    /// held, the money needed and an upgrade count, all through out parameters.
    /// </summary>
    List<AttrShowAddValue> GetGeneralsSoulAddExpShowInfo(GeneralsCard mainCard, out int need_soul, out int total_soul, out int need_money, out int can_upgrade_count);

    int GetMaxNeedExp(GeneralsCard card);

    /// <summary>
    /// Takes an explicit exp amount, so a caller can ask about a hypothetical total, such as the
    /// add_exp from a preview.
    /// </summary>
    int GetCardCanUpgradeLevel(GeneralsCard card, int exp);

    int GetMaxAavancedLevel(GeneralsCard card);
    int GetGeneralsTemplateMaxLevel(GeneralsTemplate t);

    /// <summary>
    /// sk_lev defaults to 1, so omitting it describes the skill at its first level.
    /// </summary>
    string GetSkillDesc(int sk_id, int sk_lev = 1);

    List<AttrShowAddValue> GetAdvancedShowAttr(GeneralsCard card);

    GeneralsAdvancedCond GetAdvancedCond(GeneralsCard card);

    int GetSameTemplateGeneralsCount(int template_id);

    List<GeneralsCard> GetSameTemplateGeneralsList(int template_id);

    List<FatterShowInfo> GetTypeFetterInfo(FetterFinishCond type, int id);

    void OnFamousGeneralLevelChange(FamousGeneral f, int pre_lev, int cur_lev);

    void InitFamousGeneralEffect(FamousGeneral f);

    bool IsFightSpiritPosOpen(GeneralsEquipPosType pos);

    int GetFightSpiritPosOpenLevel(GeneralsEquipPosType pos);

    int GetGeneralsPackageSize();

    void OnGeneralsRebirth(int id);

    bool HasTemplateGeneral(int template_id);

    /// <summary>
    /// IGeneralsAwake declares the same method with the same signature.
    /// </summary>
    AwakeTalentTemplate GetAwakeTalentTemplate(int id);

    IGeneralsAwake mGeneralsAwakeModule { get; }
}
