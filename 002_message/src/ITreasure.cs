/*
 * Contract for a treasure module that builds Treasure objects from ids and lists them in
 * mTreasureList. It looks up templates and the per-level exp and money values keyed by quality,
 * type and level. It checks whether a card may be sold, fed or refined, and sends add-exp, sell
 * and refine requests, each with a settable result callback.
 */
using System.Collections.Generic;
using message;


public interface ITreasure : ITemplateModule
{
    void InitTreasure(List<Treasure_OneTreasure> treasures);
    /// <summary>
    /// Every parameter after template_id is optional, so CreateTreasure(id, tid) passes exp 0,
    /// level 0, refine_level 0 and isNew true. CreateTreasureDontAdd below has no defaults and no
    /// isNew flag.
    /// </summary>
    Treasure CreateTreasure(int id, int template_id, int exp = 0, int level = 0, int refine_level = 0, bool isNew = true);
    Treasure CreateTreasureDontAdd(int id, int template_id, int exp, int level, int refine_level);
    void RemoveTreasure(int treasure_id);

    List<Treasure> mTreasureList { get; }
    List<Treasure> GetTypeTreasure(TreasureType type);
    List<Treasure> GetSameTemplateTreasure(int template_id);
    int GetSameTemplateTreasureCount(int template_id);
    Treasure GetTreasureById(int id);
    TreasureTemplate GetTreasureTemplate(int template_id);
    int GetTreasureLevelExp(int qua, TreasureType type, int lev);
    int GetTreasureEatCanGiveExp(int qua, TreasureType type, int lev);
    int GetTreasureSellLevelMoney(int qua, TreasureType type, int lev);

    bool TreasureCanSell(Treasure card);
    bool TreasureCanAddExpMainCard(Treasure card);
    bool TreasureCanAddExpViceCard(Treasure main_card, Treasure vice_card);
    bool TreasureCanRefineCard(Treasure card);

    /// <summary>
    /// C# requires an implementation to assign add_exp, need_money and can_upgrade_level before any
    /// normal return, so callers can read all three whatever list comes back.
    /// </summary>
    List<AttrShowAddValue> GetTreasureAddExpShowInfo(Treasure mainCard, List<Treasure> viceCards, out int add_exp, out int need_money, out int can_upgrade_level);
    bool AddExpHasMaxLevel(Treasure mainCard, int exp);
    int GetMaxNeedExp(Treasure card);

    List<EquipShowAttrValue> GetRefineShowAttr(Treasure card);
    List<EquipShowAttrValue> GetRefineShowAttr(TreasureTemplate t);

    List<FatterShowInfo> GetTypeFetterInfo(Treasure t);
    List<FatterShowInfo> GetTypeFetterInfo(TreasureTemplate t);

    TreasureRefineInfo GetTreasureRefineCond(Treasure t);
    TreasureRefineInfo GetTreasureSpecialLevelRefineCond(Treasure t, int level);
    int GetTreaturePackageSize();

    void SendTreasureAddExpRequest(Treasure treasure, List<Treasure> vice_cards);
    void SendTreasureAddExpRequest(int treasure_id, List<int> vice_cards);
    /// <summary>
    /// The Treasure-list and int-id forms are overloads for add exp and refine. The int-id sell
    /// method has a different name, SendTreasureSellequest, so it is not an overload of
    /// SendTreasureSellRequest.
    /// </summary>
    void SendTreasureSellRequest(List<Treasure> treasures);
    void SendTreasureSellequest(List<int> treasures);
    void SendTreasureRefineRequest(Treasure treasure, List<TreasureRefineCostInfo> costResource);
    void SendTreasureRefineRequest(int treasure_id, List<TreasureRefineCostInfo> costResource);

    OnTreasureSellCb mOnTreasureSellUICb { get; set; }
    OnTreasureStrenthCb mOnTreasureStrenthUICb { get; set; }
    OnTreasureRefineCb mOnTreasureRefineUICb { get; set; }
}
