/*
 * Renders one pet skill row: type label, brief item, current effect text and optionally the next
 * level's effect. Index 0 means the manual skill and any other index the passive skill.
 */
using UnityEngine;

public class PetSkillItem : MonoBehaviour
{
	public PetSkillBriefItem mSkill;
	public UIRichText        mEffectText;
	public UILabel           mNextLable;
	public UIRichText        mNextEffectText;
	public UILabel           mSkillType;
	
	public void SetData(Pet pet,int index,bool isShowNextEffect, bool isShowLevel = true)
	{
		var skill = index == 0 ? pet.mManualSkill : pet.mPassiveSkill;
		var level = index == 0 ? pet.mManualSkillLevel : pet.mPassiveSkillLevel;
		DoSetDate(skill, index, level, isShowNextEffect, isShowLevel);
	}

	public void SetData(PetTemplate petTemplate, int index, SkillInfo skillInfo,bool isShowNextEffect, bool isShowLevel = true)
	{
		// Template skills show at mInitAdvancedLev + 1, e.g. 2 gives level 3.
		DoSetDate(skillInfo, index, petTemplate.mInitAdvancedLev + 1, isShowNextEffect, isShowLevel);
	}

    public void SetData(PetTemplate petTemplate, int index, SkillInfo skillInfo, bool isShowNextEffect,int curPetLevel, bool isShowLevel = true)
    {
        // Only the manual skill (index 0) uses curPetLevel; the passive skill still uses
        // mInitAdvancedLev + 1.
        DoSetDate(skillInfo, index, index == 0? curPetLevel:petTemplate.mInitAdvancedLev + 1, isShowNextEffect, isShowLevel);
    }

    private void DoSetDate(SkillInfo skill, int index, int level, bool isShowNextEffect, bool isShowLevel = true)
	{
		mSkillType.text = string.Format("【{0}】",
		    index == 0
				? LanguageMgr.languageData.petSkill_main
				: LanguageMgr.languageData.petSkill_passivity);
		mSkill.SetData(skill.mName, level, index, isShowLevel);
		mEffectText.text = CardUtil.GetSkillDesc(skill, null, null, level, "#ffffff");
		
		if(isShowNextEffect) {	
			// The next-effect text describes level + 1 and is wrapped in a font tag with its own
			// face, size and colour.
			this.mNextEffectText.text = "<font name='UI/Font/FZDHTJW' size='22' color='#56443B'>"+CardUtil.GetSkillDesc(skill,null,null,(level + 1),"#56443B")+"</font>";
		} else {
			// Without a next effect the "next" label is hidden and the text cleared.
			NGUITools.SetActive(mNextLable.gameObject,false);
			this.mNextEffectText.text = string.Empty;
		}
	}
}
