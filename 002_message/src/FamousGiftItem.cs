/*
 * Shows one gift item card with its count, gift value text, head image, name and star-based
 * colors, and passes the item's id to onClickHandler when clicked. SetData must run before a click
 * is handled.
 */
using UnityEngine;
using Logic;

public class FamousGiftItem : MonoBehaviour
{
	public delegate void OnClickHandler(int itemId);
	
	public OnClickHandler onClickHandler;
	
	public UISprite headTextureBg;
	public UISprite borderSprite;
	public UILabel numLabel;
	public UILabel descLabel;

	public CardHeadTexture headTexture;

	public UILabel itemName;
	
	private Item mItem;
	
	public void SetData(Item item)
	{
		mItem = item;
		
		numLabel.text = item.mCount.ToString();

		// The item is read as a NormalItem to get mParam1, the name and the star.
		NormalItem it = item as NormalItem;
		
		descLabel.text = string.Format(LanguageMgr.languageData.famoueGeneral_giftAdd, it.mParam1);
		
		headTexture.SetData(item.mHead, CardHeadUtil.ConvertTypeToPath(mItem.mType), 3);
		
		itemName.text = it.mName;
		itemName.color = CardUtil.GetItemCardTextColor(it.mStar);
		
		headTextureBg.spriteName = CardUtil.GetItemCardHeadBgSpr(it.mStar);
		
		borderSprite.spriteName = CardUtil.GetItemCardBorderSpr(it.mStar, CardUtil.CardStandard.big);
	}
	
	private void OnClick()
	{
		if(onClickHandler != null)
		{
			onClickHandler(mItem.mId);
		}
	}
}
