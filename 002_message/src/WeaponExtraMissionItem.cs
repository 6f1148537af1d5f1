/*
 * Renders one line of a mission-target or unlock-condition list: a ">"-prefixed localized
 * description and, for targets only, a "+score" label. Each overload maps its item's type to a
 * localized format string filled with the item's parameter. Unknown types yield an empty
 * description, which leaves just ">".
 */
using UnityEngine;

public class WeaponExtraMissionItem : MonoBehaviour {
	public UILabel lockTypeLabel;
	public UILabel scoreLabel;
	public void SetData(MagicWeaponDuplicateTargetInfo target){
		string lockType = string.Format(">{0}", GetTargetDescStr(target));
		string score = string.Format("+{0}", target.mScore);
		lockTypeLabel.text = lockType;
		scoreLabel.text = score;
	}

	public void SetData(MagicWeaponDuplicateLockCond item){
		string lockType = string.Format(">{0}", GetDuplicateDescStr(item));
		// Lock conditions carry no score, so the score label is cleared, which also removes text
		// left from an earlier target.
		string score = string.Empty;
		lockTypeLabel.text = lockType;
		scoreLabel.text = score;
	}

	string GetDuplicateDescStr( MagicWeaponDuplicateLockCond item){
		// Each lock type picks its own format string and fills it with mParam, e.g. a user-level
		// condition with mParam 30 formats magicWC_userLevel with 30.
		switch (item.mType) {
		case MagicWeaponDuplicateLockType.MWDLT_UserLevel:
			return string.Format(LanguageMgr.languageData.magicWC_userLevel, item.mParam);
		case MagicWeaponDuplicateLockType.MWDLT_VipLevel:
			return  string.Format(LanguageMgr.languageData.magicWC_vipLevel, item.mParam);
		case MagicWeaponDuplicateLockType.MWDLT_PveStar:
			return  string.Format(LanguageMgr.languageData.magicWC_commomPVE, item.mParam);
		case MagicWeaponDuplicateLockType.MWDLT_GetMagicWeapon:
			return  string.Format(LanguageMgr.languageData.magicWC_achieve, item.mParam);
		case MagicWeaponDuplicateLockType.MWDLT_PassMagicWeaponDuplicate:
			return  string.Format(LanguageMgr.languageData.magicWC_passed, item.mParam);
		default:
			break;
		}
		return string.Empty;
	}

	/// <summary>
	/// Static so it can be called without an instance; the win target takes no parameter, and every
	/// other listed type formats mParam into its localized string.
	/// </summary>
	public static string GetTargetDescStr(MagicWeaponDuplicateTargetInfo target){
		switch (target.mType) {
		case MagicWeaponDuplicateLevelTargetType.MWDLT_Win:
			return  string.Format (LanguageMgr.languageData.magicWC_fightSuccess);
		case MagicWeaponDuplicateLevelTargetType.MWDLT_DeadLess:
			return string.Format (LanguageMgr.languageData.magicWC_FSDead, target.mParam);
		case MagicWeaponDuplicateLevelTargetType.MWDLT_TotalDamage:
			return string.Format (LanguageMgr.languageData.magicWC_FSAllHarm, target.mParam);
		case MagicWeaponDuplicateLevelTargetType.MWDLT_FightTimeLess:
			return string.Format (LanguageMgr.languageData.magicWC_FSTimeLess, target.mParam);
		case MagicWeaponDuplicateLevelTargetType.MWDLT_FightTimeGreat:
			return string.Format (LanguageMgr.languageData.magicWC_FSTimeGreate, target.mParam);
		case MagicWeaponDuplicateLevelTargetType.MWDLT_TotalBeDamageGreat:
			return string.Format (LanguageMgr.languageData.magicWC_FSMeHarmGreate, target.mParam);
		case MagicWeaponDuplicateLevelTargetType.MWDLT_TotalBeDamageLess:
			return string.Format (LanguageMgr.languageData.magicWC_FSMeHarmLess, target.mParam);
		case MagicWeaponDuplicateLevelTargetType.MWDLT_TotalMagicDamage:
			return string.Format (LanguageMgr.languageData.magicWC_FSMagicHarm, target.mParam);
		case MagicWeaponDuplicateLevelTargetType.MWDLT_TotalPhyDamage:
			return string.Format (LanguageMgr.languageData.magicWC_FSPhyHarm, target.mParam);
		default:
			return string.Empty;
		}
	}
}
