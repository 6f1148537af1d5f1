/*
 * Shows one pet skill: its name, its level, a border picked by level and a description built by
 * CardUtil.
 */
using UnityEngine;

public class PlayerPetSkillItem : MonoBehaviour
{
    public UILabel mNameLabel;
    public UISprite mIcon;
    public UILabel mLevelLabel;
    public UISprite mBorderSprite;
    public UIRichText mEffectText;

    public void SetData(Pet pet, int index)
    {      
        // Index 0 shows the manual skill and its level; any other index shows the passive skill.
        DoSetDate(index == 0 ? pet.mManualSkill : pet.mPassiveSkill, index, index == 0 ? pet.mManualSkillLevel : pet.mPassiveSkillLevel);
    }

    void DoSetDate(SkillInfo skill, int index, int level)
    {
        mNameLabel.text = skill.mName;
        if (index >= 0)
        {
            // Negative indexes leave the icon unchanged.
            mIcon.spriteName = index == 0 ? "skill1" : "skill2"; 
        }
        mLevelLabel.text = string.Format("Lv.{0}", level);
        mBorderSprite.spriteName = CardUtil.GetPetSkillBorderName(level);
        mEffectText.text = CardUtil.GetSkillDesc(skill,null,null,level);
    }
}
