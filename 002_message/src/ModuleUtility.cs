/*
 * Static helpers that turn game enum values and reward data into display text or yes/no
 * classifications for the UI. The text helpers read localized strings from
 * LanguageMgr.languageData. The reward-name and buff paths also fetch modules through
 * GameApp.Inst.ModuleMgr to read template names or buff effects. GeneratePetInfo is the only
 * method that writes to an object it is given. No method keeps state between calls; the only
 * fields are two quality lists that are read and never written.
 */
using UnityEngine;
using Spark;
using message;

class ModuleUtility
{
	public ModuleUtility ()
	{
	}

    /// <summary>
    /// Qualities in this list count as high for QualityType.general. Matching is by exact equality,
    /// so a quality that falls between two entries is not high.
    /// </summary>
    private static int[] generalHighQualityArr = new int[]{ 13, 10, 6, 3 };
    /// <summary>
    /// The equip list differs from the general list only in its first entry.
    /// </summary>
    private static int[] equipHighQualityArr = new int[]{ 16, 10, 6, 3 };
    public static bool IsHighQuality(int quality, QualityType type)
    {
        // This is a linear scan of the list chosen by type, and any type other than general or
        // equip returns false. For example, quality 10 is high for both types, 13 only for
        // general, and 16 only for equip.
        switch (type)
        {
            case QualityType.general:
                for (int i = 0, count = generalHighQualityArr.Length; i < count; ++i)
                {
                    if (quality == generalHighQualityArr[i])
                        return true;
                }
                return false;
            case QualityType.equip:
                for (int i = 0, count = equipHighQualityArr.Length; i < count; ++i)
                {
                    if (quality == equipHighQualityArr[i])
                        return true;
                }
                return false;
            default:
                return false;
        }

    }

    public static string GetGeneralEffectValueShowStr(GeneralsEffectType t, float value, bool forAni = false)
    {
        string valueStr = string.Empty;
        // The effect type picks the format. Ratio types are multiplied by 100 and shown as a
        // percent with up to two decimals. Three types split the value into two numbers around a
        // localized phrase. Buff types show their buff's first effect parameter. All other types
        // show the value truncated to an integer. forAni changes only the sign: when true, a '+'
        // is added for zero or more, and a negative value shows its own minus.
        switch(t)
        {
            case GeneralsEffectType.GET_AddCrit:
            case GeneralsEffectType.GET_AddAvoidCrit:
            case GeneralsEffectType.GET_AddParry:
            case GeneralsEffectType.GET_AddMiss:
            case GeneralsEffectType.GET_AddHpPercent:
            case GeneralsEffectType.GET_AddAttackPercent:
            case GeneralsEffectType.GET_AddPhyDefPercent:
            case GeneralsEffectType.GET_AddMagicDefPercent:
            case GeneralsEffectType.GET_AddDefPercent:
            case GeneralsEffectType.GET_AddHit:
                // For example, 0.125 becomes 12.5 and shows as '+12.5%' in both modes. Without
                // forAni the '+' is added whatever the sign of value.
                valueStr = forAni ? ((value >= 0 ? "+" : string.Empty) + (value * 100.0f).ToString ("0.##") + "%") : ("+" + (value * 100.0f).ToString ("0.##") + "%");
            break;
            case GeneralsEffectType.GET_AddMonsterAddDamage:
            case GeneralsEffectType.GET_AddGodAddDamage:
            case GeneralsEffectType.GET_AddBuddhaAddDamage:
            case GeneralsEffectType.GET_AddNeutralAddDamage:
            case GeneralsEffectType.GET_AddMonsterReduceDamage:
            case GeneralsEffectType.GET_AddGodReduceDamage:
            case GeneralsEffectType.GET_AddBuddhaReduceDamage:
            case GeneralsEffectType.GET_AddNeutralReduceDamage:
            case GeneralsEffectType.GET_AddPhyAddDamage:
            case GeneralsEffectType.GET_AddMagicAddDamage:
            case GeneralsEffectType.GET_AddPhyReduceDamage:
            case GeneralsEffectType.GET_AddMagicReduceDamage:
            case GeneralsEffectType.GET_AddAddDamage:
            case GeneralsEffectType.GET_AddReduceDamage:
            case GeneralsEffectType.GET_KillAddHp:
            case GeneralsEffectType.GET_LowHpAddDamage:
            case GeneralsEffectType.GET_HighHpAddDamage:
            case GeneralsEffectType.GET_LowHpReduceDamage:
            case GeneralsEffectType.GET_HighHpReduceDamage:
            case GeneralsEffectType.GET_DamageToHp:
            case GeneralsEffectType.GET_OnDeadDamage:
            case GeneralsEffectType.GET_OnDeadAddHp:
                // Unlike the group above, the form without forAni adds no sign here. So 0.125
                // shows as '12.5%' and -0.05 as '-5%'.
                valueStr = forAni ? ((value >= 0 ? "+" : string.Empty) + (value * 100.0f).ToString ("0.##") + "%") : ((value * 100.0f).ToString ("0.##") + "%");
            break;
            case GeneralsEffectType.GET_HpAddDamage:
                // The value carries two numbers: the part before the decimal point, and the next
                // four decimal digits read as a whole number. For example, 3.25 scales to 32500,
                // giving 3 and 2500, shown as '3%', the localized phrase inside a font tag, then
                // '2500%'. The int cast truncates, so digits past the fourth decimal are dropped.
                int hpAddDamage_integer_part = (int)(value * 10000) / 10000;
                int hpAddDamage_decimals_part = (int)(value * 10000) % 10000;
                valueStr = hpAddDamage_integer_part.ToString () + "% <font name='FZY3JW' >" + LanguageMgr.languageData.effect_hp_add_damage + "</font>" + hpAddDamage_decimals_part.ToString () + "%";
            break;
            case GeneralsEffectType.GET_HpReduceDamage:
                // This is the same split as the HP add-damage case, with the reduce-damage phrase
                // in the middle.
                int hpReduceDamage_integer_part = (int)(value * 10000) / 10000;
                int hpReduceDamaage_decimal_part = (int)(value * 10000) % 10000;
                valueStr = hpReduceDamage_integer_part.ToString () + "% <font name='FZY3JW' >" + LanguageMgr.languageData.effect_hp_reduce_damage + "</font>" + hpReduceDamaage_decimal_part.ToString () + "%";
            break;
            case GeneralsEffectType.GET_BeAttackLowHpAddDamage:
                // This is the same split again, with the phrase for extra damage when attacked at
                // low HP.
                int beAttackAddDamage_integer_part = (int)(value * 10000) / 10000;
                int beAttackAddDamage_decimal_part = (int)(value * 10000) % 10000;
                valueStr = beAttackAddDamage_integer_part.ToString () + "% <font name='FZY3JW' >" + LanguageMgr.languageData.effect_be_attack_add_damage + "</font>" + beAttackAddDamage_decimal_part.ToString () + "%";
            break;
            case GeneralsEffectType.GET_UseSkillAddBuff:
            case GeneralsEffectType.GET_FightAddBuff:
            {
                // For buff types the value holds a buff id, truncated to int. The text is the
                // first effect's parameter as a percent, for example 0.2 shows as '20%'. It stays
                // empty if the buff is not found or has no effects.
                int buff_id = (int)value;
                IGenerals mod = GameApp.Inst.ModuleMgr.GetModule<IGenerals>();
                Match.BuffInfo buffInfo = mod.GetBuffInfo(buff_id);
                if (buffInfo != null && buffInfo.mEffects.Count > 0)
                {
                    valueStr = (buffInfo.mEffects[0].mParam * 100f).ToString("0.##") + "%";
                }
            }
            break;
            default:
            // Flat values are truncated toward zero, so 12.7 shows as '+12', and -3.9 shows as
            // '-3' when forAni is true.
            int value_integer = (int)value;
            valueStr = forAni ? ((value >= 0 ? "+" : string.Empty) + value_integer.ToString ()) : ("+" + value_integer.ToString ());
            break;
        }
        return valueStr;
    }

    public static string GetGeneralEffectNameShowStr(GeneralsEffectType t)
    {
        // Each effect type maps to its localized label. The percent and flat variants of HP and
        // attack share one label, while physical and magic defense percent have labels of their
        // own. A type without a case falls through to a fixed fallback text rather than an empty
        // string.
        switch (t)
        {
            case GeneralsEffectType.GET_AddHp:
                return LanguageMgr.languageData.com_hpLabel;
            case GeneralsEffectType.GET_AddAttack:
                return LanguageMgr.languageData.com_attackLabel;
            case GeneralsEffectType.GET_AddPhyDef:
                return LanguageMgr.languageData.com_phyDefLabel;
            case GeneralsEffectType.GET_AddMagicDef:
                return LanguageMgr.languageData.com_magicDefLabel;
            case GeneralsEffectType.GET_AddCrit:
                return LanguageMgr.languageData.effect_addCrit;
            case GeneralsEffectType.GET_AddAvoidCrit:
                return LanguageMgr.languageData.effect_addAvoidCrit;
            case GeneralsEffectType.GET_AddParry:
                return LanguageMgr.languageData.effect_addParry;
            case GeneralsEffectType.GET_AddMiss:
                return LanguageMgr.languageData.effect_addMiss;
            case GeneralsEffectType.GET_AddFinalDamage:
                return LanguageMgr.languageData.effect_addFinalDamage;
            case GeneralsEffectType.GET_AddAvoidFinalDamage:
                return LanguageMgr.languageData.effect_addAvoidFinalDamage;
            case GeneralsEffectType.GET_AddHpPercent:
                return LanguageMgr.languageData.com_hpLabel;
            case GeneralsEffectType.GET_AddAttackPercent:
                return LanguageMgr.languageData.com_attackLabel;
            case GeneralsEffectType.GET_AddPhyDefPercent:
                return LanguageMgr.languageData.effect_addPhyDefPercent;
            case GeneralsEffectType.GET_AddMagicDefPercent:
                return LanguageMgr.languageData.effect_addMagicDefPercent;
            case GeneralsEffectType.GET_AddMagicValue:
                return LanguageMgr.languageData.effect_addMagicValue;
            case GeneralsEffectType.GET_AddMonsterAddDamage:
                return LanguageMgr.languageData.effect_addMonsterAddDamage;
            case GeneralsEffectType.GET_AddGodAddDamage:
                return LanguageMgr.languageData.effect_addGodAddDamage;
            case GeneralsEffectType.GET_AddBuddhaAddDamage:
                return LanguageMgr.languageData.effect_addBuddhaAddDamage;
            case GeneralsEffectType.GET_AddNeutralAddDamage:
                return LanguageMgr.languageData.effect_addNeutralAddDamage;
            case GeneralsEffectType.GET_AddMonsterReduceDamage:
                return LanguageMgr.languageData.effect_addMonsterReduceDamage;
            case GeneralsEffectType.GET_AddGodReduceDamage:
                return LanguageMgr.languageData.effect_addGodReduceDamage;
            case GeneralsEffectType.GET_AddBuddhaReduceDamage:
                return LanguageMgr.languageData.effect_addBuddhaReduceDamage;
            case GeneralsEffectType.GET_AddNeutralReduceDamage:
                return LanguageMgr.languageData.effect_addNeutralReduceDamage;
            case GeneralsEffectType.GET_AddPhyAddDamage:
                return LanguageMgr.languageData.effect_addPhyAddDamage;
            case GeneralsEffectType.GET_AddMagicAddDamage:
                return LanguageMgr.languageData.effect_addMagicAddDamage;
            case GeneralsEffectType.GET_AddPhyReduceDamage:
                return LanguageMgr.languageData.effect_addPhyReduceDamage;
            case GeneralsEffectType.GET_AddMagicReduceDamage:
                return LanguageMgr.languageData.effect_addMagicReuceDamage;
            case GeneralsEffectType.GET_AddAddDamage:
                return LanguageMgr.languageData.effect_addAddDamage;
            case GeneralsEffectType.GET_AddReduceDamage:
                return LanguageMgr.languageData.effect_addReduceDamage;
            case GeneralsEffectType.GET_AddDefPercent:
                return LanguageMgr.languageData.effect_addDefPercent;
            case GeneralsEffectType.GET_AddCaptain:
                return LanguageMgr.languageData.com_captainLabel;
            case GeneralsEffectType.GET_AddForce:
                return LanguageMgr.languageData.com_forceLabel;
            case GeneralsEffectType.GET_AddMagic:
                return LanguageMgr.languageData.com_magicLabel;
            case GeneralsEffectType.GET_AddHit:
                return LanguageMgr.languageData.effect_addHit;
        }
        return "unkonwn type";
    }

    public static string GetFightSpiritAttName(FightSpiritType mType)
    {
        string att_name = string.Empty;
        // Returns the localized label for a fight spirit attribute. Experience uses the user
        // experience label, and a type without a case returns an empty string.
        switch (mType)
        {
            case FightSpiritType.FST_Exp:
                att_name = LanguageMgr.languageData.rewardInfo_User_Exp;
                break;
            case FightSpiritType.FST_AttackAdd:
                att_name = LanguageMgr.languageData.com_attackLabel;
                break;
            case FightSpiritType.FST_HpAdd:
                att_name = LanguageMgr.languageData.com_hpLabel;
                break;
            case FightSpiritType.FST_PhyDefAdd:
                att_name = LanguageMgr.languageData.com_phyDefLabel;
                break;
            case FightSpiritType.FST_MagicDefAdd:
                att_name = LanguageMgr.languageData.com_magicDefLabel;
                break;
            case FightSpiritType.FST_FinalDamageAdd:
                att_name = LanguageMgr.languageData.effect_addFinalDamage;
                break;
            case FightSpiritType.FST_FinalDamageAvoidAdd:
                att_name = LanguageMgr.languageData.effect_addAvoidFinalDamage;
                break;
        }
        return att_name;
    }

    public static bool IsCardResourceReward(ResourceType t)
    {
        // These are the resource types treated as card rewards. Any type not listed, such as gold
        // or silver, returns false.
        switch (t)
        {
            case ResourceType.RT_General:
            case ResourceType.RT_Item:
            case ResourceType.RT_TREASURE_PIECES:
            case ResourceType.RT_MagicWeapon:
            case ResourceType.RT_Terasure:
            case ResourceType.RT_BATTLE_SOUL:
            case ResourceType.RT_Equip:
            case ResourceType.RT_EquipPrices:
                return true;
        }
        return false;
    }

    public static bool IsNpcMatch(MatchType t)
    {
        // Only these match types count as NPC matches. Any other MatchType value returns false
        // until it is added to this list.
        if(t == MatchType.MT_NormalPve ||
            t == MatchType.MT_MoneySpinner ||
            t == MatchType.MT_ExpTreasure ||
            t == MatchType.MT_ExpPanda ||
            t == MatchType.MT_MagicWeaponDuplicate ||
            t == MatchType.MT_SnatchTreasure_Npc ||
            t == MatchType.MT_ReplaySnatchTreasureNpcChallenge ||
            t == MatchType.MT_TowerNormal ||
            t == MatchType.MT_TowerMystic ||
            t == MatchType.MT_WorldBoss ||
            t == MatchType.MT_FactionDuplicate ||
            t == MatchType.MT_PetDuplicate ||
            t == MatchType.MT_CatchMonsterDuplicate ||
            t == MatchType.MT_ExploringPVEReply ||
            t == MatchType.MT_ExploringPVE)
            return true;
        else
            return false;
    }

    public static SnatchTreasureDropType GetTreasureTargetDropPort(int qua, bool user)
    {
        // Quality pairs map to drop tiers, and the user flag moves each pair to the tier that the
        // previous pair gets without it. Quality 5 or 6 gives STDT_High for a user and
        // STDT_NomalHigh otherwise. Quality 8 or 10 gives STDT_NomalHigh or STDT_Normal. Quality
        // 15 or 16 gives STDT_Normal or STDT_Low. Every other quality gives STDT_Low whatever the
        // flag.
        if (qua == 5 || qua == 6)
        {
            if (user)
                return SnatchTreasureDropType.STDT_High;
            else
                return SnatchTreasureDropType.STDT_NomalHigh;
        }
        else if (qua == 8 || qua == 10)
        {
            if (user)
                return SnatchTreasureDropType.STDT_NomalHigh;
            else
                return SnatchTreasureDropType.STDT_Normal;
        }
        else if (qua == 15 || qua == 16)
        {
            if (user)
                return SnatchTreasureDropType.STDT_Normal;
            else
                return SnatchTreasureDropType.STDT_Low;
        }
        return SnatchTreasureDropType.STDT_Low;
    }

    public static void GeneratePetInfo(Match.MainPlayerInfo info, Pet fightPet)
    {
        // A null pet clears info.mPetInfo, so the player enters the match with no pet. Otherwise a
        // new PetInfo replaces any earlier one.
        if (fightPet == null)
        {
            info.mPetInfo = null;
            return;
        }

        info.mPetInfo = new Match.PetInfo();
        info.mPetInfo.mTemplateId = fightPet.mTemplate.mTemplateId;
        info.mPetInfo.mAvatarName = fightPet.mAvatar;
        // The passive skill uses the pet's passive skill level, with its last two arguments passed
        // as null and 0.
        info.mPetInfo.mPassiveSkill = new MatchSkill(fightPet.mPassiveSkill, fightPet.mPassiveSkillLevel, null, 0);
        // The manual skill is built at the pet's own level, not a separate skill level, and is
        // wrapped with the pet's head and quality.
        info.mPetInfo.mSkill = new Match.PetManualSkill(fightPet.mHead, new MatchSkill(fightPet.mManualSkill, fightPet.mLevel), fightPet.mQua);
    }

    public static bool IsPveRewardShowResourceType(ResourceType t)
    {
        // Energy, endurance, user experience and the none type are left out of PvE reward
        // displays. Every other type, including one not listed anywhere in this class, is shown.
        if (t == ResourceType.RT_Energy ||
            t == ResourceType.RT_Endurance ||
            t == ResourceType.RT_None ||
            t == ResourceType.RT_USER_EXP)
            return false;
        else
            return true;
    }

    public static string GetRewardNameShowStr(ResourceRewardInfo rewardInfo)
    {
        string name = string.Empty;
        // Builds text of the form name, '×', count. Currency-like types use a fixed localized
        // label, while template-backed types fetch their module and read the template's name. For
        // example, a gold reward with count 50 gives the gold label followed by '×50'. A type
        // without a case returns an empty string.
        switch (rewardInfo.mResourceType)
        { 
            case ResourceType.RT_Gold:
                name = LanguageMgr.languageData.rewardInfo_God + "×" + rewardInfo.mCount.ToString();
                break;
            case ResourceType.RT_Energy:
                name = LanguageMgr.languageData.rewardInfo_Energy + "×" + rewardInfo.mCount.ToString();
                break;
            case ResourceType.RT_Endurance:
                name = LanguageMgr.languageData.rewardInfo_Endurance + "×" + rewardInfo.mCount.ToString();
                break;
            case ResourceType.RT_Silver:
                name = LanguageMgr.languageData.rewardInfo_Silver + "×" + rewardInfo.mCount.ToString();
                break;
            case ResourceType.RT_NpcTimes:
                name = LanguageMgr.languageData.rewardInfo_NpcTimes + "×" + rewardInfo.mCount.ToString();
                break;
            case ResourceType.RT_General:
                {
                    IGenerals mod = GameApp.Inst.ModuleMgr.GetModule<IGenerals>();
                    GeneralsTemplate general = mod.GetGeneralsTemplate(rewardInfo.mTemplateId);
                    name = general.mName + "×" + rewardInfo.mCount.ToString();
                }
                break;
            case ResourceType.RT_Equip:
                {
                    IEquip mod = GameApp.Inst.ModuleMgr.GetModule<IEquip>();
                    EquipTemplate equip = mod.GetEquipTemplate(rewardInfo.mTemplateId);
                    name = equip.mName + "×" + rewardInfo.mCount.ToString();
                }
                break;
            case ResourceType.RT_Item:
            // Items and the general, equip and magic weapon pieces all take their names from the
            // item templates.
            case ResourceType.RT_GeneralPrices:
            case ResourceType.RT_EquipPrices:
            case ResourceType.RT_MagicWeaponPieces:
                {
                    IItem mod = GameApp.Inst.ModuleMgr.GetModule<IItem>();
                    ItemTemplate item = mod.GetItemTemplate(rewardInfo.mTemplateId);
                    name = item.mName + "×" + rewardInfo.mCount.ToString();
                }
                break;

            case ResourceType.RT_Terasure:
                {
                    ITreasure mod = GameApp.Inst.ModuleMgr.GetModule<ITreasure>();
                    TreasureTemplate tre = mod.GetTreasureTemplate(rewardInfo.mTemplateId);
                    name = tre.mName + "×" + rewardInfo.mCount.ToString();
                }
                break;
            case ResourceType.RT_MagicWeapon:
                {
                    IMagicWeapon mod = GameApp.Inst.ModuleMgr.GetModule<IMagicWeapon>();
                    MagicWeaponTemplate mw = mod.GetMagicWeaponTemplate(rewardInfo.mTemplateId);
                    name = mw.mName + "×" + rewardInfo.mCount.ToString();
                }
                break;
            case ResourceType.RT_BATTLE_SOUL:
                {
                    IFightSpirit mod = GameApp.Inst.ModuleMgr.GetModule<IFightSpirit>();
                    FightSpiritTemplate fs = mod.GetFightSpiritTemplate(rewardInfo.mTemplateId);
                    name = fs.mName + "×" + rewardInfo.mCount.ToString();
                }
                break;
            case ResourceType.RT_TREASURE_PIECES:
                {
                    ITreasure mod = GameApp.Inst.ModuleMgr.GetModule<ITreasure>();
                    TreasureTemplate tre = mod.GetTreasureTemplate(rewardInfo.mTemplateId);
                    // Treasure pieces use the treasure's template id, so the chip suffix is all
                    // that sets their text apart from a whole treasure's.
                    name = tre.mName + LanguageMgr.languageData.rewardInfo_Chip + "×" + rewardInfo.mCount.ToString();
                }
                break;
            case ResourceType.RT_GENERAL_SOUL:
                name = LanguageMgr.languageData.rewardInfo_General_Soul + "×" + rewardInfo.mCount.ToString();
                break;
            case ResourceType.RT_USER_EXP:
                name = LanguageMgr.languageData.rewardInfo_User_Exp + "×" + rewardInfo.mCount.ToString();
                break;
            case ResourceType.RT_DECOMPOSED_SOUL:
                name = LanguageMgr.languageData.rewardInfo_Decomposed_Soul + "×" + rewardInfo.mCount.ToString();
                break;
            case ResourceType.RT_HONER:
                // The honor type reads the rewardInfo_Hour field.
                name = LanguageMgr.languageData.rewardInfo_Hour + "×" + rewardInfo.mCount.ToString();
                break;
            case ResourceType.RT_Pet:
                {
                    IPet mod = GameApp.Inst.ModuleMgr.GetModule<IPet>();
                    PetTemplate temp = mod.GetPetTemplate(rewardInfo.mTemplateId);
                    name = temp.mName + "×" + rewardInfo.mCount.ToString();
                }
                break;
            case ResourceType.TYPE_AWAKE_EQUIP:
                {
                    IGeneralsAwake mod = GameApp.Inst.ModuleMgr.GetModule<IGeneralsAwake>();
                    AwakeEquip equip = mod.GetAwakeEquipByTemplateId(rewardInfo.mTemplateId);
                    name = equip.mName + "×" + rewardInfo.mCount.ToString();
                }
                break;
        }
        return name;
    }

    public static bool IsSmallFinishTargetType(DayOpenServerQuestCondType t)
    {
        // Only the arena rank and magic weapon duplicate rank conditions return true; every other
        // condition type returns false.
        switch (t)
        {
            case DayOpenServerQuestCondType.DOSQCT_ReachArenaRank:
            case DayOpenServerQuestCondType.DOSQCT_ReachMagicWeaponDuplicateRank:
                return true;
        }
        return false;
    }
}
