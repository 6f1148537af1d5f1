/// <summary>
/// Maps between the bags, the resources they hold and the server's bag-full codes.
/// PackageType.PackageCount stands for "no bag".
/// </summary>
public static class PackageCapacityUtil
{
    /// <summary>
    /// This is the value for "no resource", as PackageCount is the value for "no bag".
    /// GetResourceTypeByPackageType returns it for any bag it does not list.
    /// </summary>
    private const ResourceType NoResource = (ResourceType)(-1);

    public static PackageType GetPackageTypeByResourceType(ResourceType t)
    {
        // The eight listed resources each map to their own bag. Every other resource type gives
        // PackageCount.
        switch (t)
        {
            case ResourceType.RT_General: return PackageType.PKG_GENERAL;
            case ResourceType.RT_Equip: return PackageType.PKG_EQUIP;
            case ResourceType.RT_Terasure: return PackageType.PKG_TREASURE;
            case ResourceType.RT_MagicWeapon: return PackageType.PKG_MAGIC_WEAPON;
            case ResourceType.RT_Item: return PackageType.PKG_Item;
            case ResourceType.RT_EquipPrices: return PackageType.PKG_EQUIP_PIECES;
            case ResourceType.RT_BATTLE_SOUL: return PackageType.PKG_BATTLE_SOUL;
            case ResourceType.RT_Pet: return PackageType.PKG_PET;
        }
        return PackageType.PackageCount;
    }

    public static ResourceType GetResourceTypeByPackageType(PackageType t)
    {
        // This switch pairs the same eight members as GetPackageTypeByResourceType, in the other
        // direction. So a round trip returns the input, for example RT_Pet to PKG_PET and back to
        // RT_Pet. PackageCount and any other value give NoResource.
        switch (t)
        {
            case PackageType.PKG_GENERAL: return ResourceType.RT_General;
            case PackageType.PKG_EQUIP: return ResourceType.RT_Equip;
            case PackageType.PKG_TREASURE: return ResourceType.RT_Terasure;
            case PackageType.PKG_MAGIC_WEAPON: return ResourceType.RT_MagicWeapon;
            case PackageType.PKG_Item: return ResourceType.RT_Item;
            case PackageType.PKG_EQUIP_PIECES: return ResourceType.RT_EquipPrices;
            case PackageType.PKG_BATTLE_SOUL: return ResourceType.RT_BATTLE_SOUL;
            case PackageType.PKG_PET: return ResourceType.RT_Pet;
        }
        return NoResource;
    }

    /// <summary>
    /// The bag a "bag full" error code is about.
    /// </summary>
    public static PackageType GetResourceTypeByFullCode(int error_code)
    {
        // Only the plain "full" codes match here. The MAX_FULL codes and any other code give
        // PackageCount, so a caller must try both methods to cover both kinds.
        switch (error_code)
        {
            case ErrorCode.PACKAGE_GENERAL_FULL: return PackageType.PKG_GENERAL;
            case ErrorCode.PACKAGE_EQUIP_FULL: return PackageType.PKG_EQUIP;
            case ErrorCode.PACKAGE_TRESURE_FULL: return PackageType.PKG_TREASURE;
            case ErrorCode.PACKAGE_MAGIC_WEAPON_FULL: return PackageType.PKG_MAGIC_WEAPON;
            case ErrorCode.PACKAGE_CONSUME_ITEM_FULL: return PackageType.PKG_Item;
            case ErrorCode.PACAKGE_EQUIP_PIECE_FULL: return PackageType.PKG_EQUIP_PIECES;
            case ErrorCode.PACKAGE_BATTLE_SOUL_FULL: return PackageType.PKG_BATTLE_SOUL;
            case ErrorCode.PACAKGE_PET_FULL: return PackageType.PKG_PET;
        }
        return PackageType.PackageCount;
    }

    /// <summary>
    /// The bag a "bag at its greatest size and full" error code is about.
    /// </summary>
    public static PackageType GetResourceTypeByMaxFullCode(int error_code)
    {
        // Mirrors GetResourceTypeByFullCode for the MAX_FULL codes. The plain full codes and any
        // other code give PackageCount.
        switch (error_code)
        {
            case ErrorCode.PACKAGE_GENERAL_MAX_FULL: return PackageType.PKG_GENERAL;
            case ErrorCode.PACKAGE_EQUIP_MAX_FULL: return PackageType.PKG_EQUIP;
            case ErrorCode.PACKAGE_TREASURE_MAX_FULL: return PackageType.PKG_TREASURE;
            case ErrorCode.PACKAGE_MAGIC_WEAPON_MAX_FULL: return PackageType.PKG_MAGIC_WEAPON;
            case ErrorCode.PACKAGE_CONSUME_ITEM_MAX_FULL: return PackageType.PKG_Item;
            case ErrorCode.PACKAGE_EQUIP_PIECE_MAX_FULL: return PackageType.PKG_EQUIP_PIECES;
            case ErrorCode.PACKAGE_BATTLE_SOUL_MAX_FULL: return PackageType.PKG_BATTLE_SOUL;
            case ErrorCode.PACKAGE_PET_MAX_FULL: return PackageType.PKG_PET;
        }
        return PackageType.PackageCount;
    }

    /// <summary>
    /// The bag's name, followed by the word for bag when withBag is set.
    /// </summary>
    public static string ConvertPackageName(PackageType t, bool withBag)
    {
        LanguageData lang = LanguageMgr.languageData;
        // A bag with no case here keeps the empty name. With withBag set, the result is then only
        // the word for bag.
        string name = string.Empty;
        switch (t)
        {
            case PackageType.PKG_GENERAL: name = lang.geneInfo_generalStr; break;
            case PackageType.PKG_EQUIP: name = lang.equip_equipStr; break;
            case PackageType.PKG_TREASURE: name = lang.treasure_treasureStr; break;
            case PackageType.PKG_MAGIC_WEAPON: name = lang.formation_magicWeaponNum; break;
            case PackageType.PKG_Item: name = lang.selectByStar_prop; break;
            case PackageType.PKG_EQUIP_PIECES: name = lang.equip_equipChipStr; break;
            case PackageType.PKG_BATTLE_SOUL: name = lang.rewardInfo_Battle_Soul; break;
            case PackageType.PKG_PET: name = lang.petLabel_petStr; break;
        }
        // For example, PKG_PET with withBag gives the pet label followed by com_bag. Without
        // withBag, it gives the label alone.
        return withBag ? name + lang.com_bag : name;
    }
}
