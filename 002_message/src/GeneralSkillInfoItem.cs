/*
 * Shows one skill row: its name, a colored skill-type prefix before the description, and for
 * assist skills a type sprite and a flag. GetSkillItemTotalHeight reports the row height that
 * GeneralSkillInfosItem adds up to size its skill background.
 */
using UnityEngine;

public class GeneralSkillInfoItem : MonoBehaviour
{
    public UILabel skillNameLabel;
    public UIRichText skillInfoLabel;
    public UISprite skillTypeSpr;
	public UISprite skillFlagSpr;

    public void SetData(SkillInfo skillInfo, string skillRealDesc, bool isAssistSkill = false)
    {
        skillNameLabel.text = skillInfo.mName;
        // The localized type name is wrapped in a rich-text font tag, so it is colored apart from
        // the description.
        skillInfoLabel.text = "<font color = '#ffde99'>" + GetSkillType(skillInfo.mEffectType) + "</font>" + skillRealDesc;
        // Rows that are not assist rows leave the type sprite and flag as they were.
        if (isAssistSkill)
        {
			if(skillInfo.mType == SkillType.ST_MonsterAssist)
			{
            	skillTypeSpr.spriteName = "yuan-yao";		
            	// A monster-assist skill gets a dot appended to its name and shows the flag
            	// sprite.
            	skillNameLabel.text = skillNameLabel.text + ".";
				NGUITools.SetActive(skillFlagSpr.gameObject, true);				
			}
			else
			{
				skillTypeSpr.spriteName = "yuan-pu";
                skillNameLabel.text = skillNameLabel.text + LanguageMgr.languageData.general_skillNormal;
				NGUITools.SetActive(skillFlagSpr.gameObject, false);				
			}
        }
    }
	
	public int GetSkillItemTotalHeight()
	{
		// Adds a fixed 72 to the measured description height. Example: text 60 high gives 132.
		return skillInfoLabel.GetTextHeight() + 72;
	}

    public string GetSkillType(SkillEffectType st)
    {
        // Magic damage and support share one label; any other effect type falls to the default
        // label.
        switch (st)
        {
            case SkillEffectType.SET_MagicDamage:
            case SkillEffectType.SET_Support:
                return LanguageMgr.languageData.general_skillFashu;
            case SkillEffectType.SET_PhysicalDamage:
                return LanguageMgr.languageData.general_skillWuli;
            default:
                return LanguageMgr.languageData.general_skillWeizhi;
        }
    }
}
