
/*
 * Maps resource and item types to icon names and to icon folder paths. A folder path ends with a
 * slash so that a name can be appended to it: RT_Gold gives UI/ItemIcon/ plus gold_icon, which is
 * the form CardHeadTexture builds from a path and a picture name.
 */
namespace Logic
{
    public class CardHeadUtil
    {
        /// <summary>
        /// icon的配置文件请不要转为图集，放置请按照按照类别，置入一个文件夹
        /// </summary>
        public static string ConvertResTypeToHeadIconString(ResourceType type)
        {
            // Only the listed currency-like types have a fixed icon name. RT_USER_EXP and every
            // unlisted type give an empty string.
            switch (type)
            {
                case ResourceType.RT_GENERAL_SOUL:
                    {
                        return "generalSoul_icon";
                    }
                case ResourceType.RT_USER_EXP:
                    {
                        return "";
                    }
                case ResourceType.RT_DECOMPOSED_SOUL:
                    {
                        return "decomposedSoul_icon";
                    }
                case ResourceType.RT_HONER:
                    {
                        return "honer_icon";
                    }
                case ResourceType.TYPE_GOLD_SOUL:
                    {
                        return "shenhun_icon";
                    }
                case ResourceType.RT_Gold:
                    {
                        return "gold_icon";
                    }
                case ResourceType.RT_Energy:
                    {
                        return "energy_icon";
                    }
                case ResourceType.RT_Silver:
                    {
                        return "silver_icon";
                    }
                case ResourceType.RT_Endurance:
                    {
                        return "endurance_icon";
                    }
                default:
                    return string.Empty;
            }
        }

        public static string ConvertTypeToPath(ResourceType type)
        {
            // Resource types are grouped by icon folder. Each case returns a folder prefix, and an
            // unlisted type gets an empty prefix.
            switch (type)
            {
                // Currencies, items and other resource-style types all share the item icon folder.
                case ResourceType.RT_Gold://金币
                case ResourceType.RT_Energy://体力
                case ResourceType.RT_Silver://银币
                case ResourceType.RT_NpcTimes:
                case ResourceType.RT_Item:
                case ResourceType.RT_GENERAL_SOUL:
                case ResourceType.RT_USER_EXP:
                case ResourceType.RT_DECOMPOSED_SOUL:
                case ResourceType.RT_HONER:
                case ResourceType.TYPE_GOLD_SOUL:
                    return "UI/ItemIcon/";
                case ResourceType.RT_General:
                case ResourceType.RT_GeneralPrices:
                    return "UI/HeadIcon/";
                case ResourceType.RT_Equip:
                case ResourceType.RT_EquipPrices:
                case ResourceType.TYPE_AWAKE_EQUIP:
                    return "UI/EquipmentIcon/";
                case ResourceType.RT_Terasure:
                case ResourceType.RT_TREASURE_PIECES:
                    return "UI/TreasureIcon/";
                case ResourceType.RT_MagicWeapon:
                case ResourceType.RT_MagicWeaponPieces:
                    return "UI/MagicWeaponIcon/";
                case ResourceType.RT_Pet:
                    return "UI/PetIcon/";
                case ResourceType.RT_BATTLE_SOUL:
                    return "UI/FightSpiritIcon/";
                default:
                    return string.Empty;
            }
        }

        public static string ConvertTypeToPath(ItemType type)
        {
            // Unlike the ResourceType overload, every item type not listed here falls back to the
            // item icon folder instead of an empty path.
            switch (type)
            {
                case ItemType.IT_GeneralsChip://武将碎片
                    return "UI/HeadIcon/";
                case ItemType.IT_EquipChip:
                    return "UI/EquipmentIcon/";
                default:
                    return "UI/ItemIcon/";//道具图标
            }
        }
    }
}
