/*
 * Shows a skill's name, level label and level-based border, optionally swapping the icon.
 */
using UnityEngine;

public class PetSkillBriefItem : MonoBehaviour
{
	public UILabel mNameLabel;
	public UISprite mIcon;
	public UILabel mLevelLabel;
	public UISprite mBorderSprite;
	
	public void SetData(string name, int level,int index = -1, bool isShowLevel = true)
	{
		this.mNameLabel.text = name;
		// A negative index keeps the current icon; 0 picks "skill1" and any other value "skill2".
		if (index >= 0) {
			this.mIcon.spriteName = index == 0 ? "skill1" : "skill2";
		}
		
		this.mLevelLabel.text = string.Format("Lv.{0}",level);
		
		this.mBorderSprite.spriteName = CardUtil.GetPetSkillBorderName(level);
		
		NGUITools.SetActive(this.mLevelLabel.gameObject, isShowLevel);
	}
}
