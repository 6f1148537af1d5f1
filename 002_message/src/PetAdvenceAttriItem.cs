/*
 * Fills a pet info card: name colored by quality, an advance level suffix, level, active and
 * passive skill names with border sprites, and an optional model. One overload reads everything
 * from a Pet. The other takes a template plus explicit values. Clicking the collider sends the
 * template to onClickSkillGridHander, which is checked at click time, so it can be set after
 * SetData. Destroy releases the avatar's render texture.
 */
using ArtSharedDll;
using UnityEngine;

public class PetAdvenceAttriItem : MonoBehaviour
{
    public UITexture avatarTexture;

    public CardModelContainer cModel;

    public UILabel petNameLabel;

    public UILabel petAdvenceLevel;

    public UILabel petLevel;

    public UILabel skillNameLabel;

    public UISprite skillBorder;

    public UILabel pSkillNameLabel;

    public UISprite pSkillBorder;

    public BoxCollider boxCollider;

    public PetAdvenceAttriItem.OnClickSkillGridHander onClickSkillGridHander;

    public void SetData(Pet pet)
    {
        this.petNameLabel.text = pet.mName;
        this.petNameLabel.color = CardUtil.GetPetCardTextColor(pet.mQua);
        // The advance level is shown as "+N" only when it is positive. For 0 or less the label is
        // empty.
        this.petAdvenceLevel.text = ((pet.mAdvancedLevel <= 0) ? string.Empty : ("+" + pet.mAdvancedLevel));
        this.petLevel.text = "Lv." + pet.mLevel.ToString();
        this.skillNameLabel.text = pet.mManualSkill.mName;
        // The active skill border comes from the pet's level. The passive border comes from the
        // template's initial advance level plus one.
        this.skillBorder.spriteName = CardUtil.GetPetSkillBorderName(pet.mLevel);
        this.pSkillNameLabel.text = pet.mPassiveSkill.mName;
        this.pSkillBorder.spriteName = CardUtil.GetPetSkillBorderName(pet.mTemplate.mInitAdvancedLev + 1);
        // Assigning onClick replaces any earlier listener, so repeated SetData calls do not stack
        // handlers. The closure captures this pet.
        UIEventListener.Get(this.boxCollider.gameObject).onClick = delegate(GameObject o)
        {
            bool hasHandler = this.onClickSkillGridHander != null;
            if (hasHandler)
            {
                this.onClickSkillGridHander(pet.mTemplate);
            }
        };
        bool flag = this.cModel != null;
        if (flag)
        {
            this.cModel.SetData(pet.mAppearanceData, false, false, null);
        }
    }

    /// <summary>
    /// Unlike the Pet overload, the name color comes from petTemplate.mQua, and the active skill
    /// border is always the one for level 1.
    /// </summary>
    public void SetData(PetTemplate petTemplate, string name, int advancedLevel, int level, string skillName, string passiveSkillName, int qua, AvatarAppearanceData avatarData)
    {
        this.petNameLabel.text = name;
        this.petNameLabel.color = CardUtil.GetPetCardTextColor(petTemplate.mQua);
        this.petAdvenceLevel.text = ((advancedLevel <= 0) ? string.Empty : ("+" + advancedLevel));
        this.petLevel.text = "Lv." + level.ToString();
        this.skillNameLabel.text = skillName;
        this.skillBorder.spriteName = CardUtil.GetPetSkillBorderName(1);
        this.pSkillNameLabel.text = passiveSkillName;
        this.pSkillBorder.spriteName = CardUtil.GetPetSkillBorderName(petTemplate.mInitAdvancedLev + 1);
        UIEventListener.Get(this.boxCollider.gameObject).onClick = delegate(GameObject o)
        {
            bool hasHandler = this.onClickSkillGridHander != null;
            if (hasHandler)
            {
                this.onClickSkillGridHander(petTemplate);
            }
        };
        bool flag = this.cModel != null;
        if (flag)
        {
            this.cModel.SetData(avatarData, false, false, null);
        }
    }

    /// <summary>
    /// Releases the avatar's texture only when it is a RenderTexture. A missing avatar or any other
    /// texture type is left alone.
    /// </summary>
    public void Destroy()
    {
        bool flag = this.avatarTexture != null;
        if (flag)
        {
            RenderTexture renderTexture = this.avatarTexture.mainTexture as RenderTexture;
            bool flag2 = null != renderTexture;
            if (flag2)
            {
                renderTexture.Release();
            }
        }
    }

    public delegate void OnClickSkillGridHander(PetTemplate petTemplate);
}
