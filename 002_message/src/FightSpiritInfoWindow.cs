/*
 * Info popup that fills the same name, level, stars, head, border, quality and attribute widgets,
 * either from a FightSpirit instance or from a FightSpiritTemplate. Both overloads return at once
 * on null and clear the description. Non-exp spirits show their first current attribute. Exp-type
 * ones show an experience figure: the instance's mExp or the template's mBaseExp.
 */
using System.Collections.Generic;
using UnityEngine;
using Logic;

public class FightSpiritInfoWindow : UIBasePane
{
    public UIButton closeBt;

    public CardHeadTexture cardHeadTexture;
    public UISprite textureBgSpr;

    public UILabel starLabel;

    public UILabel nameLabel;

    public UILabel levLabel;
    public CardStarsItem cardStarItem;

    public CardAttributeItem attrItem;

    public UIRichText descLabel;

    public UILabel quaLabel;

    List<Transform> stars = new List<Transform>();

    public void SetData(FightSpirit mFightSpirit)
    {
        if (mFightSpirit == null)
        {
            return;
        }
        nameLabel.text = mFightSpirit.mName;
        nameLabel.color = CardUtil.GetICardTextColor(mFightSpirit.mQua, CardType.CT_FightSpirit);
        // A level of -1 hides the level label, though its text is still set.
        NGUITools.SetActive(levLabel.gameObject, mFightSpirit.mLevel != -1);
        levLabel.text = "Lv." + mFightSpirit.mLevel;
        cardStarItem.SetData(mFightSpirit.mStar, 0, true, 17, false, false);
        // Instances supply their own head path through mPreHead; the template overload uses a
        // fixed folder.
        cardHeadTexture.SetData(mFightSpirit.mHead, mFightSpirit.mPreHead, 3);
        textureBgSpr.spriteName = CardUtil.GetFightSpiritCardHeadBgSpr(mFightSpirit.mQua);
        quaLabel.text = mFightSpirit.mQua.ToString();
        if (mFightSpirit.mFightSpiritType != FightSpiritType.FST_Exp)
        {
            List<AttrShowAddValue> list = mFightSpirit.GetFightSpiritCurShowAttrInfo();
            // When the attribute list is empty, attrItem keeps whatever it showed before.
            if (list.Count > 0)
            {
                attrItem.SetData(ModuleUtility.GetGeneralEffectNameShowStr(list[0].mAttrType),
              ModuleUtility.GetGeneralEffectValueShowStr(list[0].mAttrType, list[0].mAddValue, false), true,
                  CardUtil.GetAttriButeItemIcon(list[0].mAttrType));
            }
            descLabel.text = string.Empty;
        }
        else
        {
            attrItem.SetData(ModuleUtility.GetFightSpiritAttName(mFightSpirit.mFightSpiritType), mFightSpirit.mExp.ToString(), true,
                   CardUtil.GetFightSpiritAttIconName(mFightSpirit.mFightSpiritType));
            descLabel.text = string.Empty;
        }
    }

    public void SetData(FightSpiritTemplate fightSpiritTemplate)
    {
        if (fightSpiritTemplate == null)
        {
            return;
        }
        nameLabel.text = fightSpiritTemplate.mName;
        nameLabel.color = CardUtil.GetICardTextColor(fightSpiritTemplate.mQua, CardType.CT_FightSpirit);
        NGUITools.SetActive(levLabel.gameObject, true);
        // A template has no level of its own, so Lv.0 is always shown.
        levLabel.text = "Lv." + 0;
        cardStarItem.SetData(fightSpiritTemplate.mStar, 0, true, 17, false, false);
        cardHeadTexture.SetData(fightSpiritTemplate.mHead, "UI/FightSpiritIcon/", 3);
        textureBgSpr.spriteName = CardUtil.GetFightSpiritCardHeadBgSpr(fightSpiritTemplate.mQua);
        quaLabel.text = fightSpiritTemplate.mQua.ToString();
        if (fightSpiritTemplate.mFightSpiritType != FightSpiritType.FST_Exp)
        {
            List<AttrShowAddValue> list = fightSpiritTemplate.GetFightSpiritCurShowAttrInfo();
            if (list.Count > 0)
            {
                attrItem.SetData(ModuleUtility.GetGeneralEffectNameShowStr(list[0].mAttrType),
                  ModuleUtility.GetGeneralEffectValueShowStr(list[0].mAttrType, list[0].mAddValue, false), true,
                      CardUtil.GetAttriButeItemIcon(list[0].mAttrType));
            }
            descLabel.text = string.Empty;
        }
        else
        {
            // Templates show their base experience, while instances show their current mExp.
            attrItem.SetData(ModuleUtility.GetFightSpiritAttName(fightSpiritTemplate.mFightSpiritType), fightSpiritTemplate.mBaseExp.ToString(), true,
                CardUtil.GetFightSpiritAttIconName(fightSpiritTemplate.mFightSpiritType));
            descLabel.text = string.Empty;
        }
    }
}
