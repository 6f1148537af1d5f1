/*
 * Fills a general's head card with the level text, portrait, border and bottom background chosen
 * by star and quality, the star row, the position sprite and a name coloured by quality. The
 * awakening level feeds both the star row and an optional sign image placed before the name.
 */
using UnityEngine;
using Logic;

public class PetGeneralCardHeadItem : MonoBehaviour
{
    public UISprite border;
    public UISprite bottomBgSpr;
    public CardHeadTexture texture;
    public UISprite posSpr;
    public CardStarsItem cardStar;
    public UIRichText itemNameLabel;
    public UILabel levelLabel;

    private GeneralsCard mGeneralsCard;

    public void SetData(GeneralsCard vo)
    {
        mGeneralsCard = vo;
        levelLabel.text = "Lv." + vo.mLevel;
        texture.SetData(vo.mHead, CardHeadUtil.ConvertTypeToPath(ResourceType.RT_General), 3);
        border.spriteName = CardUtil.GetCardBorderName(ResourceType.RT_General, vo.mStar, vo.mQua, 1);
        bottomBgSpr.spriteName = CardUtil.GetCardBorderBottomBgName(ResourceType.RT_General, vo.mStar, vo.mQua, 1);
        int wakeLev = mGeneralsCard.mAwakeInfo.mAwakeAdvancedLevel;
        string advancedSignSpr = CardUtil.GetWakeLevelSignSprName(mGeneralsCard.mQua, wakeLev);
        // When no sign sprite exists for this quality and awake level, the plain name is shown.
        // Otherwise, an img tag naming that sprite is prepended to the name.
        if (string.IsNullOrEmpty(advancedSignSpr))
        {
            itemNameLabel.text = mGeneralsCard.mName;
        }
        else
        {
            itemNameLabel.text = string.Format("<img name='{0}'></img>", advancedSignSpr) + mGeneralsCard.mName;
        }
        itemNameLabel.fontColor = CardUtil.GetGeneralCardTextColor(mGeneralsCard.mQua);
        cardStar.SetData(mGeneralsCard.mStar, wakeLev, true, 17, true, false);
        posSpr.spriteName = CardUtil.GetCardPosString(mGeneralsCard.mPos, true);
    }
}
