using System.Collections.Generic;

/// <summary>
/// Lookups over the player's items by item type.
/// </summary>
public static class ItemLogicUtil
{
    private static IItem GetItemModule()
    {
        return GameApp.Inst.ModuleMgr.GetModule<IItem>();
    }

    /// <summary>
    /// How many items of the type the player holds, over all stacks.
    /// </summary>
    public static int GetItemsCountByType(ItemType t)
    {
        int count = 0;
        List<Item> items = GetItemModule().GetItemListByType(t);
        if (items != null)
        {
            foreach (Item item in items)
            {
                count += item.mCount;
            }
        }
        return count;
    }

    /// <summary>
    /// The id of a held item of the type to use, or 0 when none is held.
    /// </summary>
    public static int GetUseItemIdByType(ItemType t)
    {
        List<Item> items = GetItemModule().GetItemListByType(t);
        if (items != null)
        {
            foreach (Item item in items)
            {
                if (item.mCount > 0)
                {
                    return item.mId;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// The item's own name, from the first template of the type.
    /// </summary>
    public static string GetItemNameByType(ItemType t)
    {
        List<ItemTemplate> templates = GetItemModule().GetItemTemplateListByType(t);
        if (templates != null && templates.Count > 0)
        {
            return templates[0].mName;
        }
        return string.Empty;
    }

    /// <summary>
    /// The name of what the item restores (energy, endurance, silver); other types give the item's
    /// name.
    /// </summary>
    public static string GetItemEffectNameByType(ItemType t)
    {
        LanguageData lang = LanguageMgr.languageData;
        switch (t)
        {
            case ItemType.IT_AddEnergy: return lang.rewardInfo_Energy;
            case ItemType.IT_AddEndurance: return lang.rewardInfo_Endurance;
            case ItemType.IT_AddMoney: return lang.rewardInfo_Silver;
        }
        return GetItemNameByType(t);
    }

    /// <summary>
    /// The rich-text image name of what the item restores.
    /// </summary>
    public static string GetItemResIconByType(ItemType t)
    {
        switch (t)
        {
            case ItemType.IT_AddEnergy: return "enegryIcon";
            case ItemType.IT_AddEndurance: return "staminaIcon";
            case ItemType.IT_AddMoney: return "moneyIcon";
        }
        return string.Empty;
    }
}
