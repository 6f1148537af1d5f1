/*
 * Fills a general's detail panel: four stat rows, an optional couple-skill row, an optional
 * advance label, the name with an optional wake image, and a star row. The first SetData reads the
 * base stats from the card and shows the given bonuses beside them. The second takes precomputed
 * totals with zero bonus. Both finish by calling SetCardNameStars, which reads the stored card.
 */
using UnityEngine;
using Logic;

/// <summary>
/// 武将属性展示区域
/// </summary>
public class GeneralCardShowPropInfoItem : MonoBehaviour
{
    public CardAddPropItem hpAddPropItem;
    public CardAddPropItem defAddPropItem;
    public CardAddPropItem attackPropItem;
    public CardAddPropItem magicDefPropItem;

    public CardAddPropItem coupleSkillPropItem;

    public UIRichText itemNameLabel;

    public UILabel advanceLevText;

    public GameObject starObj;

    public GameObject[] stars;

    private GeneralsCard mGeneralsCard;

    public void SetData(GeneralsCard card,int coupleSkillValue, int addAdvence = 0,int addHp = 0, int addDef = 0, int addAttack = 0, int addMagicDef = 0,int addCoupleSkill = 0, bool showStar = true)
    {
        mGeneralsCard = card;
        hpAddPropItem.SetData(card.GetHpValue(), addHp);
        defAddPropItem.SetData(card.GetPhyDefValue(), addDef);
        attackPropItem.SetData(card.GetAttackValue(), addAttack);
        magicDefPropItem.SetData(card.GetMagicDefValue(), addMagicDef);
        if (coupleSkillPropItem != null)
        {
            coupleSkillPropItem.SetData(coupleSkillValue, addCoupleSkill);
        }

        if (advanceLevText != null)
        {
			// The shown advance is the card's level plus the bonus; for example, 2 + 1 shows "+3".
			// A sum of 0 or less hides it.
			NGUITools.SetActive(advanceLevText.gameObject, card.mAdvancedLevel + addAdvence > 0);
            advanceLevText.text = "+" + (card.mAdvancedLevel + addAdvence);
        }

        SetCardNameStars();

        if (starObj != null)
        {
            NGUITools.SetActive(starObj, showStar);
        }
    }

    public void SetData(GeneralsCard card ,int totalHp,int totalDef,int totalAttack,int totalMagicDef,string cardName,int advanceLev,int totalCoupleSkill,int star = 0,int qua = 0, bool showStar = true)
    {
        mGeneralsCard = card;
        hpAddPropItem.SetData(totalHp,0);
        defAddPropItem.SetData(totalDef,0);
        attackPropItem.SetData(totalAttack,0);
        magicDefPropItem.SetData(totalMagicDef,0);

        if (coupleSkillPropItem != null)
        {
            coupleSkillPropItem.SetData(totalCoupleSkill, 0);
        }

        if (advanceLevText != null)
        {
            NGUITools.SetActive(advanceLevText.gameObject, advanceLev > 0);
            advanceLevText.text = "+" + advanceLev;
        }

        SetCardNameStars();

        if (starObj != null)
        {
            NGUITools.SetActive(starObj, showStar);
        }
    }

    private void SetCardNameStars()
    {
        int awakeLevel = mGeneralsCard.mAwakeInfo.mAwakeAdvancedLevel;

        string wakeSpr = CardUtil.GetWakeLevelSignSprName(mGeneralsCard.mQua, awakeLevel);
        
        if (string.IsNullOrEmpty(wakeSpr))
        {
            itemNameLabel.text = mGeneralsCard.mName;   
        }
        else
        {
            // Here the wake image goes before the name and on the same line.
            itemNameLabel.text = string.Format("<img name='{0}'></img>", wakeSpr) + mGeneralsCard.mName;
        }

        
        itemNameLabel.fontColor = CardUtil.GetGeneralCardTextColor(mGeneralsCard.mQua);

        // The first awakeLevel stars use "hongxing" and the rest use "xing"; for example, awake
        // level 2 recolors stars 0 and 1.
        for (int i = 0; i < stars.Length; i++)
        {
            UISprite temSpr = stars[i].GetComponentInChildren<UISprite>();
            if (temSpr != null)
            {
                temSpr.spriteName = i < awakeLevel ? "hongxing" : "xing";
            }
        }
        SetStar(mGeneralsCard.mStar);
    }

    private void SetStar(int mStar)
    {
        // Only the first mStar entries stay active; for example, 4 stars out of 5 slots shows
        // slots 0 to 3, and a star count of 0 or less hides them all.
        for (int i = 0; i < stars.Length; i++)
        {
            NGUITools.SetActive(stars[i], i < mStar);
        }
    }
}
