/*
 * Draws a prop head icon: star row, count label, border and background sprites, head texture and a
 * corner sign sprite. Three SetData overloads cover an owned item, a shop entry and a treasure
 * item. Each chooses sprite names through CardUtil from the type, star and quality it receives.
 * isShowNum is read inside every overload, so it has to be set before SetData to take effect.
 */
using UnityEngine;
using ArtSharedDll;
using Logic;

public class PropHeadItem : MonoBehaviour
{
	public UISprite chipsSignSpr;
    public UISprite mashSprite;
	public UISprite borderSprite;
	public UISprite bottomBgSpr;
	public CardHeadTexture headTexture;
    public UILabel numLabel;
    public UIPrefabPool starPool;
    public UIGridPlusComp starGrid;
    public CardStarsItem cardStars;
    bool mIsShowNum = true;
    /// <summary>
    /// Defaults to true; false hides the count label in all three overloads regardless of count.
    /// </summary>
    public bool isShowNum { 
        set { mIsShowNum = value; }
        get { return mIsShowNum; }
    }


    void SetStar(int starNum) { 
        cardStars.SetData(starNum, 0);
    }

	public void SetData(PropItemVO itemVO, bool showNum = true)
	{
        SetStar(itemVO.mStar);
		numLabel.text = itemVO.mCount.ToString();
        // The count shows only above one: a count of 1 hides the label and a count of 3 shows it.
        NGUITools.SetActive(numLabel.gameObject, mIsShowNum && itemVO.mCount > 1);
		// Generals and equip chips pass their own quality with the matching quality type; any
		// other type passes quality -1 with QualityType.none.
		switch (itemVO.mItemType)
		{
			case ItemType.IT_GeneralsChip:
                borderSprite.spriteName = CardUtil.GetCardBorderName(itemVO.mStar, itemVO.mQuality, QualityType.general, true);
                bottomBgSpr.spriteName = CardUtil.GetCardHeadBgName(itemVO.mStar, itemVO.mQuality, QualityType.general, true);
				break;

			case ItemType.IT_EquipChip:
                borderSprite.spriteName = CardUtil.GetCardBorderName(itemVO.mStar, itemVO.mQuality, QualityType.equip, true);
                bottomBgSpr.spriteName = CardUtil.GetCardHeadBgName(itemVO.mStar, itemVO.mQuality, QualityType.equip, true);
				break;
            default:
                borderSprite.spriteName = CardUtil.GetCardBorderName(itemVO.mStar, -1, QualityType.none, true);
                bottomBgSpr.spriteName = CardUtil.GetCardHeadBgName(itemVO.mStar, -1, QualityType.none, true);
                break;
		}
        headTexture.SetData(itemVO.mHeadUrl, CardHeadUtil.ConvertTypeToPath(itemVO.mItemType), 3);
        // The sign is hidden and reset to the default sprite first, so a reused icon does not keep
        // the previous item's sign.
        NGUITools.SetActive(chipsSignSpr.gameObject, false);
        chipsSignSpr.spriteName = "chipsSign";
        // Only famous general rewards and pet mood items show the sign, each with its own sprite
        // name.
        if (itemVO.mItemType == ItemType.IT_FamousGeneralReward || itemVO.mItemType == ItemType.IT_PetMood)
        {
            NGUITools.SetActive(chipsSignSpr.gameObject, true);
            chipsSignSpr.spriteName =  itemVO.mItemType == ItemType.IT_PetMood? "chongwutubiao": "lihetubiao";
        }
	}

	public void SetData(PropShopItemVO itemVO)
	{
        SetStar(itemVO.mStar);
        numLabel.text = itemVO.mCount.ToString();
        NGUITools.SetActive(numLabel.gameObject, mIsShowNum && itemVO.mCount > 1);
        // Shop entries choose sprites by resource type, star and quality rather than by item type.
        borderSprite.spriteName = CardUtil.GetCardBorderName(itemVO.resourceType, itemVO.mStar, itemVO.mQua);
        bottomBgSpr.spriteName = CardUtil.GetCardBorderBottomBgName(itemVO.resourceType, itemVO.mStar, itemVO.mQua);
		headTexture.SetData(itemVO.mHeadUrl, CardHeadUtil.ConvertTypeToPath(itemVO.resourceType), 3);
        chipsSignSpr.spriteName = "chipsSign";
        // The sign appears only for the general, equip, magic weapon and treasure piece resource
        // types.
        NGUITools.SetActive(chipsSignSpr.gameObject, (itemVO.resourceType == ResourceType.RT_GeneralPrices || itemVO.resourceType == ResourceType.RT_EquipPrices || itemVO.resourceType == ResourceType.RT_MagicWeaponPieces || itemVO.resourceType == ResourceType.RT_TREASURE_PIECES));
        if (itemVO.resourceType == ResourceType.RT_TREASURE_PIECES)
        {
            NGUITools.SetActive(mashSprite.gameObject, true);
            ISnatchTreasure snatchTreasureModule = GameApp.Inst.ModuleMgr.GetModule<ISnatchTreasure>();
            TreasureItem item = snatchTreasureModule.GetTreasureItem(itemVO.mResourceId);
        }
        NGUITools.SetActive(mashSprite.gameObject, false);
	}

    public void SetData(TreasureItem item , bool showStar = true , int count = -1 , bool showCountColor = false)
    {
        SetStar(item.mStar);
        // count is the caller's value, -1 by default. With showCountColor it is wrapped in colour
        // tags, green when nonzero and red when zero; for example, 0 becomes [ff0000]0[-].
        if (!showCountColor)
        {
            numLabel.text = count.ToString();
        }
        else
        {
            numLabel.text = string.Format("[{0}]{1}[-]", count != 0 ? "00ff00" : "ff0000", count);
        }

        // Visibility is decided by the treasure's own mCount rather than by the count argument.
        NGUITools.SetActive(numLabel.gameObject, mIsShowNum && item.mCount > -1);
        borderSprite.spriteName = CardUtil.GetCardBorderName( ResourceType.RT_TREASURE_PIECES , item.mStar, item.mQua);
        bottomBgSpr.spriteName = CardUtil.GetCardBorderBottomBgName(ResourceType.RT_TREASURE_PIECES, item.mStar, item.mQua);
        headTexture.SetData(item.mHead, CardHeadUtil.ConvertTypeToPath(ResourceType.RT_TREASURE_PIECES), 3);
        NGUITools.SetActive(starPool.gameObject, showStar);
  }
}
