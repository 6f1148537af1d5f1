/*
 * Card for one fight spirit template that shows its name, stars, quality border and colour, and
 * head image, and reports clicks with that template.
 */
using UnityEngine;
using Logic;

public class FightSpiritItem : MonoBehaviour
{

    public UILabel nameLabel;
    public UISprite borderSprite;
    public CardHeadTexture headTexture;
    public CardStarsItem cardStarItem;

    public delegate void OnClickItemHandler(FightSpiritTemplate fightSpirit);
    public OnClickItemHandler onClickItemCard;

    private FightSpiritTemplate mFightSpirit;

    public FightSpiritTemplate fightSpirit
    {
        get { return mFightSpirit; }
    }

    public void SetData(FightSpiritTemplate fightSpirit)
    {
        mFightSpirit = fightSpirit;
        nameLabel.text = mFightSpirit.mName;
        cardStarItem.SetData(mFightSpirit.mStar, 0, true, 17, false, false);
        borderSprite.spriteName = CardUtil.GetFightSpiritCardHeadBgSpr(mFightSpirit.mQua);
        nameLabel.color = CardUtil.GetICardTextColor(mFightSpirit.mQua, CardType.CT_FightSpirit);
        headTexture.SetData(fightSpirit.mHead, "UI/FightSpiritIcon/", 3);
    }

    /// <summary>
    /// Called by NGUI's click message; it does nothing until onClickItemCard is assigned.
    /// </summary>
    private void OnClick()
    {
        if (onClickItemCard != null)
        {
            onClickItemCard(mFightSpirit);
        }
    }
}
