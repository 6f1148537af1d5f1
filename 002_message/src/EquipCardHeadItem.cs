/*
 * Fills a small card head with level text, quality-based border and background sprites, a head
 * image, an optional chip marker and a row of stars. Each SetData overload takes a different
 * source: a card interface, raw values, an equipment card VO, or an equipment or treasure
 * template. All of them route stars through SetStar. Only the template overloads toggle levelObj
 * and only the magic weapon overload toggles typeSpObj, so those objects keep whatever state an
 * earlier call left.
 */
using UnityEngine;
using Logic;

public class EquipCardHeadItem : MonoBehaviour
{
    public UISprite borderSprite;
    public UISprite bottomSprite;
    public GameObject chipsSignSpr;
    public CardHeadTexture headTexture;
    public UILabel levelLabel;
    public GameObject levelObj;
    public UILabel typeNameLable;
    public GameObject typeSpObj;
    public GameObject[] stars;

    /// <summary>
    /// Sprites come from the equipment/treasure or magic lookup chosen by mType. Any other
    /// QualityType leaves the previous border and background in place. The chip marker is always
    /// hidden.
    /// </summary>
    public void SetData(ICard card,QualityType mType,bool isShowStar = false)
    {
        SetStar(card.mStar, isShowStar);
        levelLabel.text = "lv." + card.mLevel;
        switch (mType)
        {
            case QualityType.equip:
                borderSprite.spriteName = CardUtil.GetEquipTreasureCardBorderSpr(card.mQua, CardUtil.CardStandard.small);
                bottomSprite.spriteName = CardUtil.GetEquipTreasureCardHeadBgSpr(card.mQua);
                break;
            case QualityType.magic:
                borderSprite.spriteName = CardUtil.GetMagicCardBorderSpr(card.mQua,CardUtil.CardStandard.small);
                bottomSprite.spriteName = CardUtil.GetMagicCardHeadBgSpr(card.mQua);
                break;
        }
        
        headTexture.SetData(card.mHead,card.mPreHead,3);
        NGUITools.SetActive(chipsSignSpr, false);
    }
    /// <summary>
    /// Same as the card overload but built from raw values, with the chip marker controlled by
    /// chipSign.
    /// </summary>
    public void SetData(int star,int level,int qua,string headUrl,string path,QualityType mType,bool chipSign = false,bool isShowStar = false)
    {
        SetStar(star, isShowStar);
        levelLabel.text = "lv." + level;
        switch (mType)
        {

            case QualityType.equip:
                borderSprite.spriteName = CardUtil.GetEquipTreasureCardBorderSpr(qua, CardUtil.CardStandard.small);
                bottomSprite.spriteName = CardUtil.GetEquipTreasureCardHeadBgSpr(qua);
                break;
            case QualityType.magic:
                borderSprite.spriteName = CardUtil.GetMagicCardBorderSpr(qua, CardUtil.CardStandard.small);
                bottomSprite.spriteName = CardUtil.GetMagicCardHeadBgSpr(qua);
                break;
        }
        headTexture.SetData(headUrl, path, 3);
        NGUITools.SetActive(chipsSignSpr, chipSign);
    }

    /// <summary>
    /// Equipment VO heads always load from the equipment icon folder.
    /// </summary>
    public void SetData(EquipCardVO cardVo,bool chipSign = false,bool isShowStar = false)
    {
        SetStar(cardVo.star, isShowStar);
        levelLabel.text = "lv." + cardVo.level;
        borderSprite.spriteName = CardUtil.GetEquipTreasureCardBorderSpr(cardVo.quality, CardUtil.CardStandard.small);
        bottomSprite.spriteName = CardUtil.GetEquipTreasureCardHeadBgSpr(cardVo.quality);
        headTexture.SetData(cardVo.headImgUrl, "UI/EquipmentIcon/", 3);
        NGUITools.SetActive(chipsSignSpr,chipSign);
    }
    public void SetData(EquipTemplate template,bool chipSign = false,bool showStar = true,bool showLevel = true,bool isShowStar = false)
    {
        SetStar(template.mStar, isShowStar);
        // Templates have no level of their own, so the label always reads lv.1.
        levelLabel.text =  "lv." + 1;
        borderSprite.spriteName = CardUtil.GetEquipTreasureCardBorderSpr(template.mQua, CardUtil.CardStandard.small);
        bottomSprite.spriteName = CardUtil.GetEquipTreasureCardHeadBgSpr(template.mQua);
        headTexture.SetData(template.mHead, "UI/EquipmentIcon/", 3);
        NGUITools.SetActive(chipsSignSpr, chipSign);
        NGUITools.SetActive(levelObj,showLevel);
    }
    public void SetData(TreasureTemplate template, bool showLevel = false, bool chipSign = false, bool isShowStar = false)
    {
        SetStar(template.mStar, isShowStar);
        levelLabel.text = "lv." + 1;
        borderSprite.spriteName = CardUtil.GetEquipTreasureCardBorderSpr(template.mQua, CardUtil.CardStandard.small);
        bottomSprite.spriteName = CardUtil.GetEquipTreasureCardHeadBgSpr(template.mQua);
        headTexture.SetData(template.mHead, "UI/EquipmentIcon/", 3);
        NGUITools.SetActive(levelObj, showLevel);
        NGUITools.SetActive(chipsSignSpr, chipSign);
    }
    /// <summary>
    /// Uses the big border standard, unlike the other overloads. The type badge is hidden for
    /// MWT_Normal. For any other type not handled below, the badge shows and the label keeps its
    /// previous text.
    /// </summary>
    public void SetData(ICard card,MagicWeaponType mtype,bool isShowStar = false)
    {
        SetStar(card.mStar, isShowStar);
        levelLabel.text = "lv." + card.mLevel;
        borderSprite.spriteName = CardUtil.GetMagicCardBorderSpr(card.mQua, CardUtil.CardStandard.big);
        bottomSprite.spriteName = CardUtil.GetMagicCardHeadBgSpr(card.mQua);
        headTexture.SetData(card.mHead, card.mPreHead, 3);
        NGUITools.SetActive(chipsSignSpr, false);
        NGUITools.SetActive(typeSpObj, mtype != MagicWeaponType.MWT_Normal);
        switch (mtype)
        {
            case MagicWeaponType.MWT_Main_Buddha:
                typeNameLable.text = LanguageMgr.languageData.tower_fo;
                break;
            case MagicWeaponType.MWT_Main_God:
                typeNameLable.text = LanguageMgr.languageData.tower_xian;
                break;
            case MagicWeaponType.MWT_Main_Monster:
                typeNameLable.text = LanguageMgr.languageData.tower_mo;
                break;
        }
    }

    /// <summary>
    /// Shows the first mStar stars only when isShowStar is true. With five star objects and mStar
    /// 3, indices 0 to 2 show and 3 and 4 hide. A star count above the array length shows them all.
    /// </summary>
    private void SetStar(int mStar,bool isShowStar)
    {
        int count = stars.Length;
        for (int i = 0; i < count; i++)
        {
            NGUITools.SetActive(stars[i], isShowStar && i<mStar);
        }
    }
}
