/*
 * Renders one pet skill row (icon, border, type label, name and description) and raises a replace
 * callback carrying the row's type when its button is clicked. It can also flash the skill name.
 */
using UnityEngine;

public class PetChangeSkillItem : MonoBehaviour
{
    public UISprite mBorderSprite;
    public UISprite mIcon;
    public UILabel mSkillType;
    public UILabel mSkillNameLabel;
    private LabelBlickItem levelBlickItem;
    public Color normalSkillNameColor;
    public UIRichText mEffectText;
    public UIButton mReplaceBtn;
    public delegate void OnReplacePetSkillHandler(int type);
    public OnReplacePetSkillHandler onReplacePetSkillHandler;
    public void SetData(SkillInfo skill,int type,int level)
    {
        // Type 0 selects the manual icon and label, and any other value selects the passive ones.
        mIcon.spriteName = type == 0 ? "skill1" : "skill2";
        mBorderSprite.spriteName = CardUtil.GetPetSkillBorderName(level);
        mSkillType.text = string.Format("【{0}】",type == 0 ? LanguageMgr.languageData.petSkill_main : LanguageMgr.languageData.petSkill_passivity);
        mSkillNameLabel.text = skill.mName;
        mEffectText.text = CardUtil.GetSkillDesc(skill,null,null,level,"#ffffff");
        // The handler field is read at click time, so it can be assigned after SetData. Set
        // replaces earlier click delegates, so repeated calls do not stack them.
        EventDelegate.Set(mReplaceBtn.onClick,()=>{
            if (onReplacePetSkillHandler != null)
            {
                onReplacePetSkillHandler(type);
            }
        });
        levelBlickItem = mSkillNameLabel.GetComponent<LabelBlickItem>();
        if (levelBlickItem != null)
        {
            levelBlickItem.Reset(normalSkillNameColor, 0, 0);
        }
    }

    public void StartBlick()
    {
        if (levelBlickItem != null)
        {
            levelBlickItem.Play();
        }
    }
}
