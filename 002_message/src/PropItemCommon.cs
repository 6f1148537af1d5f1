/*
 * Picks the localized label for an item's action button from its item type, and both the info pane
 * and the normal-use confirm window use it. Item types that share an action share a label:
 * IT_TreasureChip and IT_MagicWeaponChipCommon both give propItem_go_qh, and IT_PetCommon and
 * IT_PetAdvancedStone both give propItem_go_jh. Any type without a case, such as IT_IllExterminate
 * or IT_SkillBookBreak, falls to the default, which is the same propItem_go_sl text used for
 * IT_PetMood. The item must not be null, because its mItemType is read with no check. The result
 * always comes from LanguageMgr.languageData, so changing the text means changing the language
 * data, not this switch.
 */
using UnityEngine;

public class PropItemCommon
{
    public static string GetBtnName(PropItemVO mPropItemVO)
    {
        string btnName = string.Empty;
        switch (mPropItemVO.mItemType)
        {
            case ItemType.IT_Wash:
                btnName = LanguageMgr.languageData.propItem_go_xl;
                break;
            case ItemType.IT_AdvancedStone:
                btnName = LanguageMgr.languageData.propItem_go_jj;
                break;
            case ItemType.IT_TreasureEssence:
                btnName = LanguageMgr.languageData.propItem_go_jl;
                break;
            case ItemType.IT_TreasureChip:
			case ItemType.IT_MagicWeaponChipCommon:
                btnName = LanguageMgr.languageData.propItem_go_qh;
                break;
            case ItemType.IT_PetMood:
                btnName = LanguageMgr.languageData.propItem_go_sl;
                break;
            case ItemType.IT_PetCommon:
            case ItemType.IT_PetAdvancedStone:
                btnName = LanguageMgr.languageData.propItem_go_jh;
                break;
            case ItemType.IT_FamousGeneralReward:
                btnName = LanguageMgr.languageData.propItem_go_xj;
                break;
            case ItemType.IT_RefreshMoneySpinner:
                btnName = LanguageMgr.languageData.propItem_go_zd;
                break;
            case ItemType.IT_RefreshMysticShop:
                btnName = LanguageMgr.languageData.propItem_go_sd;
                break;
            case ItemType.IT_Dragon:
                btnName = LanguageMgr.languageData.propItem_go_lx;
                break;
            case ItemType.IT_AvoidWar:
                btnName = LanguageMgr.languageData.propItem_go_db;
                break;
            case ItemType.IT_RefreshGeneral:
                btnName = LanguageMgr.languageData.propItem_go_xb;
                break;
            case ItemType.IT_CoupleTransfer:
                btnName = LanguageMgr.languageData.propItem_go_bs;
                break;
            case ItemType.IT_CoupleTrain:
                btnName = LanguageMgr.languageData.propItem_go_py;
                break;
            case ItemType.IT_AwakeRefreshStone:
                btnName = LanguageMgr.languageData.propItem_go_sx;
                break;
            case ItemType.IT_ChangeName:
                btnName = LanguageMgr.languageData.propItem_go_gm;
                break;
            case ItemType.IT_AwakeStone:
                btnName = LanguageMgr.languageData.propItem_go_jx;
                break;
            case ItemType.IT_AstrologyCall:
                btnName = LanguageMgr.languageData.propItem_go_zx;
                break;
            case ItemType.IT_PetChangeSkillItem:
                btnName = LanguageMgr.languageData.propItem_go_xh;
                break;
            case ItemType.IT_PetWashItem:
                btnName = LanguageMgr.languageData.propItem_go_xs;
                break;
            // Unlisted types share the IT_PetMood label rather than an empty string.
            default:
                btnName = LanguageMgr.languageData.propItem_go_sl;
                break;
        }
        return btnName;
    }
}
