/*
 * Declares the refine furnace. It has per-kind checks for whether generals, equipment, treasures
 * and magic weapons can be refined or reborn, diamond costs of rebirth, and reward previews for
 * refining. The refine and rebirth requests each take a RefineType, and each has a settable
 * callback.
 */
using System.Collections.Generic;
using message;

public interface IRefineFurnace
{
    int GetOpenLevel();

    /// <summary>
    /// Refining takes a list of ids, while rebirth takes a single id.
    /// </summary>
    void SendRefineRequest(RefineType type, List<int> mIds);

    void SendRebirthRequest(RefineType type, int id);

    OnRefineCB mOnRefineUICB { get; set; }

    OnRebirthCB mOnRebirthUICB { get; set; }

    bool GeneralCanRefine(GeneralsCard cd);

    bool GeneralCanRebirth(GeneralsCard cd);

    bool EquipCanRefine(Equip e);

    bool EquipCanRebirth(Equip e);

    bool TreasureCanRefine(Treasure e);

    bool TreasureCanRebirth(Treasure e);

    /// <summary>
    /// Magic weapons have only a refine check here, with no rebirth check, rebirth cost or refine
    /// preview.
    /// </summary>
    bool MagicWeaponCanRefine(MagicWeapon e);


    int GetGeneralRebirthCostDiamond(GeneralsCard cd);

    int GetEquipRebirthCostDiamond(Equip e);

    int GetTreasureRebirthCostDiamond(Treasure e);

     List<ResourceRewardInfo> GetGeneralRefineShowInfo(List<GeneralsCard> cd);
    List<ResourceRewardInfo> GetEquipRefineShowInfo(List<Equip> e);
    List<ResourceRewardInfo> GetTreasureRefineShowInfo(List<Treasure> t);
}
