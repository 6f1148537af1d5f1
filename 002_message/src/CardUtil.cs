/*
 * Turns card attributes (stars, qualities, resource, item and card kinds, races and other enum
 * values) into sprite names and UnityEngine.Color values for the UI. It also builds rich-text
 * skill descriptions, scans card lists for new or composable entries, and scrolls an NGUI list to
 * an item. The resource-type and card-type dispatchers pick which input matters for a kind
 * (quality, star or amount) and pass it to a per-kind table; currency-like amounts first become a
 * star through ConvertResNumToStar. No method keeps state, and each name or color table falls back
 * to a fixed default, often an empty string, for values it does not list. Five RGB triples recur
 * through the color tables, each channel written as a byte divided by 255.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// 卡牌工共类
/// </summary>
public class CardUtil
{
    /// <summary>
    /// 获取卡牌字体颜色
    /// </summary>
    public static Color GetCardTextColor(int cardStar)
    {
        // Stars 1 and 2 share the first triple, and any other star (0, 6 or a negative) falls to
        // the same default. Each channel is a byte over 255, so 254 becomes about 0.996 in Unity's
        // 0-to-1 range. This table stops at star 5 and never returns the fifth triple that the
        // quality-based color methods use for their top value.
        Color retColor ;
        switch (cardStar)
        {
            case 1:
            case 2:
                retColor = new Color(254.0f / 255.0f, 224.0f / 255.0f, 197.0f / 255.0f);
                break;
            case 3:
                retColor = new Color(165.0f / 255.0f, 196.0f / 255.0f, 66.0f / 255.0f);
                break;
            case 4:
                retColor = new Color(75.0f / 255.0f, 133.0f / 255.0f, 229.0f / 255.0f);
                break;
            case 5:
                retColor = new Color(162.0f / 255.0f, 103.0f / 255.0f, 250.0f / 255.0f);
                break;
            default:
                retColor = new Color(254.0f / 255.0f, 224.0f / 255.0f, 197.0f / 255.0f);
                break;
        }
        return retColor;
    }

    /// <summary>
    /// 获取背包卡牌字体颜色
    /// </summary>
    public static string GetBagCardTextColor(int cardStar)
    {
        // Returns a hex string for rich text rather than a Color. Stars 1 and 2, like any unlisted
        // star, stay "#ffffff". Stars 3 to 5 give hex forms of the same bytes GetCardTextColor
        // uses, for example 165, 196, 66 written as a5c442.
        string retSprName = "#ffffff";
        switch (cardStar)
        {
            case 3:
                retSprName = "#a5c442";
                break;
            case 4:
                retSprName = "#4b85e5";
                break;
            case 5:
                retSprName = "#a267fa";
                break;
            default:
                retSprName = "#ffffff";
                break;
        }
        return retSprName;
    }

   

    /// <summary>
    /// 获取对应星级对应品级的卡牌创框图集精灵名称
    /// </summary>
    public static string GetCardBorderName(int star, int quality = -1, QualityType type = QualityType.none, bool disable = true)
    {
        // High quality is judged by ModuleUtility from the quality and its type, separately from
        // the star. The star therefore picks the color family, and the quality only decides
        // whether the "-high" suffix is added.
        bool bHighQua = ModuleUtility.IsHighQuality(quality, type);
        string retSprName = string.Empty;
        switch (star)
        {
            case 1:
            case 2:
                retSprName = "border-gen-white";
                break;
            case 3:
                retSprName = "border-gen-green";
                break;
            case 4:
                retSprName = "border-gen-blue";
                break;
            case 5:
                retSprName = "border-gen-magenta";
                break;
            default:
                retSprName = "border-gen-white";
                break;
        }
        // The suffixes always come in this order, "-high" first and then "-disable". For example,
        // star 4 at high quality with disable false yields "border-gen-blue-high-disable".
        retSprName = bHighQua ? retSprName + "-high" : retSprName;
        // The suffix is added only when disable is false. With the default true the plain name is
        // returned, so callers that omit the flag never get a "-disable" form.
        return disable ? retSprName : retSprName + "-disable";
    }

    public static string GetPetSkillBorderName(int qua)
    {
        // Keyed by a quality of 1 to 4 rather than a star, so each color comes one step earlier
        // than in GetCardBorderName: quality 2 already gives green. Any other value, including 5,
        // gives white, and no "-high" or "-disable" form is ever produced.
        string retSprName = string.Empty;
        switch (qua)
        {
            case 1:
                retSprName = "border-gen-white";
                break;
            case 2:
                retSprName = "border-gen-green";
                break;
            case 3:
                retSprName = "border-gen-blue";
                break;
            case 4:
                retSprName = "border-gen-magenta";
                break;        
            default:
                retSprName = "border-gen-white";
                break;
        }
        return retSprName;
    }

    
    /// <summary>
    /// Reuses GetCardBorderName for high quality. Star 3 becomes "border-gen-green-high" inside
    /// that call, whose disable stays at the default true so it adds no suffix there; "-bg" then
    /// gives "border-gen-green-high-bg". Without high quality, the fixed "normal-card-bg-big" is
    /// used whatever the star. The "-disable" suffix is added once, here at the end, when disable
    /// is false.
    /// </summary>
    public static string GetCardHeadBgName(int star, int quality = -1, 
        QualityType type = QualityType.none, bool disable = true)        
    {
        bool bHighQua = ModuleUtility.IsHighQuality(quality, type);
        string retSprName = bHighQua ? GetCardBorderName(star, quality, type) + "-bg" : "normal-card-bg-big";
        return disable ? retSprName : retSprName + "-disable";
    }

    /// <summary>
    /// Returns the big position sign, or its "-disable" form when disable is false. A position type
    /// other than back, front and mid gives an empty string.
    /// </summary>
    public static string GetPosString(GeneralPositionType type, bool disable = true)
    {
        switch (type)
        {
            case GeneralPositionType.GPT_Back:
                return disable ? "back-pos-sign-big" : "back-pos-sign-big-disable";
            case GeneralPositionType.GPT_Front:
                return disable ? "front-pos-sign-big" : "front-pos-sign-big-disable";
            case GeneralPositionType.GPT_Mid:
                return disable ? "mid-pos-sign-big" : "mid-pos-sign-big-disable";
        }
        return string.Empty;
    }

    /// <summary>
    /// The small flag chooses between the small sign and, when false, the big "-disable" sign, so
    /// this method cannot return the plain big sign; GetPosString returns that. Unlisted position
    /// types give an empty string.
    /// </summary>
    public static string GetCardPosString(GeneralPositionType type, bool small = true)
    {
        switch (type)
        {
            case GeneralPositionType.GPT_Back:
                return small ? "back-pos-sign-small" : "back-pos-sign-big-disable";
            case GeneralPositionType.GPT_Front:
                return small ? "front-pos-sign-small" : "front-pos-sign-big-disable";
            case GeneralPositionType.GPT_Mid:
                return small ? "mid-pos-sign-small" : "mid-pos-sign-big-disable";
        }
        return string.Empty;
    }

    /// <summary>
    /// 匹配圆形卡牌头像框
    /// </summary>
    public static string GetCircleCardBorderName(int star, int quality)
    {
        // Quality is always judged as a general's quality here, so callers pass only the star and
        // the quality value.
        bool bHighQua = ModuleUtility.IsHighQuality(quality, QualityType.general);

        string retSprName = string.Empty;
        switch (star)
        {
            case 1:
            case 2:
                retSprName = "circle-border-gen-white";
                break;
            case 3:
                retSprName =  "circle-border-gen-green";
                break;
            case 4:
                retSprName =  "circle-border-gen-blue";
                break;
            case 5:
                retSprName =  "circle-border-gen-magenta";
                break;
            default:
                retSprName = "circle-border-gen-white";
                break;
        }
        // Unlike GetCardBorderName there is no "-disable" form; star 5 at high quality gives
        // "circle-border-gen-magenta-high".
        return bHighQua ? retSprName + "-high" : retSprName;
    }

    /// <summary>
    /// At high quality, star 3 gives "circle-border-gen-green-high-bg" through
    /// GetCircleCardBorderName. Otherwise the fixed "circle-normal-card-bg" is returned regardless
    /// of star.
    /// </summary>
    public static string GetCircleCardHeadBgName(int star, int quality)
    {
        bool bHighQua = ModuleUtility.IsHighQuality(quality, QualityType.general);
        return bHighQua ? GetCircleCardBorderName(star, quality) + "-bg" : "circle-normal-card-bg"; 
    }

    /// <summary>
    /// 获取圆形的武将卡牌框icon
    /// </summary>
    public static string GetCircleGeneralCardBgSpr(int mQua)
    {
        // Keyed by quality directly. Pairs 2/3, 5/6 and 8/10 share a color, while 12 and 13 stand
        // alone. Every mapped name is a "-high-bg" variant, and unlisted qualities keep the plain
        // "circle-normal-card-bg". Quality 13 gives an orange name that the star-based circle
        // methods never produce.
        string bgSprName = "circle-normal-card-bg";
        switch (mQua)
        {
            case 2:
            case 3:
                bgSprName = "circle-border-gen-white-high-bg";
                break;
            case 5:
            case 6:
                bgSprName = "circle-border-gen-green-high-bg";
                break;
            case 8:
            case 10:
                bgSprName = "circle-border-gen-blue-high-bg";
                break;
            case 12:
                bgSprName = "circle-border-gen-magenta-high-bg";
                break;
            case 13:
                bgSprName = "circle-border-gen-orange-high-bg";
                break;
        }
        return bgSprName;
    }


    /// <summary>
    /// Chooses which argument matters by resource kind. Equipment, treasure, magic weapon, general,
    /// battle soul and pet kinds read qua; items and awake equipment read star; the currency-like
    /// kinds read num, converted to a star first. Any other kind falls back to the star table.
    /// Every quality path requests the small card standard, so it yields the "border-gen-*" family,
    /// or an empty string for a quality that table does not list.
    /// </summary>
    public static string GetCardBorderName(ResourceType rType, int star, int qua, int num = 1)
    {
        switch (rType)
        {
            case ResourceType.RT_Equip:
            case ResourceType.RT_Terasure:
            case ResourceType.RT_EquipPrices:
            case ResourceType.RT_TREASURE_PIECES:
                return GetEquipTreasureCardBorderSpr(qua, CardStandard.small);
            case ResourceType.RT_MagicWeapon:
            case ResourceType.RT_MagicWeaponPieces:
                return GetMagicCardBorderSpr(qua, CardStandard.small);
            case ResourceType.RT_General:
            case ResourceType.RT_GeneralPrices:
                return GetGeneralCardBorderSpr(qua, CardStandard.small);
            case ResourceType.RT_BATTLE_SOUL:
                return GetFightSpiritCardBorderSpr(qua, CardStandard.small);
            case ResourceType.RT_Pet:
                return GetPetCardBorderSpr(qua, CardStandard.small);
            case ResourceType.RT_Item:
                return GetItemCardBorderSpr(star, CardStandard.small);
            case ResourceType.RT_Gold:
            case ResourceType.RT_Silver:
            case ResourceType.RT_GENERAL_SOUL:
            case ResourceType.RT_DECOMPOSED_SOUL:
            case ResourceType.RT_HONER:
            case ResourceType.TYPE_GOLD_SOUL:
                // Example: RT_Silver with num 3000 gives star 3 from ConvertResNumToStar, and then
                // "border-gen-green". The star-based call runs with quality -1 and type none, so
                // whether "-high" is added depends on what ModuleUtility returns for those
                // defaults.
                return GetCardBorderName(ConvertResNumToStar(rType, num));
            case ResourceType.TYPE_AWAKE_EQUIP:
                // Awake equipment uses its own five-step table, in which star 5 reaches orange.
                return GetAwakeEquipBorderName(star);
        }
        return GetCardBorderName(star);
    }

    /// <summary>
    /// 获取神兵卡框
    /// </summary>
    /// <param name="star"></param>
    /// <returns></returns>
    public static string GetAwakeEquipBorderName( int star ) 
    {
        // Star 1 is white and each further star moves one color up, ending at orange for 5; any
        // other star is white. In GetCardBorderName, by contrast, stars 1 and 2 are both white and
        // there is no orange.
        string retSprName = string.Empty;
        switch (star)
        {
            case 1:
                retSprName = "border-gen-white";
                break;
            case 2:
                retSprName = "border-gen-green";
                break;
            case 3:
                retSprName = "border-gen-blue";
                break;
            case 4:
                retSprName = "border-gen-magenta";
                break;
            case 5:
                retSprName = "border-gen-orange";
                break;
            default:
                retSprName = "border-gen-white";
                break;
        }
        return retSprName;
    }


    /// <summary>
    /// Maps an amount to a star from 2 to 5 using per-kind thresholds; kinds not listed here give
    /// 1. Amounts of zero or below land in the lowest bucket and give 2. Bounds include the upper
    /// limit for every kind except TYPE_GOLD_SOUL. For example, RT_Gold 10 gives 2 and 11 gives 3,
    /// while TYPE_GOLD_SOUL 500 already gives 3.
    /// </summary>
    public static int ConvertResNumToStar(ResourceType rType, int num)
    {
        int star = 1;
        switch (rType)
        {
            // General soul buckets: up to 1000 is 2, up to 2000 is 3, up to 5000 is 4, and more is
            // 5. For example, 1500 gives 3. The lower-bound tests in the else-if branches repeat
            // what the earlier branch already excluded.
            case ResourceType.RT_GENERAL_SOUL:
                if (num <= 1000)
                {
                    star = 2;
                }
                else if (1000 < num && num <= 2000)
                {
                    star = 3;
                }
                else if (2000 < num && num <= 5000)
                {
                    star = 4;
                }
                else
                {
                    star = 5;
                }
                break;
            // Decomposed soul limits are 10, 50 and 100, so 60 gives 4 and 101 gives 5.
            case ResourceType.RT_DECOMPOSED_SOUL:
                if (num <= 10)
                {
                    star = 2;
                }
                else if (10 < num && num <= 50)
                {
                    star = 3;
                }
                else if (50 < num && num <= 100)
                {
                    star = 4;
                }
                else
                {
                    star = 5;
                }
                break;
            // Honor limits are 100, 200 and 500; 500 itself still gives 4.
            case ResourceType.RT_HONER:
                if (num <= 100)
                {
                    star = 2;
                }
                else if (100 < num && num <= 200)
                {
                    star = 3;
                }
                else if (200 < num && num <= 500)
                {
                    star = 4;
                }
                else
                {
                    star = 5;
                }
                break;
            // Gold limits are 10, 20 and 50; 51 gives 5.
            case ResourceType.RT_Gold:
                if (num <= 10)
                {
                    star = 2;
                }
                else if (10 < num && num <= 20)
                {
                    star = 3;
                }
                else if (20 < num && num <= 50)
                {
                    star = 4;
                }
                else
                {
                    star = 5;
                }
                break;
            // Silver limits are 1000, 5000 and 10000; 3000 gives 3.
            case ResourceType.RT_Silver:
                if (num <= 1000)
                {
                    star = 2;
                }
                else if (1000 < num && num <= 5000)
                {
                    star = 3;
                }
                else if (5000 < num && num <= 10000)
                {
                    star = 4;
                }
                else
                {
                    star = 5;
                }
                break;
            // Here the lower bound is included instead. Below 500 is 2, 500 to 999 is 3, 1000 to
            // 1499 is 4, and 1500 or more is 5. So 1499 gives 4 and 1500 gives 5.
            case ResourceType.TYPE_GOLD_SOUL:
                if (num < 500)
                {
                    star = 2;
                }
                else if (500 <= num && num < 1000)
                {
                    star = 3;
                }
                else if (1000 <= num && num < 1500)
                {
                    star = 4;
                }
                else
                {
                    star = 5;
                }
                break;
            default:
                star = 1;
                break;
        }
        return star;
    }

    /// <summary>
    /// Same dispatch layout as the border overload, but it yields background sprites. Most quality
    /// kinds get "block_cardBg_*" names, battle souls get "border-fightSpi-*" names, and currency
    /// kinds get the star-based GetCardHeadBgName. Awake equipment goes through the pet background
    /// table with its star. That table returns the same names as GetAwakeEquipBgSpr for 1 to 5, but
    /// an empty string for other stars.
    /// </summary>
    public static string GetCardBorderBottomBgName(ResourceType rType, int star, int qua, int num = 1)
    {
        switch (rType)
        {
            case ResourceType.RT_Equip:
            case ResourceType.RT_Terasure:
            case ResourceType.RT_EquipPrices:
            case ResourceType.RT_TREASURE_PIECES:
                return GetEquipTreasureCardHeadBgSpr(qua);
            case ResourceType.RT_MagicWeapon:
            case ResourceType.RT_MagicWeaponPieces:
                return GetMagicCardHeadBgSpr(qua);
            case ResourceType.RT_General:
            case ResourceType.RT_GeneralPrices:
                return GetGeneralCardBgSpr(qua);
            case ResourceType.RT_BATTLE_SOUL:
                return GetFightSpiritCardHeadBgSpr(qua);
            case ResourceType.RT_Pet:
                return GetPetCardHeadBgSpr(qua);
            case ResourceType.RT_Item:
                return GetItemCardHeadBgSpr(star);
            case ResourceType.RT_Gold:
            case ResourceType.RT_Silver:
            case ResourceType.RT_GENERAL_SOUL:
            case ResourceType.RT_DECOMPOSED_SOUL:
            case ResourceType.RT_HONER:
            case ResourceType.TYPE_GOLD_SOUL:
                // Currency amounts go through GetCardHeadBgName with its default quality and type.
                // The result is "normal-card-bg-big" unless ModuleUtility reports high quality for
                // those defaults.
                return GetCardHeadBgName(ConvertResNumToStar(rType, num));
            case ResourceType.TYPE_AWAKE_EQUIP:
                return GetPetCardHeadBgSpr(star);
        }
        return GetCardHeadBgName(star);
    }

    /// <summary>
    /// 获取卡牌名称文本的颜色
    /// </summary>
    public static Color GetCardNameTextColor(ItemType itemType, int star, int qua)
    {
        // Only the three chip item types read qua, and equipment and treasure chips share one
        // table. Every other item type is colored by star through GetCardTextColor.
        switch (itemType)
        {
            case ItemType.IT_EquipChip:
            case ItemType.IT_TreasureChip:
                return GetEquipTreasureCardTextColor(qua);
            case ItemType.IT_MagicWeaponChip:
                return GetMagicCardTextColor(qua);
            case ItemType.IT_GeneralsChip:
                return GetGeneralCardTextColor(qua);
        }
        return GetCardTextColor(star);
    }

    /// <summary>
    /// 获取卡牌名称文本的颜色
    /// </summary>
    public static Color GetCardNameTextColor(ResourceType rType, int star, int qua, int num = 1)
    {
        // Same grouping as the resource-type border dispatch. Awake equipment is colored by star
        // through the battle-soul table, which gives exactly the triples of GetAwakeEquipTextColor
        // for stars 1 to 5 and the same default otherwise.
        switch (rType)
        {
            case ResourceType.RT_Equip:
            case ResourceType.RT_Terasure:
            case ResourceType.RT_EquipPrices:
            case ResourceType.RT_TREASURE_PIECES:
                return GetEquipTreasureCardTextColor(qua);
            case ResourceType.RT_MagicWeapon:
            case ResourceType.RT_MagicWeaponPieces:
                return GetMagicCardTextColor(qua);
            case ResourceType.RT_General:
            case ResourceType.RT_GeneralPrices:
                return GetGeneralCardTextColor(qua);
            case ResourceType.RT_BATTLE_SOUL:
                return GetFightSpiritCardTextColor(qua);
            case ResourceType.RT_Pet:
                return GetPetCardTextColor(qua);
            case ResourceType.RT_Item:
                return GetItemCardTextColor(star);
            case ResourceType.RT_Gold:
            case ResourceType.RT_Silver:
            case ResourceType.RT_GENERAL_SOUL:
            case ResourceType.RT_DECOMPOSED_SOUL:
            case ResourceType.RT_HONER:
            case ResourceType.TYPE_GOLD_SOUL:
                return GetCardTextColor(ConvertResNumToStar(rType, num));
            case ResourceType.TYPE_AWAKE_EQUIP:
                return GetFightSpiritCardTextColor(star);
        }

        return GetCardTextColor(star);
    }

    /// <summary>
    /// 获取商店卡牌框底部精灵名字
    /// </summary>
    /// <param name="rType"></param>
    /// <param name="star"></param>
    /// <param name="qua"></param>
    /// <returns></returns>
    public static string GetShopCardBorderBottomBgName(ResourceType rType, int star, int qua)
    {
        // The resource type and quality are ignored; only the star chooses the name.
        return GetShopCardHeadBgName(star);
    }

    private static string GetShopCardHeadBgName(int star)
    {
        // Every result is a "-high-bg" variant, even for star 1. Stars 1, 2 and unlisted stars all
        // give the white one, and star 5 gives the top one.
        string retSprName;
        switch (star)
        {
            case 1:
            case 2:
                retSprName = "border-gen-white-high-bg";
                break;
            case 3:
                retSprName = "border-gen-green-high-bg";
                break;
            case 4:
                retSprName = "border-gen-blue-high-bg";
                break;
            case 5:
                retSprName = "border-gen-magenta-high-bg";
                break;
            default:
                retSprName = "border-gen-white-high-bg";
                break;
        }
        return retSprName;
    }

    /// <summary>
    /// 获取装备类型的Icon图标精灵名称
    /// </summary>
    public static string GetEquipTypeIcon(EquipType type)
    {
        // Unlisted equipment types give an empty string.
        switch (type)
        {
            case EquipType.ET_Armor:
                return "zhuangbei_hujia";
            case EquipType.ET_Helmet:
                return "zhuangbei_toukui";
            case EquipType.ET_Necklace:
                return "zhuangbei_xianglian";
            case EquipType.ET_Weapon:
                return "zhuangbei_wuqi";
        }
        return string.Empty;
    }


    public static string GetAttriButeItemIcon(GeneralsEffectType effType)
    {
        // HP and attack each share one icon between their flat and percent bonuses. The two
        // defences and the two final-damage effects each have their own icon, and any other effect
        // gives an empty string.
        string retSprName = string.Empty;
        switch (effType)
        {
            case GeneralsEffectType.GET_AddHp:
            case GeneralsEffectType.GET_AddHpPercent:
                retSprName = "shuxing_xueliang";
                break;
            case GeneralsEffectType.GET_AddAttack:
            case GeneralsEffectType.GET_AddAttackPercent:
                retSprName = "shuxing_gongji";
                break;
            case GeneralsEffectType.GET_AddPhyDef:
                 retSprName = "shuxing_wufang";
                break;
            case GeneralsEffectType.GET_AddMagicDef:
                retSprName = "shuxing_fafang";
                break;
            case GeneralsEffectType.GET_AddFinalDamage:
                 retSprName = "shuxing_zuizhongshanghai";
                break;
            case GeneralsEffectType.GET_AddAvoidFinalDamage:
                 retSprName = "shuxing_zuizhongmianshang";
                break;
            default:
                retSprName = string.Empty;
                break;
        }
        return retSprName;
    }

    public  static string GetFightSpiritAttIconName(FightSpiritType mType)
    {
        // Uses the same icon names as GetAttriButeItemIcon for the matching stats, plus one extra
        // name for the experience type. Unmatched types leave the empty string.
        string retSprName = string.Empty;
        switch (mType)
        {
            case FightSpiritType.FST_Exp:
                retSprName = "shuxing_jingyan";
                break;
            case FightSpiritType.FST_AttackAdd:
                retSprName = "shuxing_gongji";
                break;
            case FightSpiritType.FST_HpAdd:
                retSprName = "shuxing_xueliang";
                break;
            case FightSpiritType.FST_MagicDefAdd:
                retSprName = "shuxing_fafang";
                break;
            case FightSpiritType.FST_FinalDamageAdd:
                retSprName = "shuxing_zuizhongshanghai";
                break;
            case FightSpiritType.FST_FinalDamageAvoidAdd:
                retSprName = "shuxing_zuizhongmianshang";
                break;
            case FightSpiritType.FST_PhyDefAdd:
                retSprName = "shuxing_wufang";
                break;
            default:
                break;
        }
        return retSprName;
    }

    /// <summary>
    /// An overload of GetEquipTypeIcon, selected by the enum type of the argument. Unmatched effect
    /// kinds return an empty string.
    /// </summary>
    public static string GetEquipTypeIcon(MagicWeaponShowEffectType effType)
    {
        switch (effType)
        {
            case MagicWeaponShowEffectType.MWSET_AvoidDamage:
                return "fabao_mianshang";
            case MagicWeaponShowEffectType.MWSET_Control:
                return "fabao_kongzhi";
            case MagicWeaponShowEffectType.MWSET_Damage:
                return "fabao_gongji";
            case MagicWeaponShowEffectType.MWSET_Recover:
                return "fabao_jiaxue";
            case MagicWeaponShowEffectType.MWSET_Summon:
                return "fabao_zhuaguai";
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取法宝的种族分类图标名字
    /// </summary>
    public static string GetMagicWeaponTypeIcon(MagicWeaponType type)
    {
        // Two cases return straight from the assignment, while the Monster case breaks and returns
        // the variable; both paths give the assigned name. Unlisted types give an empty string.
        string retSprName = string.Empty;
        switch (type)
        {
            case MagicWeaponType.MWT_Main_Buddha:
                return retSprName = "fo";
            case MagicWeaponType.MWT_Main_God:
                return retSprName = "xian";
            case MagicWeaponType.MWT_Main_Monster:
                 retSprName = "mo";
                 break;
        }
        return retSprName;
    }

    /// <summary>
    /// 获取法宝的种族分类图标名字
    /// </summary>
    public static string GetMagicWeaponTypeNameIcon(MagicWeaponType type)
    {
        // Same three types as GetMagicWeaponTypeIcon, with "-zi" added to each name.
        string retSprName = string.Empty;
        switch (type)
        {
            case MagicWeaponType.MWT_Main_Buddha:
                return retSprName = "fo-zi";
            case MagicWeaponType.MWT_Main_God:
           	    return retSprName = "xian-zi";
            case MagicWeaponType.MWT_Main_Monster:
                retSprName = "mo-zi";
                break;
        }
        return retSprName;
    }

    /// <summary>
    /// 获得武将种族图标名字
    /// </summary>
    public static string GetGeneralRaceIcon(GeneralsRace race)
    {
        // Buddha, God and Monster races map to the same names as the magic weapon types of those
        // names. Any other race gives an empty string.
        string retSprName = string.Empty;
        switch (race)
        {
            case GeneralsRace.GR_Buddha:
                return retSprName = "fo";
            case GeneralsRace.GR_God:
                return retSprName = "xian";
            case GeneralsRace.GR_Monster:
                 retSprName = "mo";
                break;
        }
        return retSprName;
    }

    public static string GetGeneralRaceNameIcon(GeneralsRace race)
    {
        // The "-zi" forms, matching GetMagicWeaponTypeNameIcon for the same three names.
        string retSprName = string.Empty;
        switch (race)
        {
            case GeneralsRace.GR_Buddha:
                return retSprName = "fo-zi";
            case GeneralsRace.GR_God:
                return retSprName = "xian-zi";
            case GeneralsRace.GR_Monster:
                retSprName = "mo-zi";
                break;
        }
        return retSprName;
    }
    /// <summary>
    /// 转换位置类型
    /// </summary>
    public static GeneralsEquipPosType ConventPosType(MagicWeaponType t)
    {
		// Each of the three main types maps to its own equipment position. Anything else maps to
		// the God position instead of failing, so an unmatched type cannot be told apart from a
		// real God type by the result.
		switch (t)
		{
        case MagicWeaponType.MWT_Main_Buddha:
			return GeneralsEquipPosType.GEPT_MagicWeapon_Buddha;
        case MagicWeaponType.MWT_Main_God:
			return GeneralsEquipPosType.GEPT_MagicWeapon_God;
        case MagicWeaponType.MWT_Main_Monster:
			return GeneralsEquipPosType.GEPT_MagicWeapon_Monster;
		}
		return GeneralsEquipPosType.GEPT_MagicWeapon_God;
    }

    public static string GetTransInfoIcon(SystemJumpType jType)
    {
        // Jump types without an icon return an empty string.
        switch (jType)
        {
            case SystemJumpType.SJT_ArenaShop:
                return "jingjichang";
            case SystemJumpType.SJT_MagicWeaponDuplicate:
                return "fabaomijing";
            case SystemJumpType.SJT_MysticShop:
                return "shenmishangdian";
            case SystemJumpType.SJT_RefreshGeneral:
                return "chouka";
            case SystemJumpType.SJT_Snatch:
                return "duobao";
        }
        return string.Empty;
    }

	//转换位置类型
	public static MagicWeaponType ConventPosType(GeneralsEquipPosType t)
	{
		// Inverse of the other ConventPosType overload: the three magic weapon positions
		// round-trip exactly, and any other position becomes the God type.
		switch (t)
		{
        case GeneralsEquipPosType.GEPT_MagicWeapon_Buddha:
			return MagicWeaponType.MWT_Main_Buddha;
        case GeneralsEquipPosType.GEPT_MagicWeapon_God:
			return MagicWeaponType.MWT_Main_God;
        case GeneralsEquipPosType.GEPT_MagicWeapon_Monster:
			return MagicWeaponType.MWT_Main_Monster;
		}
		return MagicWeaponType.MWT_Main_God;
	}

    /// <summary>
    /// Fills two placeholders. {0} gets v as a percentage and {1} gets hurtValue, each wrapped in a
    /// font tag with paramColor. For v 0.25 and hurtValue 300, the description receives "25%" and
    /// "300" inside the tags. A null skillInfo gives an empty string. A format error from mDesc is
    /// not caught here and reaches the caller.
    /// </summary>
    public static string GetAssistSkillDesc(SkillInfo skillInfo, float v, int hurtValue, string paramColor = "#fff0c2")
    {
        if (skillInfo == null)
        {
            return string.Empty;
        }
        // paramColor is joined into the format string itself, so it must not contain braces, or
        // string.Format would read them as placeholders.
        string param1 = string.Format("<font name='Arial' size='22' color = '" + paramColor + "'>{0}%</font>", v * 100);
        string param2 = string.Format("<font name='Arial' size='22' color = '" + paramColor + "'>{0}</font>", hurtValue);
        object[] param = { param1, param2 };
        string retStr = string.Format(skillInfo.mDesc, param);
        return retStr;

    }

    public static string GetSkillDesc(SkillInfo skillInfo, Match.BuffInfo selfBuff, Match.BuffInfo targetBuff, int level = 1, string paramColor = "#ffffff")
    {
        try
        {
            if (skillInfo == null)
            {
                return string.Empty;
            }
            // The percentage grows linearly with level: level 1 uses mSkillPara alone, and each
            // further level adds mSkillParaAdd. With mSkillPara 0.1, mSkillParaAdd 0.05 and level
            // 3, (0.1 + 2 × 0.05) × 100 gives 20, shown as "20%" in {0}.
            string param = string.Format("<font name='Arial' size='22' color = '" + paramColor + "'>{0}%</font>", (skillInfo.mSkillPara + (level - 1) * skillInfo.mSkillParaAdd) * 100);
            object[] param1 = { param };
            string retStr = string.Format(skillInfo.mDesc, param1);
            // Buff texts are appended after the skill's own sentence, self buff first and then
            // target buff. Both use the same level and color.
            if (selfBuff != null)
            {
                retStr += GetBuffDesc(selfBuff, level, paramColor);
            }
            if (targetBuff != null)
            {
                retStr += GetBuffDesc(targetBuff, level, paramColor);
            }
            return retStr;
        }
        catch (Exception ex)
        {
            // Any exception thrown while formatting ends here, including one from GetBuffDesc; it
            // is logged with the skill id and an empty string is returned. skillInfo is not null
            // at this point, because the null case already returned.
            LogWrapper.LogError("get skill id :" + skillInfo.mId + " desc exxception : " + ex.Message);
            return string.Empty;
        }
    }

    private static string GetBuffDesc(Match.BuffInfo b, int lev,string paramColor = "#ffffff")
    {
        // Room for ten arguments. The duration takes {0} when it is positive, and each qualifying
        // effect takes the next slot in list order. An eleventh value would not fit and SetValue
        // throws, which GetSkillDesc catches. Unused slots stay null, and string.Format prints
        // null arguments as empty text.
        object[] param = new object[10];
        int paramCount = 0;
        // Without a positive duration, the first qualifying effect moves into {0}, so a buff's
        // description text must match whether or not the buff has a duration.
        if (b.mContinueTime > 0) 
        {
            string param1 = string.Format("<font name='Arial' color = '" + paramColor + "'>{0}s</font>", b.mContinueTime);
            param.SetValue(param1, paramCount);
            paramCount++;
        }
        foreach (Match.Effect e in b.mEffects)
        {
            // Only heal, magic damage and physical damage effects contribute a number; other
            // effect types take no slot.
            if (e.mType == Match.EffectType.ET_AddHP || e.mType == Match.EffectType.ET_MagicDamage || e.mType == Match.EffectType.ET_PhysicalDamage)
            {
                // Example: mParam 0.3, mParamAdd 0.1 and level 2 give (0.3 + 0.1) × 100 = 40,
                // shown as "40%". Unlike the skill parameter, this tag has no size attribute.
                string tmpParam = string.Format("<font name='Arial' color = '" + paramColor + "'>{0}%</font>", (e.mParam + (lev - 1) * e.mParamAdd) * 100);
                param.SetValue(tmpParam,paramCount);
                paramCount++;
            }
        }

        string retStr = string.Format(b.mDesc, param);
        return retStr;
    }

    /// <summary>
    /// 获取技能开启描述
    /// </summary>
    public static string GetOpenSkillDes(List<GeneralsEffect> effects, string des, bool open, string openColor = "#1fff34", string closeColor = "#a4a4a4")
    {
        // One argument per effect in list order, at most ten, since an eleventh would make
        // SetValue throw. Each value is ModuleUtility's display string for the effect, wrapped in
        // openColor when open is true and in closeColor otherwise.
        object[] param = new object[10];

        int pCount = effects.Count;
        GeneralsEffect ef = null;
        for (int i = 0; i < pCount; i++)
        {
            ef = effects[i];
            string tmpParam = ModuleUtility.GetGeneralEffectValueShowStr(ef.mType, ef.mParam, false);
            if (open)
            {
                tmpParam = string.Format("<font name='Arial' color = '" + openColor + "'>{0}</font>", tmpParam);
            }
            else
            {
                tmpParam = string.Format("<font name='Arial' color = '" + closeColor + "'>{0}</font>", tmpParam);
            }
            param.SetValue(tmpParam, i);
        }

        string retStr = string.Format(des, param);
        return retStr;
    }

    public static string GetCoupleSkillDesc(SkillInfo skillInfo, float skillParam, string paramColor = "#ffffff")
    {
        // Formats the percentage with two decimals, so 0.125 becomes "12.50%". skillInfo is not
        // checked for null here.
        string param = string.Format("<font name='Arial' size='22' color = '" + paramColor + "'>{0}%</font>", (skillParam * 100).ToString("f2"));
        object[] param1 = { param };
        string retStr = string.Format(skillInfo.mDesc, param1);
        return retStr;
    }

	/// <summary>
	/// Returns true at the first card whose mIsNew is set. Null entries are skipped, and an empty
	/// list gives false.
	/// </summary>
	public static bool GetHasNewCard<T>(List<T> arr) where T : ICard
	{
        int n = arr.Count;
        T c;
        for (int i = 0; i < n; i++)
        {
            c = arr[i];
            if (c != null)
            {
                if (c.mIsNew)
                {
                    return true;
                }
            }
        }
		return false;
	}

    /// <summary>
    /// T cannot be inferred from an ArrayList, so callers must name it. Each element is cast to T,
    /// and an element of another type throws InvalidCastException.
    /// </summary>
    public static void ChangeAllCardToNotNew<T>(ArrayList arr) where T : ICard
    {
        int n = arr.Count;
        T c;
        for (int i = 0; i < n; i++)
        {
            c = (T)arr[i];
            if (c != null)
            {
                c.mIsNew = false;
            }
        }
    }

    /// <summary>
    /// Same reset as the ArrayList overload, but for a typed list; null entries are skipped.
    /// </summary>
    public static void ChangeAllCardToNotNew<T>(List<T> arr) where T : ICard
    {
        int n = arr.Count;
        T c;
        for (int i = 0; i < n; i++)
        {
            c = arr[i];
            if (c != null)
            {
                c.mIsNew = false;
            }
        }
    }

    /// <summary>
    /// Pet version of the reset; null entries are skipped.
    /// </summary>
    public static void ChangeAllPetCardToNotNew(List<Pet> arr)
    {
        int n = arr.Count;
        Pet p;
        for (int i = 0; i < n; i++)
        {
            p = arr[i];
            if (p != null)
            {
                p.mIsNew = false;
            }
        }
    }

	/// <summary>
	/// Entries that are not GeneralsItem are skipped by the as-cast. Returns true as soon as one
	/// entry holds at least the count its compose needs, for example 30 of 30.
	/// </summary>
	public static bool GetHasGeneralComposeChips(List<Item> generalsItems)
	{
		int n = generalsItems.Count;
		GeneralsItem gi;
		for (int i = 0; i < n; i++)
		{
            gi = generalsItems[i] as GeneralsItem;
			if (gi != null)
			{
				if (gi.mCount >= gi.GetComposeCount())
				{
					return true;
				}
			}
		}
		return false;
	}

    /// <summary>
    /// Same check for EquipItem entries; other item types are skipped.
    /// </summary>
    public static bool GetHasEquipComposeChips(List<Item> items)
    {
        int n = items.Count;
        EquipItem gi;
        for (int i = 0; i < n; i++)
        {
            gi = items[i] as EquipItem;
            if (gi != null)
            {
                if (gi.mCount >= gi.GetComposeCount())
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 获取是否有新卡牌
    /// </summary>
    public static bool GetHasNewPropItemVOCard(ArrayList arr)
    {
        // Non-null entries are cast with as, so each of them must be a PropItemVO. Any other
        // object yields null from the cast, and the member access then throws
        // NullReferenceException.
        for (int i = 0, cnt = arr.Count; i < cnt; i++)
        {
            if (arr[i] != null)
            {
                if ((arr[i] as PropItemVO).isNew == true)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 获取神兵碎片，武将碎片是否可合成
    /// </summary>
    /// <returns></returns>
    public static bool GetHasNewChipCompose(ArrayList arr)
    {
        // Compares each entry's count with that entry's own compose count; an equal count already
        // counts as composable. Entries must be PropItemVO, as in GetHasNewPropItemVOCard.
        for (int i = 0, cnt = arr.Count; i < cnt; i++)
        {
            if (arr[i] != null)
            {
                if ((arr[i] as PropItemVO).mCount >= (arr[i] as PropItemVO).mComposeCount)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Same first-match scan for FamousGeneral entries; non-null entries must be FamousGeneral.
    /// </summary>
    public static bool GetHasNewFamousGeneral(ArrayList arr)
    {
        for (int i = 0, cnt = arr.Count; i < cnt; i++)
        {
            if (arr[i] != null)
            {
                if ((arr[i] as FamousGeneral).mIsNew == true)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Unlike the other resets there is no null check, so every element must be a non-null
    /// FamousGeneral.
    /// </summary>
    public static void ChangeAllFamousGeneralNotNew(ArrayList arr)
    {
        for (int i = 0, cnt = arr.Count; i < cnt; i++)
        {
            (arr[i] as FamousGeneral).mIsNew = false;
        }
    }

    /// <summary>
    /// Ranks 1 to 3 each get their own background. Every other rank, including 0 and negatives,
    /// shares the fourth.
    /// </summary>
    public static string GetItemBgSpriteName( int rankNum)
    {
        string sprName;
        switch (rankNum)
        {
            case 1:
                sprName = "paimingdi3";
                break;
            case 2:
                sprName = "paimingdi4";
                break;
            case 3:
                sprName = "paimingdi5";
                break;
            default:
                sprName = "paimingdi6";
                break;
        }
        return sprName;
    }

    /// <summary>
    /// Ranks 1 to 3 pick distinct badges; all other ranks share the last one.
    /// </summary>
    public static string GetItemRankNumBgSpriteName(int rankNum)
    {
        string sprName;
        switch (rankNum)
        {
            case 1:
                sprName = "paimingxianshi";
                break;
            case 2:
                sprName = "paimingxianshi2";
                break;
            case 3:
                sprName = "paimingxianshi3";
                break;
            default:
                sprName = "paimingxianshi4";
                break;
        }
        return sprName;
    }

    /// <summary>
    /// Unlisted cave kinds give an empty string.
    /// </summary>
    public static string GetExploringCaveIcon(ExploringCaveIconType ct)
    {
        switch (ct)
        {
            case ExploringCaveIconType.HillCaveIcon:
                return "shandong";
            case ExploringCaveIconType.MosterCaveIcon:
                return "yaodong";
            case ExploringCaveIconType.GodCaveIcon:
                return "xiandong";
            case ExploringCaveIconType.FiveBlessCaveIcon:
                return "wufudong";
            case ExploringCaveIconType.ColorfulCaveIcon:
                return "qicaidong";
            case ExploringCaveIconType.TimeCaveIcon:
                return "shikongdong";
        }
        return string.Empty;
    }

    /// <summary>
    /// Scrolls an NGUI scroll view so the item at zero-based index sits in the one-based visible
    /// slot given by position. The number of whole cells that fit is floor(clip size ÷ cell size),
    /// using width (baseClipRegion.z) for horizontal movement and height (baseClipRegion.w)
    /// otherwise. Returns -1 when position is outside 1 to that count, 0 when no scrolling is
    /// needed, and otherwise the drag amount it applied.
    /// </summary>
    public static float SetScrollDragAmount(UIScrollView scrollView, UIGridPlusComp grid, int index, int position, int coutItem, bool updateScrollbars)
    {
        LogWrapper.LogInfo("ArnaWindow SetScrollDragAmount");
        float maxNum;
        if (scrollView.movement == UIScrollView.Movement.Horizontal)
        {
            maxNum = scrollView.panel.baseClipRegion.z * 1.0f / (grid.cellWidth * 1.0f);
        }
        else
        {
            maxNum = scrollView.panel.baseClipRegion.w * 1.0f / (grid.cellHeight * 1.0f);
        }
        // Example: clip height 448 and cell height 139 give about 3.22, floored to 3 slots, so
        // position must be 1, 2 or 3.
        int ps = Mathf.FloorToInt(maxNum);
        LogWrapper.LogInfo(scrollView.panel.baseClipRegion.w);
        LogWrapper.LogInfo(grid.cellHeight);
        LogWrapper.LogInfo("Mathf.FloorToInt(448f / 139f)=" + ps);

        if (position > ps)
        {
            LogWrapper.LogWarning("当前项要处于的位置超过ScrollView可以裁切的项目个数");
            return -1;
        }
        if (position < 1)
        {
            Debug.Log("当前项要处于的位置不正确，应该在(1~" + ps + ")范围内");
            return -1;
        }

        // An item whose one-based number is at most position already sits in that slot at the
        // start of the list. So no drag is applied, the view is left as it is, and 0 is returned.
        if (index + 1 <= position)
        {
            return 0;
        }

        float dragAmount = 0;
        
        if (scrollView.movement == UIScrollView.Movement.Vertical)
        {
            // The drag amount is the pixel offset needed divided by the scrollable length, which
            // is the content length minus the clip length. Example: index 9, position 2, 20 items,
            // cell 139 and clip 448 give 139 × 8 = 1112 over 2780 − 448 = 2332, about 0.477,
            // applied on the vertical axis only.
            dragAmount = (grid.cellHeight * (index + 1 - position) * 1.0f) / (grid.cellHeight * coutItem - scrollView.panel.baseClipRegion.w) * 1.0f;
            scrollView.SetDragAmount(0, dragAmount, updateScrollbars);
        }
        else
        {
            dragAmount = (grid.cellWidth * (index + 1 - position) * 1.0f) / (grid.cellWidth * coutItem - scrollView.panel.baseClipRegion.z) * 1.0f;
            // The horizontal case uses cell width and clip width the same way and drags only along
            // x.
            scrollView.SetDragAmount(dragAmount, 0, updateScrollbars);
        }
        return dragAmount;
    }

    /// <summary>
    /// Builds the pieces for a 3-, 4- or 6-part split icon. Each entry holds a slot index, a sprite
    /// name and an Euler rotation in degrees. Any other count returns an empty list rather than
    /// null.
    /// </summary>
    public static List<TreasureCarbonIconMash> GetIconMashInfo(int count)
    {
        List<TreasureCarbonIconMash> retMashs = new List<TreasureCarbonIconMash>();
        switch (count)
        {
            case 3:
                retMashs.Add(new TreasureCarbonIconMash(0, "3dengfen", new Vector3(0, 0, 0)));
                retMashs.Add(new TreasureCarbonIconMash(1, "3dengfen2", new Vector3(0, 0, 0)));
                retMashs.Add(new TreasureCarbonIconMash(2, "3dengfen", new Vector3(180, 0, 180)));
                break;
            case 4:
                // Four copies of one sprite, turned 0, -90, -180 and -270 degrees about z; the
                // third piece also turns 180 about x.
                retMashs.Add(new TreasureCarbonIconMash(0, "4dengfen", new Vector3(0, 0, 0)));
                retMashs.Add(new TreasureCarbonIconMash(1, "4dengfen", new Vector3(0, 0, -90)));
                retMashs.Add(new TreasureCarbonIconMash(2, "4dengfen", new Vector3(180, 0, -180)));
                retMashs.Add(new TreasureCarbonIconMash(3, "4dengfen", new Vector3(0, 0, -270)));            
                break;
            case 6:
                // Six slots reuse two sprites, turned 180 degrees about y and/or z to fill the
                // remaining positions.
                retMashs.Add(new TreasureCarbonIconMash(0, "6dengfen_1", new Vector3(0, 0, 0)));
                retMashs.Add(new TreasureCarbonIconMash(1, "6dengfen_2", new Vector3(0, 0, 0)));
                retMashs.Add(new TreasureCarbonIconMash(2, "6dengfen_1", new Vector3(0, -180, -180)));
                retMashs.Add(new TreasureCarbonIconMash(3, "6dengfen_1", new Vector3(0, 0, -180)));
                retMashs.Add(new TreasureCarbonIconMash(4, "6dengfen_2", new Vector3(0, 0, 180)));
                retMashs.Add(new TreasureCarbonIconMash(5, "6dengfen_1", new Vector3(0, -180, 0)));            
                break;
        }
        return retMashs;
    }

    /// <summary>
    /// Star-keyed big frame names. Unlike most star tables, unlisted stars give an empty string
    /// instead of the first name.
    /// </summary>
    public static string GetHeadCardBorderSpr(int mStarNum)
    {
        string retSprName = string.Empty;
        switch (mStarNum)
        {
            case 1:
            case 2:
                retSprName = "baikuang";
                break;
            case 3:
                retSprName = "lvkuang";
                break;
            case 4:
                retSprName = "lankuang";
                break;
            case 5:
                retSprName = "zikuang";
                break;
            default:
                retSprName = string.Empty;
                break;
        }
        return retSprName;
    }

    /// <summary>
    /// 获取卡牌框精灵
    /// </summary>
    public static string GetICardBorderSpr(int mQua, CardType cardType, CardStandard cardStandard = CardStandard.big)
    {
        // Dispatches by card type to the quality frame tables, with chips using the same table as
        // their full card. Battle soul has no chip case here. Unlisted card types give an empty
        // string.
        switch (cardType)
        {
            case CardType.CT_Equip:
            case CardType.CT_EquipChip:
            case CardType.CT_Treasure:
                return GetEquipTreasureCardBorderSpr(mQua, cardStandard);
            case CardType.CT_FightSpirit:
                return GetFightSpiritCardBorderSpr(mQua, cardStandard);
            case CardType.CT_General:
            case CardType.CT_GeneralChip:
                return GetGeneralCardBorderSpr(mQua, cardStandard);
            case CardType.CT_MagicWeapon:
            case CardType.CT_MagicWeaponChip:
                return GetMagicCardBorderSpr(mQua, cardStandard );
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取卡牌框背景精灵
    /// </summary>
    public static string GetICardBgSpr(int mQua, CardType cardType)
    {
        // Background counterpart of GetICardBorderSpr with the same grouping; unlisted card types
        // give an empty string.
        switch (cardType)
        {
            case CardType.CT_Equip:
            case CardType.CT_EquipChip:
            case CardType.CT_Treasure:
                return GetEquipTreasureCardHeadBgSpr(mQua);
            case CardType.CT_FightSpirit:
                return GetFightSpiritCardHeadBgSpr(mQua);
            case CardType.CT_General:
            case CardType.CT_GeneralChip:
                return GetGeneralCardBgSpr(mQua);
            case CardType.CT_MagicWeapon:
            case CardType.CT_MagicWeaponChip:
                return  GetMagicCardHeadBgSpr(mQua);
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取卡牌觉醒等级标识精灵名称
    /// </summary>
    public static string GetWakeLevelSignSprName( int mQua, int wakeLevel)
    {
        // A wake level of 0 always gives an empty string. Any other level, negative included,
        // picks a mark by quality using the general tables' grouping of 2/3, 5/6, 8/10, 12 and 13.
        if (wakeLevel != 0)
        {
            switch (mQua)
            {
                case 2:
                case 3:
                    return "zhen_bai";
                case 5:
                case 6:
                    return "zhen_lv";
                case 8:
                case 10:
                    return "zhen_lan";
                case 12:
                    return "zhen_zi";
                case 13:
                    return "zhen_cheng";
                default:
                    return string.Empty;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取卡牌框字体颜色
    /// </summary>
    public static Color GetICardTextColor(int mQua, CardType cardType)
    {
        // Same grouping as the other card-type dispatchers. Unlisted types give Color.black, not
        // the first triple that the tables themselves use as a default.
        switch (cardType)
        {
            case CardType.CT_Equip:
            case CardType.CT_EquipChip:
            case CardType.CT_Treasure:
                return GetEquipTreasureCardTextColor(mQua);
            case CardType.CT_FightSpirit:
                return GetFightSpiritCardTextColor(mQua);
            case CardType.CT_General:
            case CardType.CT_GeneralChip:
                return GetGeneralCardTextColor(mQua);
            case CardType.CT_MagicWeapon:
            case CardType.CT_MagicWeaponChip:
                 return GetMagicCardTextColor(mQua);                
        }
        return Color.black;
    }

    public static string GetAwakeEquipBorderSpr(int mStar)
    {
        // Star-keyed big frame names, reaching orange at star 5; unlisted stars keep the first
        // name.
        string retSprName = "baikuang";
        switch (mStar)
        {
            case 1:
                retSprName = "baikuang";
                break;
            case 2:
                retSprName = "lvkuang";
                break;
            case 3:
                retSprName = "lankuang";
                break;
            case 4:
                retSprName = "zikuang";
                break;
            case 5:
                retSprName = "chengsekuang";
                break;
        }
        return retSprName;
    }

    /// <summary>
    /// CardStandard 区分显示标准.0-大图标；1-小图标
    /// </summary>
    public static string GetGeneralCardBorderSpr(int mQua, CardStandard cardStandard = CardStandard.big)
    {
        // In the big standard, qualities 2/3, 5/6 and 8/10 share a frame. In the small standard
        // the second value of each pair gets the "-high" variant, so quality 6 gives
        // "border-gen-green-high". Unlisted qualities give an empty string in both standards.
        string retSprName = string.Empty;
        if (cardStandard == CardStandard.big)
        {
            switch (mQua)
            {
                case 2:
                case 3:
                    retSprName = "baikuang";
                    break;
                case 5:
                case 6:
                    retSprName = "lvkuang";
                    break;
                case 8:
                case 10:
                    retSprName = "lankuang";
                    break;
                case 12:
                    retSprName = "zikuang";
                    break;
                case 13:
                    retSprName = "chengsekuang";
                    break;
            }
        }
        else
        {
            // Qualities 12 and 13 have no "-high" variant in the small set, and 13 maps to orange.
            switch (mQua)
            {
                case 2:
                    retSprName = "border-gen-white";
                    break;
                case 3:
                    retSprName = "border-gen-white-high";
                    break;
                case 5:
                    retSprName = "border-gen-green";
                    break;
                case 6:
                    retSprName = "border-gen-green-high";
                    break;
                case 8:
                    retSprName = "border-gen-blue";
                    break;
                case 10:
                    retSprName = "border-gen-blue-high";
                    break;
                case 12:
                    retSprName = "border-gen-magenta";
                    break;
                case 13:
                    retSprName = "border-gen-orange";
                    break;                          
            }
        }
        return retSprName;
    }

    public static string GetEquipTreasureCardBorderSpr(int mQua, CardStandard cardStandard = CardStandard.big)
    {
        // Equipment and treasure qualities are 2, 6, 10, 12, 16 and 20, with 10 and 12 sharing
        // blue. The small set has no "-high" variant, and any other quality gives an empty string.
        string retSprName = string.Empty;
        if (cardStandard == CardStandard.big)
        {
            switch (mQua)
            {
                case 2:
                    retSprName = "baikuang";
                    break;
                case 6:
                    retSprName = "lvkuang";
                    break;
                case 10:
                case 12:
                    retSprName = "lankuang";
                    break;
                case 16:
                    retSprName = "zikuang";
                    break;
                case 20:
                    retSprName = "chengsekuang";
                    break;
            }
        }
        else
        {
            switch (mQua)
            {
                case 2:
                    retSprName = "border-gen-white";
                    break;
                case 6:
                    retSprName = "border-gen-green";
                    break;
                case 10:               
                case 12:
                    retSprName = "border-gen-blue";
                    break;
                case 16:
                    retSprName = "border-gen-magenta";
                    break;
                case 20:
                    retSprName = "border-gen-orange";
                    break;
            }
        }
        return retSprName;
    }

    public static string GetMagicCardBorderSpr(int mQua, CardStandard cardStandard = CardStandard.big)
    {
        // Magic weapon qualities are 3, 6, 10, 12 and 13, one color each in both standards; other
        // values give an empty string.
        string retSprName = string.Empty;
        if (cardStandard == CardStandard.big)
        {
            switch (mQua)
            {
                case 3:
                    retSprName = "baikuang";
                    break;
                case 6:
                    retSprName = "lvkuang";
                    break;
                case 10:
                    retSprName = "lankuang";
                    break;
                case 12:
                    retSprName = "zikuang";
                    break;
                case 13:
                    retSprName = "chengsekuang";
                    break;
            }
        }
        else
        {
            switch (mQua)
            {
                case 3:
                    retSprName = "border-gen-white";
                    break;
                case 6:
                    retSprName = "border-gen-green";
                    break;
                case 10:
                    retSprName = "border-gen-blue";
                    break;
                case 12:
                    retSprName = "border-gen-magenta";
                    break;
                case 13:
                    retSprName = "border-gen-orange";
                    break;
            }
        }
        return retSprName;
    }


    public static string GetFightSpiritCardBorderSpr(int mQua, CardStandard cardStandard = CardStandard.big)
    {
        // Battle soul qualities 1 to 5 each move one color up, ending at orange; other values give
        // an empty string.
        string retSprName = string.Empty;
        if (cardStandard == CardStandard.big)
        {
            switch (mQua)
            {
                case 1:
                    retSprName = "baikuang";
                    break;
                case 2:
                    retSprName = "lvkuang";
                    break;
                case 3:
                    retSprName = "lankuang";
                    break;
                case 4:
                    retSprName = "zikuang";
                    break;
                case 5:
                    retSprName = "chengsekuang";
                    break;
            }
        }
        else
        {
            switch (mQua)
            {
                case 1:
                    retSprName = "border-gen-white";
                    break;
                case 2:
                    retSprName = "border-gen-green";
                    break;
                case 3:
                    retSprName = "border-gen-blue";
                    break;
                case 4:
                    retSprName = "border-gen-magenta";
                    break;
                case 5:
                    retSprName = "border-gen-orange";
                    break;
            }
        }
        return retSprName;
    }
    /// <summary>
    /// 获取小兵的的卡牌框图素材图
    /// </summary>
    /// <param name="mQua">品级</param>
    /// <param name="cardStandard">缩略图标示</param>
    /// <returns>图素材图</returns>
    public static string GetPetCardBorderSpr(int mQua, CardStandard cardStandard = CardStandard.big)
    {
        // Same mapping as GetFightSpiritCardBorderSpr, including an empty string for unlisted
        // qualities.
        string retSprName = string.Empty;
        if (cardStandard == CardStandard.big)
        {
            switch (mQua)
            {
                case 1:
                    retSprName = "baikuang";
                    break;
                case 2:
                    retSprName = "lvkuang";
                    break;
                case 3:
                    retSprName = "lankuang";
                    break;
                case 4:
                    retSprName = "zikuang";
                    break;
                case 5:
                    retSprName = "chengsekuang";
                    break;
            }
        }
        else
        {
            switch (mQua)
            {
                case 1:
                    retSprName = "border-gen-white";
                    break;
                case 2:
                    retSprName = "border-gen-green";
                    break;
                case 3:
                    retSprName = "border-gen-blue";
                    break;
                case 4:
                    retSprName = "border-gen-magenta";
                    break;
                case 5:
                    retSprName = "border-gen-orange";
                    break;
            }
        }
        return retSprName;
    }

    /// <summary>
    /// 获取物品的卡牌框图素材图
    /// </summary>
    /// <param name="mStar">星级</param>
    /// <param name="cardStandard">缩略图标示</param>
    /// <returns>图素材图</returns>
    public static string GetItemCardBorderSpr(int mStar, CardStandard cardStandard = CardStandard.big)
    {
        // Item stars run from 1 to 6. The big frames merge stars 1 and 2, while the small set
        // keeps them apart, giving star 2 the "-high" variant. Star 6 reaches orange in both;
        // other stars give an empty string.
        string retSprName = string.Empty;
        if (cardStandard == CardStandard.big)
        {
            switch (mStar)
            {
                case 1:
                case 2:
                    retSprName = "baikuang";
                    break;
                case 3:
                    retSprName = "lvkuang";
                    break;
                case 4:
                    retSprName = "lankuang";
                    break;
                case 5:
                    retSprName = "zikuang";
                    break;
                case 6:
                    retSprName = "chengsekuang";
                    break;
            }
        }
        else
        {
            switch (mStar)
            {
                case 1:
                    retSprName = "border-gen-white";
                    break;
                case 2:
                    retSprName = "border-gen-white-high";
                    break;
                case 3:
                    retSprName = "border-gen-green";
                    break;
                case 4:
                    retSprName = "border-gen-blue";
                    break;
                case 5:
                    retSprName = "border-gen-magenta";
                    break;
                case 6:
                    retSprName = "border-gen-orange";
                    break;
            }
        }
        return retSprName;
    }

    public static string GetAwakeEquipBgSpr(int mStar)
    {
        // Stars 1 to 5 each pick a background; any other star keeps the first one.
        string retSprName = "block_cardBg_bai";
        switch (mStar)
        {
            case 1:
                retSprName = "block_cardBg_bai";
                break;
            case 2:
                retSprName = "block_cardBg_lv";
                break;
            case 3:
                retSprName = "block_cardBg_lan";
                break;
            case 4:
                retSprName = "block_cardBg_zi";
                break;
            case 5:
                retSprName = "block_cardBg_cheng";
                break;
        }
        return retSprName;
    }

    /// <summary>
    /// 获取武将头像的背景图素材
    /// </summary>
    /// <param name="mQua">品级</param>
    /// <returns>背景图素材</returns>
    public static string GetGeneralCardBgSpr(int mQua)
    {
        // Uses the same quality pairs as the general frame table. Unlisted qualities return
        // "baikuang".
        string bgSprName = "baikuang";
        switch (mQua)
        {
            case 2:
            case 3:
                bgSprName = "block_cardBg_bai";
                break;
            case 5:
            case 6:
                bgSprName = "block_cardBg_lv";
                break;
            case 8:
            case 10:
                bgSprName = "block_cardBg_lan";
                break;
            case 12:
                bgSprName = "block_cardBg_zi";
                break;
            case 13:
                bgSprName = "block_cardBg_cheng";
                break;
        }
        return bgSprName;
    }

    public static string GetEquipTreasureCardHeadBgSpr(int mQua)
    {
        // Same quality values as the equipment frame table; unlisted values give an empty string.
        string bgSprName = string.Empty;
        switch (mQua)
        {
            case 2:
                bgSprName = "block_cardBg_bai";
                break;
            case 6:
                bgSprName = "block_cardBg_lv";
                break;
            case 10:
            case 12:
                bgSprName = "block_cardBg_lan";
                break;
            case 16:
                bgSprName = "block_cardBg_zi";
                break;
            case 20:
                bgSprName = "block_cardBg_cheng";
                break;
        }
        return bgSprName;
    }

    public static string GetMagicCardHeadBgSpr(int mQua)
    {
        // Magic weapon qualities 3, 6, 10, 12 and 13; unlisted values give an empty string.
        string bgSprName = string.Empty;
        switch (mQua)
        {
            case 3:
                bgSprName = "block_cardBg_bai";
                break;
            case 6:
                bgSprName = "block_cardBg_lv";
                break;
            case 10:
                bgSprName = "block_cardBg_lan";
                break;
            case 12:
                bgSprName = "block_cardBg_zi";
                break;
            case 13:
                bgSprName = "block_cardBg_cheng";
                break;
        }
        return bgSprName;
    }

    public static string GetFightSpiritCardHeadBgSpr(int mQua)
    {
        // Returns "border-fightSpi-*" names, with quality 5 using the "yellow" name. Unlisted
        // qualities keep the white one.
        string bgSprName = "border-fightSpi-white";
        switch (mQua)
        {
            case 1:
                bgSprName = "border-fightSpi-white";
                break;
            case 2:
                bgSprName = "border-fightSpi-green";
                break;
            case 3:
                bgSprName = "border-fightSpi-blue";
                break;
            case 4:
                bgSprName = "border-fightSpi-magenta";
                break;
            case 5:
                bgSprName = "border-fightSpi-yellow";
                break;
        }
        return bgSprName;
    }

    public static string GetFightSpiritInnerBgSpr(int mQua)
    {
        // Block backgrounds for battle souls by quality 1 to 5; unlisted values keep the first.
        string bgSprName = "block_cardBg_bai";
        switch (mQua)
        {
            case 1:
                bgSprName = "block_cardBg_bai";
                break;
            case 2:
                bgSprName = "block_cardBg_lv";
                break;
            case 3:
                bgSprName = "block_cardBg_lan";
                break;
            case 4:
                bgSprName = "block_cardBg_zi";
                break;
            case 5:
                bgSprName = "block_cardBg_cheng";
                break;
        }
        return bgSprName;
    }

    public static string GetPetCardHeadBgSpr(int mQua)
    {
        // Same names as GetFightSpiritInnerBgSpr for 1 to 5, but unlisted qualities give an empty
        // string.
        string bgSprName = string.Empty;
        switch (mQua)
        {
            case 1:
                bgSprName = "block_cardBg_bai";
                break;
            case 2:
                bgSprName = "block_cardBg_lv";
                break;
            case 3:
                bgSprName = "block_cardBg_lan";
                break;
            case 4:
                bgSprName = "block_cardBg_zi";
                break;
            case 5:
                bgSprName = "block_cardBg_cheng";
                break;
        }
        return bgSprName;
    }

    public static string GetItemCardHeadBgSpr(int mStar)
    {
        // Stars 1 and 2 share the first background and star 6 takes the top one; other stars give
        // an empty string.
        string bgSprName = string.Empty;
        switch (mStar)
        {
            case 1:
            case 2:
                bgSprName = "block_cardBg_bai";
                break;
            case 3:
                bgSprName = "block_cardBg_lv";
                break;
            case 4:
                bgSprName = "block_cardBg_lan";
                break;
            case 5:
                bgSprName = "block_cardBg_zi";
                break;
            case 6:
                bgSprName = "block_cardBg_cheng";
                break;
        }
        return bgSprName;
    }

    public static string FormatColorForRichText(Color c)
    {
        // Builds a rich-text color string by putting "#" before NGUI's encoding of the color.
        return "#" + NGUIText.EncodeColor32(c);
    }

    public static Color GetAwakeEquipTextColor(int mStar)
    {
        // Stars 1 to 5 take the five triples in order; any other star gets the first.
        Color retColor;
        switch (mStar)
        {
            case 1:
                retColor = new Color(254.0f / 255.0f, 224.0f / 255.0f, 197.0f / 255.0f);
                break;
            case 2:
                retColor = new Color(165.0f / 255.0f, 196.0f / 255.0f, 66.0f / 255.0f);
                break;
            case 3:
                retColor = new Color(75.0f / 255.0f, 133.0f / 255.0f, 229.0f / 255.0f);
                break;
            case 4:
                retColor = new Color(162.0f / 255.0f, 103.0f / 255.0f, 250.0f / 255.0f);
                break;
            case 5:
                retColor = new Color(222.0f / 255.0f, 85.0f / 255.0f, 23.0f / 255.0f);
                break;
            default:
                retColor = new Color(254.0f / 255.0f, 224.0f / 255.0f, 197.0f / 255.0f);
                break;
        }
        return retColor;
    }

    /// <summary>
    /// 获取品级对应的武将卡字体颜色
    /// </summary>
    /// <param name="mQua">品级</param>
    /// <returns>武将卡字体颜色</returns>
    public static Color GetGeneralCardTextColor(int mQua)
    {
        // Same quality grouping as GetGeneralCardBorderSpr; unlisted qualities get the first
        // triple.
        Color retColor;
        switch (mQua)
        {
            case 2:
            case 3:
                retColor = new Color(254.0f / 255.0f, 224.0f / 255.0f, 197.0f / 255.0f);
                break;
            case 5:
            case 6:
                retColor = new Color(165.0f / 255.0f, 196.0f / 255.0f, 66.0f / 255.0f);
                break;
            case 8:
            case 10:
                retColor = new Color(75.0f / 255.0f, 133.0f / 255.0f, 229.0f / 255.0f);
                break;
            case 12:
                retColor = new Color(162.0f / 255.0f, 103.0f / 255.0f, 250.0f / 255.0f);
                break;
            case 13:
                retColor = new Color(222.0f / 255.0f, 85.0f / 255.0f, 23.0f / 255.0f);
                break;
            default:
                retColor = new Color(254.0f / 255.0f, 224.0f / 255.0f, 197.0f / 255.0f);
                break;
        }
        return retColor;
    }

    public static Color GetEquipTreasureCardTextColor(int mQua)
    {
        // Same quality values as the equipment frame tables, with 10 and 12 sharing a triple;
        // unlisted values get the first.
        Color retColor;
        switch (mQua)
        {
            case 2:
                retColor = new Color(254.0f / 255.0f, 224.0f / 255.0f, 197.0f / 255.0f);
                break;
            case 6:
                retColor = new Color(165.0f / 255.0f, 196.0f / 255.0f, 66.0f / 255.0f);
                break;
            case 10:
            case 12:
                retColor = new Color(75.0f / 255.0f, 133.0f / 255.0f, 229.0f / 255.0f);
                break;
            case 16:
                retColor = new Color(162.0f / 255.0f, 103.0f / 255.0f, 250.0f / 255.0f);
                break;
            case 20:
                retColor = new Color(222.0f / 255.0f, 85.0f / 255.0f, 23.0f / 255.0f);
                break;
            default:
                retColor = new Color(254.0f / 255.0f, 224.0f / 255.0f, 197.0f / 255.0f);
                break;
        }
        return retColor;
    }

    public static Color GetMagicCardTextColor(int mQua)
    {
        // Magic weapon qualities 3, 6, 10, 12 and 13 take the five triples in order; others get
        // the first.
        Color retColor;
        switch (mQua)
        {
            case 3:
                retColor = new Color(254.0f / 255.0f, 224.0f / 255.0f, 197.0f / 255.0f);
                break;
            case 6:
                retColor = new Color(165.0f / 255.0f, 196.0f / 255.0f, 66.0f / 255.0f);
                break;
            case 10:
                retColor = new Color(75.0f / 255.0f, 133.0f / 255.0f, 229.0f / 255.0f);
                break;
            case 12:
                retColor = new Color(162.0f / 255.0f, 103.0f / 255.0f, 250.0f / 255.0f);
                break;
            case 13:
                retColor = new Color(222.0f / 255.0f, 85.0f / 255.0f, 23.0f / 255.0f);
                break;
            default:
                retColor = new Color(254.0f / 255.0f, 224.0f / 255.0f, 197.0f / 255.0f);
                break;
        }
        return retColor;
    }

    public static Color GetFightSpiritCardTextColor(int mQua)
    {
        // Battle soul qualities 1 to 5 take the five triples in order; others get the first.
        Color retColor;
        switch (mQua)
        {
            case 1:
                retColor = new Color(254.0f / 255.0f, 224.0f / 255.0f, 197.0f / 255.0f);
                break;
            case 2:
                retColor = new Color(165.0f / 255.0f, 196.0f / 255.0f, 66.0f / 255.0f);
                break;
            case 3:
                retColor = new Color(75.0f / 255.0f, 133.0f / 255.0f, 229.0f / 255.0f);
                break;
            case 4:
                retColor = new Color(162.0f / 255.0f, 103.0f / 255.0f, 250.0f / 255.0f);
                break;
            case 5:
                retColor = new Color(222.0f / 255.0f, 85.0f / 255.0f, 23.0f / 255.0f);
                break;
            default:
                retColor = new Color(254.0f / 255.0f, 224.0f / 255.0f, 197.0f / 255.0f);
                break; 
        }
        return retColor;
    }
		
    public static Color GetGetCultTemplateNameTextColor(CultivationLevelType levelType)
    {
        // The five cultivation levels take the five triples in order; any other level gets the
        // first.
        Color retColor;
		switch (levelType)
		{
		case CultivationLevelType.CT_CultivationLevel1:
            retColor = new Color(254.0f / 255.0f, 224.0f / 255.0f, 197.0f / 255.0f);
			break;
		case CultivationLevelType.CT_CultivationLevel2:
            retColor = new Color(165.0f / 255.0f, 196.0f / 255.0f, 66.0f / 255.0f);
			break;
		case CultivationLevelType.CT_CultivationLevel3:
            retColor = new Color(75.0f / 255.0f, 133.0f / 255.0f, 229.0f / 255.0f);
			break;
		case CultivationLevelType.CT_CultivationLevel4:
            retColor = new Color(162.0f / 255.0f, 103.0f / 255.0f, 250.0f / 255.0f);
			break;
		case CultivationLevelType.CT_CultivationLevel5:
            retColor = new Color(222.0f / 255.0f, 85.0f / 255.0f, 23.0f / 255.0f);
			break;
        default:
            retColor = new Color(254.0f / 255.0f, 224.0f / 255.0f, 197.0f / 255.0f);
            break;
		}
        return retColor;
    }

    public static Color GetPetCardTextColor(int mQua)
    {
        // Pet qualities 1 to 5 in the same order as the battle-soul table; any other value gets
        // the first triple.
        Color retColor;
        switch (mQua)
        {
            case 1:    //Gray     
                retColor = new Color(254.0f / 255.0f, 224.0f / 255.0f, 197.0f / 255.0f);               
                break;
            case 2:    //Green
                retColor = new Color(165.0f / 255.0f, 196.0f / 255.0f, 66.0f / 255.0f);
                break;
            case 3:    //Blue
                retColor = new Color(75.0f / 255.0f, 133.0f / 255.0f, 229.0f / 255.0f);           
                break;
            case 4:    //dark purple
                retColor =  new Color(162.0f / 255.0f, 103.0f / 255.0f, 250.0f / 255.0f);         
                break;
            case 5:    //orange
                retColor = new Color(222.0f / 255.0f, 85.0f / 255.0f, 23.0f / 255.0f);
                
                break;
            default:
                retColor = new Color(254.0f / 255.0f, 224.0f / 255.0f, 197.0f / 255.0f);
                break;           
        }
        return retColor;         
    }

    public static Color GetItemCardTextColor(int mStar)
    {
        // Stars 1 and 2 share the first triple and star 6 takes the fifth, following the same star
        // grouping as GetItemCardBorderSpr's big frames.
        Color retColor;
        switch (mStar)
        {
            case 1:
            case 2:
                retColor = new Color(254.0f / 255.0f, 224.0f / 255.0f, 197.0f / 255.0f);
                break;
            case 3:
                retColor = new Color(165.0f / 255.0f, 196.0f / 255.0f, 66.0f / 255.0f);
                break;
            case 4:
                retColor = new Color(75.0f / 255.0f, 133.0f / 255.0f, 229.0f / 255.0f);
                break;
            case 5:
                retColor = new Color(162.0f / 255.0f, 103.0f / 255.0f, 250.0f / 255.0f);
                break;
            case 6:
                retColor = new Color(222.0f / 255.0f, 85.0f / 255.0f, 23.0f / 255.0f); ;
                break;
            default:
                retColor = new Color(254.0f / 255.0f, 224.0f / 255.0f, 197.0f / 255.0f);
                break;
        }
        return retColor;
    }

    #region 卡牌框精灵名字

    public static string GetHeadCardBgSpr(int mStarNum)
    {
        // Star-keyed block backgrounds up to star 5; stars 1, 2 and any unlisted star give the
        // first one.
        string retSprName = string.Empty;
        switch (mStarNum)
        {
            case 1:
            case 2:
                retSprName = "block_cardBg_bai";
                break;
            case 3:
                retSprName = "block_cardBg_lv";
                break;
            case 4:
                retSprName = "block_cardBg_lan";
                break;
            case 5:
                retSprName = "block_cardBg_zi";
                break;
            default:
                retSprName = "block_cardBg_bai";
                break;
        }
        return retSprName;
    }

    public static string GetTreasureHeadIconBg(int treasureQua)
    {
        // Qualities 10, 16 and 20 pick their own backgrounds. Quality 6 and every unlisted value,
        // including 2 and 12, give the first.
        string headBg = "treasure_bg_lv";
        switch (treasureQua)
        {
            case 6:
                headBg = "treasure_bg_lv";
                break;
            case 10:
                headBg = "treasure_bg_lan";
                break;
            case 16:
                headBg = "treasure_bg_zi";
                break;
            case 20:
                headBg = "treasure_bg_cheng";
                break;
            default:
                headBg = "treasure_bg_lv";
                break;
        }
        return headBg;
    }

    public static string GetAstrologyBackground(int backColor)
    {
        // Values 1 to 5 each pick a background; anything else keeps the first.
        string retBack = "fense";
        switch (backColor)
        {
            case 1:
                retBack = "fense";
                break;
            case 2:
                retBack = "lanse";
                break;
            case 3:
                retBack = "huangse";
                break;
            case 4:
                retBack = "zise";
                break;
            case 5:
                retBack = "lvse";
                break;
        }
        return retBack;
    }

    #endregion
    /// <summary>
    /// CardStandard 区分显示标准.0-大图标；1-小图标
    /// </summary>
    public enum CardStandard
    {
        /// <summary>
        /// big selects the large frame names such as "baikuang", while small selects the
        /// "border-gen-*" family that the resource-type dispatchers always request.
        /// </summary>
        big = 0,
        small = 1,
    }
}
