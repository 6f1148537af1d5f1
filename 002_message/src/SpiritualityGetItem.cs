/*
 * Tile for one fight spirit. SetData stores the spirit; fills its name, stars, quality border,
 * name color and head icon; shows or hides the background; and adds a collider. A click passes the
 * stored spirit to onClickItemHandler when one is set.
 */
using UnityEngine;
using Logic;

public class SpiritualityGetItem : MonoBehaviour
{
    public delegate void OnClickItemHandler(FightSpirit fs);
    public OnClickItemHandler onClickItemHandler;
    public UILabel nameLabel;
    public UISprite borderSprite;
    public CardStarsItem cardStarItem;
    public CardHeadTexture headTexture;
    public GameObject bgObje;
    FightSpirit mFightSpirit;
    public FightSpirit fightSpirit
    {
        get
        {
            return mFightSpirit;
        }
    }
	public void SetData(FightSpirit fightSpirit, bool showBg = true)
    {
		mFightSpirit = fightSpirit;
		nameLabel.text = mFightSpirit.mName;
		cardStarItem.SetData(fightSpirit.mStar, 0, true, GameConstants.STAR_SIZE_17, false, false);
		borderSprite.spriteName = CardUtil.GetFightSpiritCardHeadBgSpr(mFightSpirit.mQua);
		nameLabel.color = CardUtil.GetICardTextColor(mFightSpirit.mQua, CardType.CT_FightSpirit);
		headTexture.SetData(fightSpirit.mHead, "UI/FightSpiritIcon/", CardHeadTexturePath.Prefix_Large);
        // The fly-in copy in SpiritualityWindow passes false to hide the background.
        NGUITools.SetActive(bgObje, showBg);
        // NGUI sends OnClick only to objects with a collider, so this makes the tile clickable.
        NGUITools.AddWidgetCollider(gameObject); 
    }
    void OnClick()
    {
        if(onClickItemHandler != null)
        {
            onClickItemHandler(mFightSpirit);
        }
    }
}
