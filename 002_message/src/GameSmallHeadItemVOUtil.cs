/*
 * Builds the small-head display record (icon, ids, star, quality, name, count and type) for a
 * reward or drop from a resource type, a template id and a count. Each public overload only picks
 * those three values out of its source record and calls BaseCreatSmallHeadItemVO, which switches
 * on the resource type and fills the record from the matching module's template lookup. Plain
 * items go through ResouceTypeItem, which hands its item template back by ref so the base method
 * can turn the item type into a resource type with ConvertItemTypeToResourceType. Every path ends
 * by setting num, type and type3.
 */
using Logic;
public class GameSmallHeadItemVOUtil
{
    /// <summary>
    /// Drop info carries no amount, so the count is fixed at 1.
    /// </summary>
    public static GameSmallHeadItemVO CreatSmallHeadItemVO(ShowDropInfo info)
    {
        return BaseCreatSmallHeadItemVO(info.mShowDropType, info.mShowDropParam, 1);
    }

    /// <summary>
    /// Uses the caller's count rather than reInfo.mCount; the one-argument overload below takes
    /// reInfo.mCount.
    /// </summary>
    public static GameSmallHeadItemVO CreatSmallHeadItemVO(ResourceRewardInfo reInfo, int count)
    {
        return BaseCreatSmallHeadItemVO(reInfo.mResourceType, reInfo.mTemplateId, count);
    }

    /// <summary>
    /// The count comes from reInfo.mRewardCount; the count argument is not read.
    /// </summary>
    public static GameSmallHeadItemVO CreatSmallHeadItemVO(DailyQuestResourceReward reInfo, int count)
    {
        return BaseCreatSmallHeadItemVO(reInfo.mRewardType, reInfo.mRewardId, reInfo.mRewardCount);
    }

    public static GameSmallHeadItemVO CreatSmallHeadItemVO(ResourceRewardInfo reInfo)
    {
        return BaseCreatSmallHeadItemVO(reInfo.mResourceType, reInfo.mTemplateId, reInfo.mCount);
    }

    /// <summary>
    /// For whole objects the ids and display fields come from that object's template. For piece
    /// types the item template is looked up first and its mParam1 gives the whole object's template
    /// id; id is then the whole object's id, id2 the piece item id, and the name is the item's.
    /// Currency-like types get their icon from the resource type and their star, sometimes also
    /// quality, from the count. A resource type with no case leaves everything but num, type and
    /// type3 as set on construction.
    /// </summary>
    static GameSmallHeadItemVO BaseCreatSmallHeadItemVO(ResourceType resourceType, int template_id, int count)
    {
        GameSmallHeadItemVO result = new GameSmallHeadItemVO();

        // Filled only by the piece cases and by ResouceTypeItem; the item type read after the
        // switch depends on it being set on the RT_Item path.
        ItemTemplate it = null;

        switch (resourceType)
        {
            case ResourceType.RT_General:
                GeneralsTemplate gTemp = GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetGeneralsTemplate(template_id);
                result.headIconStr = gTemp.mHead;
                result.id = gTemp.mTemplateId;
                result.qua = gTemp.mQua;
                result.star = gTemp.mStar;
                result.name = gTemp.mName;
                break;
            case ResourceType.RT_Equip:
                var ieq = GameApp.Inst.ModuleMgr.GetModule<IEquip>();
                EquipTemplate equp = ieq.GetEquipTemplate(template_id);
                result.headIconStr = equp.mHead;
                result.id = equp.mTemplateId;
                result.star = equp.mStar;
                result.qua = equp.mQua;
                result.name = equp.mName;
                // isSuitEquip is true only when the equip module returns suit info for the
                // template's suit id.
                result.isSuitEquip = ieq.GetEquipSuitInfo(equp.mSuitId) != null;
                break;
            case ResourceType.RT_Terasure:
                TreasureTemplate tTemplate = GameApp.Inst.ModuleMgr.GetModule<ITreasure>().GetTreasureTemplate(template_id);
                result.headIconStr = tTemplate.mHead;
                result.id = tTemplate.mTemplateId;
                result.star = tTemplate.mStar;
                result.qua = tTemplate.mQua;
                result.name = tTemplate.mName;
                break;
            case ResourceType.RT_MagicWeapon:
                MagicWeaponTemplate mwTemplate = GameApp.Inst.ModuleMgr.GetModule<IMagicWeapon>().GetMagicWeaponTemplate(template_id);
                result.headIconStr = mwTemplate.mHead;
                result.id = mwTemplate.mTemplateId;
                result.star = mwTemplate.mStar;
                result.qua = mwTemplate.mQua;
                result.name = mwTemplate.mName;
                break;
            case ResourceType.RT_BATTLE_SOUL:
                FightSpiritTemplate fTemplate = GameApp.Inst.ModuleMgr.GetModule<IFightSpirit>().GetFightSpiritTemplate(template_id);
                result.headIconStr = fTemplate.mHead;
                result.id = fTemplate.mTemplateId;
                result.star = fTemplate.mStar;
                result.qua = fTemplate.mQua;
                result.name = fTemplate.mName;
                break;
            // Example: a general piece whose item template has mParam1 = 2001 gets the general
            // 2001's icon, id, star and quality, id2 = the piece's own template_id and the piece
            // item's name.
            case ResourceType.RT_GeneralPrices:
                it = GameApp.Inst.ModuleMgr.GetModule<IItem>().GetItemTemplate(template_id);
                GeneralsTemplate gEquipTemp = GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetGeneralsTemplate(it.mParam1);
                result.headIconStr = gEquipTemp.mHead;
                result.id = gEquipTemp.mTemplateId;
                result.id2 = template_id;
                result.star = gEquipTemp.mStar;
                result.qua = gEquipTemp.mQua;
                result.name = it.mName;
                break;
            case ResourceType.RT_EquipPrices:
                it = GameApp.Inst.ModuleMgr.GetModule<IItem>().GetItemTemplate(template_id);
                EquipTemplate eEquipTemp = GameApp.Inst.ModuleMgr.GetModule<IEquip>().GetEquipTemplate(it.mParam1);
                result.headIconStr = eEquipTemp.mHead;
                result.id = eEquipTemp.mTemplateId;
                result.id2 = template_id;
                result.star = eEquipTemp.mStar;
                result.qua = eEquipTemp.mQua;
                result.name = it.mName;
                break;
            case ResourceType.RT_TREASURE_PIECES:
                it = GameApp.Inst.ModuleMgr.GetModule<IItem>().GetItemTemplate(template_id);
                TreasureTemplate tEquipTemp = GameApp.Inst.ModuleMgr.GetModule<ITreasure>().GetTreasureTemplate(it.mParam1);
                // Unlike the other piece cases, treasure pieces take the icon from the item
                // template, not from the treasure template.
                result.headIconStr = it.mHead;
                result.id = tEquipTemp.mTemplateId;
                result.id2 = template_id;
                result.star = tEquipTemp.mStar;
                result.qua = tEquipTemp.mQua;
                result.name = it.mName;
                break;
            case ResourceType.RT_MagicWeaponPieces:
                it = GameApp.Inst.ModuleMgr.GetModule<IItem>().GetItemTemplate(template_id);
                MagicWeaponTemplate mtTemplate = GameApp.Inst.ModuleMgr.GetModule<IMagicWeapon>().GetMagicWeaponTemplate(it.mParam1);
                result.headIconStr = mtTemplate.mHead;
                result.id = mtTemplate.mTemplateId;
                result.id2 = template_id;
                result.star = mtTemplate.mStar;
                result.qua = mtTemplate.mQua;
                result.name = it.mName;
                break;

            // The item template comes back through ref so that it can be read after the switch.
            case ResourceType.RT_Item:
                ResouceTypeItem(template_id, ref it, ref result);
                break;
            case ResourceType.RT_Gold:
                result.headIconStr = CardHeadUtil.ConvertResTypeToHeadIconString(resourceType);
                // Star is worked out from the resource type and the amount, so the same currency
                // can show different stars for different counts.
                result.star = CardUtil.ConvertResNumToStar(resourceType, count);
                result.name = LanguageMgr.languageData.rewardInfo_God;
                break;
            case ResourceType.RT_Energy:
                result.headIconStr = CardHeadUtil.ConvertResTypeToHeadIconString(resourceType);
                result.star = CardUtil.ConvertResNumToStar(resourceType, count);
                result.name = LanguageMgr.languageData.rewardInfo_Energy;
                break;
            case ResourceType.RT_Silver:
                result.headIconStr = CardHeadUtil.ConvertResTypeToHeadIconString(resourceType);
                result.star = CardUtil.ConvertResNumToStar(resourceType, count);
                result.name = LanguageMgr.languageData.rewardInfo_Silver;
                break;
            case ResourceType.RT_Endurance:
                result.headIconStr = CardHeadUtil.ConvertResTypeToHeadIconString(resourceType);
                result.star = CardUtil.ConvertResNumToStar(resourceType, count);
                result.name = LanguageMgr.languageData.rewardInfo_Endurance;
                break;
            // For these soul and honour types both quality and star come from the same conversion
            // of type and count.
            case ResourceType.RT_GENERAL_SOUL:
                result.headIconStr = CardHeadUtil.ConvertResTypeToHeadIconString(resourceType);
                result.qua = CardUtil.ConvertResNumToStar(resourceType, count);
                result.star = CardUtil.ConvertResNumToStar(resourceType, count);
                result.name = LanguageMgr.languageData.rewardInfo_General_Soul;
                break;
            case ResourceType.RT_DECOMPOSED_SOUL:
                result.headIconStr = CardHeadUtil.ConvertResTypeToHeadIconString(resourceType);
                result.qua = CardUtil.ConvertResNumToStar(resourceType, count);
                result.star = CardUtil.ConvertResNumToStar(resourceType, count);
                result.name = LanguageMgr.languageData.rewardInfo_Decomposed_Soul;
                break;
            case ResourceType.RT_HONER:
                result.headIconStr = CardHeadUtil.ConvertResTypeToHeadIconString(resourceType);
                result.qua = CardUtil.ConvertResNumToStar(resourceType, count);
                result.star = CardUtil.ConvertResNumToStar(resourceType, count);
                result.name = LanguageMgr.languageData.rewardInfo_Hour;
                break;


            // Pet and awake-equip entries are only filled when their lookup returns a template;
            // otherwise the record keeps its constructed fields apart from num and the types.
            case ResourceType.RT_Pet:
                var pTemplate = GameApp.Inst.ModuleMgr.GetModule<IPet>().GetPetTemplate(template_id);
                if (null != pTemplate)
                {
                    result.headIconStr = pTemplate.mHead;
                    result.id = pTemplate.mTemplateId;
                    result.qua = pTemplate.mQua;
                    result.name = pTemplate.mName;
                }
                break;
            case ResourceType.TYPE_GOLD_SOUL:
                result.headIconStr = CardHeadUtil.ConvertResTypeToHeadIconString(resourceType);
                result.qua = CardUtil.ConvertResNumToStar(resourceType, count);
                result.star = CardUtil.ConvertResNumToStar(resourceType, count);
                result.name = LanguageMgr.languageData.rewardInfo_God_Soul;
                break;

            case ResourceType.TYPE_AWAKE_EQUIP:
                AwakeEquip awakeEquip = GameApp.Inst.ModuleMgr.GetModule<IGeneralsAwake>().GetAwakeEquipByTemplateId(template_id);
                if (awakeEquip != null)
                {
                    result.headIconStr = awakeEquip.mHead;
                    result.id = awakeEquip.mTemplateId;
                    result.star = awakeEquip.mStar;
                    result.name = awakeEquip.mName;
                }
                break;
        }
        //碎片type会被userdata type替换
        result.num = count;
        if (resourceType == ResourceType.RT_Item)
        {//统一ResourceType
            // An RT_Item whose item is a chip is reported as the matching piece type. Example: an
            // item template of type IT_EquipChip gives type = RT_EquipPrices, itemType =
            // IT_EquipChip and type3 = RT_Item.
            result.type = ConvertItemTypeToResourceType(it.mType);
            //由于后续需要判断这个是哪个item 单独丰富传递改数据
            result.itemType = it.mType;
        }
        else
        {
            result.type = resourceType;
        }

        // type3 always keeps the resource type the caller passed in, whatever type was set to.
        result.type3 = resourceType;

        return result;
    }

    /// <summary>
    /// Fills vo from the item template for template_id and stores that template in itemTemplate for
    /// the caller. Chip items take icon, id, star and quality from the whole object that mParam1
    /// points at and keep the item's name, with id2 = template_id.
    /// </summary>
    private static void ResouceTypeItem(int template_id, ref ItemTemplate itemTemplate, ref GameSmallHeadItemVO vo)
    {
        itemTemplate = GameApp.Inst.ModuleMgr.GetModule<IItem>().GetItemTemplate(template_id);
        switch (itemTemplate.mType)
        {
            case ItemType.IT_GeneralsChip:
                GeneralsTemplate gEquipTemp = GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetGeneralsTemplate(itemTemplate.mParam1);
                vo.headIconStr = gEquipTemp.mHead;
                vo.id = gEquipTemp.mTemplateId;
                vo.id2 = template_id;
                vo.star = gEquipTemp.mStar;
                vo.qua = gEquipTemp.mQua;
                vo.name = itemTemplate.mName;
                break;
            case ItemType.IT_EquipChip:
                EquipTemplate eEquipTemp = GameApp.Inst.ModuleMgr.GetModule<IEquip>().GetEquipTemplate(itemTemplate.mParam1);
                vo.headIconStr = eEquipTemp.mHead;
                vo.id = eEquipTemp.mTemplateId;
                vo.id2 = template_id;
                vo.star = eEquipTemp.mStar;
                vo.qua = eEquipTemp.mQua;
                vo.name = itemTemplate.mName;
                break;
            case ItemType.IT_MagicWeaponChip:
                MagicWeaponTemplate magicWeaponTemp = GameApp.Inst.ModuleMgr.GetModule<IMagicWeapon>().GetMagicWeaponTemplate(itemTemplate.mParam1);
                vo.headIconStr = magicWeaponTemp.mHead;
                vo.id = magicWeaponTemp.mTemplateId;
                vo.id2 = template_id;
                vo.star = magicWeaponTemp.mStar;
                vo.qua = magicWeaponTemp.mQua;
                vo.name = itemTemplate.mName;
                break;
            case ItemType.IT_TreasureChip:
                TreasureTemplate tEquipTemp = GameApp.Inst.ModuleMgr.GetModule<ITreasure>().GetTreasureTemplate(itemTemplate.mParam1);
                // As in the base method, treasure chips use the item's own icon.
                vo.headIconStr = itemTemplate.mHead;
                vo.id = tEquipTemp.mTemplateId;
                vo.id2 = template_id;
                vo.star = tEquipTemp.mStar;
                vo.qua = tEquipTemp.mQua;
                vo.name = itemTemplate.mName;
                break;
            // Any other item uses its own template; quality is not set here, so it stays as
            // constructed.
            default:
                vo.headIconStr = itemTemplate.mHead;
                vo.id = itemTemplate.mTemplateId;
                vo.id2 = template_id;
                vo.star = itemTemplate.mStar;
                vo.name = itemTemplate.mName;
                break;
        }
    }

    /// <summary>
    /// Maps the four chip item types to their piece resource types; every other item type maps to
    /// RT_Item.
    /// </summary>
    public static ResourceType ConvertItemTypeToResourceType(ItemType type)
    {
        switch (type)
        {
            case ItemType.IT_GeneralsChip:
                return ResourceType.RT_GeneralPrices;

            case ItemType.IT_EquipChip:
                return ResourceType.RT_EquipPrices;
            case ItemType.IT_MagicWeaponChip:
                return ResourceType.RT_MagicWeaponPieces;
            case ItemType.IT_TreasureChip:
                return ResourceType.RT_TREASURE_PIECES;
            default:
                return ResourceType.RT_Item;
        }
    }
}
