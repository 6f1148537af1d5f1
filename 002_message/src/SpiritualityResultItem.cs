/*
 * Tile in the result popup. SetData stores the fight spirit, fills its name, quality border, name
 * color and head icon, and keeps the given click handler. A click forwards the stored spirit when
 * a handler is set.
 */
using UnityEngine;
using Logic;

public class SpiritualityResultItem : MonoBehaviour {
    public UILabel nameLabel;
    public delegate void OnClickItemHandler(FightSpirit fightSpirit);
    public OnClickItemHandler onClickItemHandler;
    FightSpirit mFightSpirit;
    public FightSpirit fightSpirit
    {
        get
        {
            return mFightSpirit;
        }
    }
    public CardHeadTexture headTexture;
    public UISprite borderSprite;
    public void SetData(FightSpirit fightSpirit, OnClickItemHandler onClickItemHandler)
    {
        mFightSpirit = fightSpirit;
        nameLabel.text = mFightSpirit.mName;
        borderSprite.spriteName = CardUtil.GetFightSpiritCardHeadBgSpr(mFightSpirit.mQua);
        nameLabel.color = CardUtil.GetICardTextColor(mFightSpirit.mQua, CardType.CT_FightSpirit);
        headTexture.SetData(fightSpirit.mHead, "UI/FightSpiritIcon/", CardHeadTexturePath.Prefix_Large);
        // Each SetData replaces the handler, so a tile only ever reports to the most recent
        // handler.
        this.onClickItemHandler = onClickItemHandler;
    }
    void OnClick()
    {
        if (onClickItemHandler != null)
        {
            onClickItemHandler(mFightSpirit);
        }
    }
}
