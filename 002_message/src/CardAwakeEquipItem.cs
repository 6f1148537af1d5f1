/*
 * Displays one awake equip with stars, a star-based frame, an icon, a name colour and the owned
 * count, and can be made clickable inside a scroll view. When clicked, it reports the equip to
 * onClickItemHandler.
 */
using System.Collections.Generic;
using UnityEngine;
using Logic;

public class CardAwakeEquipItem : MonoBehaviour
{
	public UIRichText itemNumDesc;

	public UISprite headTextureBg;

	public UILabel nameLabel;

	public UISprite borderSpr;

	public CardHeadTexture cardHeadTexture;

	public GameObject selectSpr;

	public CardAwakeEquipItem.OnClickItemHandler onClickItemHandler;

	private UIDragScrollView mDragScrollView;

	private AwakeEquip mAwakeEquip;

	public CardStarsItem cardStars;

	public UIPaintAllWidgets painWidgets;

	private List<Transform> starList = new List<Transform>();

	public bool inScrollView = true;

	public AwakeEquip awakeEquip
	{
		get
		{
			return this.mAwakeEquip;
		}
	}

	public void SetData(AwakeEquip vo, bool supportClick = true, bool needGay = true)
	{
		// Clears any grey left from a previous use of this item before new data is shown.
		this.painWidgets.ResetAllWidget();
		this.mAwakeEquip = vo;
		this.SetStar(this.mAwakeEquip.mStar);
		this.borderSpr.spriteName = CardUtil.GetAwakeEquipBorderSpr(this.mAwakeEquip.mStar);
		this.headTextureBg.spriteName = CardUtil.GetAwakeEquipBgSpr(this.mAwakeEquip.mStar);
		this.cardHeadTexture.SetData(this.mAwakeEquip.mHead, "UI/EquipmentIcon/", 3);
		this.nameLabel.text = this.mAwakeEquip.mName;
		this.nameLabel.color = CardUtil.GetAwakeEquipTextColor(this.mAwakeEquip.mStar);
		// The owned count follows the localized label inside Arial font markup.
		string numDesc = string.Format(LanguageMgr.languageData.equip_NowHaveCount + "<font name='Arial' size='20' color='#ffce37'>{0}</font>", vo.mCount);
		this.SetItemNum(numDesc);
		if (supportClick)
		{
			this.SupportClick();
			// A collider is what lets NGUI deliver OnClick and drag events to this object.
			this.SupportScroll();
		}
		if (needGay)
		{
			// Greys the whole item when none is owned. With needGay false, the grey state reset at
			// the top stays reset.
			if (vo.mCount < 1)
			{
				this.painWidgets.GrayAllWidgets();
			}
			else
			{
				this.painWidgets.ResetAllWidget();
			}
		}
	}

	private void SetStar(int starNum)
	{
		this.cardStars.SetData(starNum, 0, true, 17, false, false);
	}

	public void SetItemNum(string numDesc)
	{
		this.itemNumDesc.text = numDesc;
	}

	private void SupportClick()
	{
		NGUITools.AddWidgetCollider(base.gameObject);
	}

	private void SupportScroll()
	{
		// Adds UIDragScrollView once, and later SetData calls find it already cached. Items with
		// inScrollView false never get one.
		if (this.inScrollView && null == this.mDragScrollView)
		{
			this.SupportClick();
			this.mDragScrollView = base.gameObject.AddComponent<UIDragScrollView>();
		}
	}

	private void OnClick()
	{
		if (this.onClickItemHandler != null)
		{
			this.onClickItemHandler(this.mAwakeEquip);
		}
	}

	public delegate void OnClickItemHandler(AwakeEquip awakeEquip);
}
