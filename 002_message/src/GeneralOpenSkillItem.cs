/*
 * Shows one fetter, talent or awake talent row: its name plus a description built by
 * CardUtil.GetOpenSkillDes. Open entries use the open colors and locked entries use the close
 * colors. Both description colors are also passed as '#'-prefixed hex strings for inline coloring.
 * Talents and awake talents prepend a localized unlock condition when locked; fetters get no
 * prefix. desWidth should be set before SetData, because each overload copies it into the
 * description label's maxWidth.
 */
using UnityEngine;

public class GeneralOpenSkillItem : MonoBehaviour
{
    public UIRichText fetterNameLabel;
    public UIRichText fetterDesLabel;
    public Color nameOpenColor;
    public Color desOpenColor;
    public Color nameCloseColor;
    public Color desCloseColor;

    /// <summary>
    /// Set by the owning container before each SetData call.
    /// </summary>
    public int desWidth
    {
        get;
        set;
    }

    public void SetData(GeneralsFetter generalsFetter)
    {
        fetterNameLabel.text = generalsFetter.mFetterTemplate.mName;
        fetterDesLabel.maxWidth = desWidth;
        // The fetter template supplies the effects, the description and, through mOpen, the color
        // choice.
        fetterDesLabel.text = CardUtil.GetOpenSkillDes(generalsFetter.mFetterTemplate.mEffects, generalsFetter.mFetterTemplate.mDesc, generalsFetter.mOpen,
            "#" + NGUIText.EncodeColor32(desOpenColor), "#" + NGUIText.EncodeColor32(desCloseColor));
        fetterNameLabel.fontColor = generalsFetter.mOpen == false ? nameCloseColor : nameOpenColor;
        fetterDesLabel.fontColor = generalsFetter.mOpen == false ? desCloseColor : desOpenColor;
    }
    
    public void SetData(GeneralsTalent generalsTalent)
    {
        fetterNameLabel.text = generalsTalent.mTalentTemplate.mName;
        fetterDesLabel.maxWidth = desWidth;
        // Talent effects come from the talent itself, while the name and description come from its
        // template.
        fetterDesLabel.text = OpenCondition(generalsTalent) + CardUtil.GetOpenSkillDes(generalsTalent.mEffects, generalsTalent.mTalentTemplate.mDesc, generalsTalent.mOpen,
            "#" + NGUIText.EncodeColor32(desOpenColor), "#" + NGUIText.EncodeColor32(desCloseColor));
        fetterNameLabel.fontColor = generalsTalent.mOpen == false ? nameCloseColor : nameOpenColor;
        fetterDesLabel.fontColor = generalsTalent.mOpen == false ? desCloseColor : desOpenColor;
    }

    public void SetData(GeneralAwakeTalent generalAwakeTalent)
    {
        fetterNameLabel.text = generalAwakeTalent.mTalentTemplate.mName;
        fetterDesLabel.maxWidth = desWidth;
        fetterDesLabel.text = OpenCondition(generalAwakeTalent) + CardUtil.GetOpenSkillDes(generalAwakeTalent.mEffects, generalAwakeTalent.mTalentTemplate.mDesc, generalAwakeTalent.mOpen,
            "#" + NGUIText.EncodeColor32(desOpenColor), "#" + NGUIText.EncodeColor32(desCloseColor));
        fetterNameLabel.fontColor = generalAwakeTalent.mOpen == false ? nameCloseColor : nameOpenColor;
        fetterDesLabel.fontColor = generalAwakeTalent.mOpen == false ? desCloseColor : desOpenColor;
    }

	/// <summary>
	/// Returns an empty string for an open awake talent, so no prefix is added. A locked one gets
	/// its template's needed awake level formatted into the localized unlock text.
	/// </summary>
	private string OpenCondition(GeneralAwakeTalent generalAwakeTalent)
	{
		string conditionStr = string.Empty;
		if(!generalAwakeTalent.mOpen)
		{
			conditionStr = string.Format(LanguageMgr.languageData.cardAwake_awakeLevel_unlock,
			                             generalAwakeTalent.mTalentTemplate.mNeedAwakeLevel);
		}
		return conditionStr;
	}

	/// <summary>
	/// Same pattern for normal talents, using the template's needed level instead of an awake
	/// level.
	/// </summary>
	private string OpenCondition(GeneralsTalent generalsTalent)
	{
		string conditionStr = string.Empty;
		if(!generalsTalent.mOpen)
		{
			conditionStr = string.Format(LanguageMgr.languageData.general_skill_unlock,
			                             generalsTalent.mTalentTemplate.mNeedLevel);
		}
		return conditionStr;		
	}
}
