/*
 * Shows a material-selection pane with a hero bag or an equipment bag on one side and, on the
 * left, a detail panel for the card being worked on. An index runs through every method: 0 means
 * heroes, 1 equipment, 2 treasure and 3 magic weapon. That index picks the bag, the left panel and
 * the type check. SetBaseInfo must run before SetMenuSelectNum and SetSelectedNum, because it
 * stores the selection limit and builds the label list they read. The SetData overloads attach
 * click handlers to one bag, and Dispose detaches the same delegates.
 */
using UnityEngine;
using System.Collections.Generic;
public class SelectMaterialWindow : UIBasePane
{
	public UILabel title;
	public UISelectOneComp menuComp;
	public GameObject temp3Menu;
	public SelectMaterialHeroContainer heroBagContainer;
	public UIScrollView heroScrollView;
	public SelectMaterialEquipContainer equipBagContainer;
	public UIScrollView equipScrollView;
	public UILabel selectNumLabel;
	public UILabel noItemTips;
	public UIButton confirmBt;
	public GameObject effect;
	public UIDragScrollView innerSp;
	public UILabel menuSelectNumLabel0;
	public UILabel menuSelectNumLabel1;
	public UILabel menuSelectNumLabel2;
	public UILabel menuSelectNumLabel3;
	private EquipCardInfoItem mEquipCardInfo;
	private TreasureInfoItem mTreaCardInfo;
	private WeaponInfoItem mMagicWeaponCardInfo;
	public GameObject equipHaveContainer;
	public GameObject equipNoHaveContainer;
	public UIPrefabPool equipInfoPool;
	public GameObject treasureHaveContainer;
	public GameObject treasureNoHaveContainer;
	public UIPrefabPool treaInfoPool;
	public GameObject magicWeaponHaveContainer;
	public GameObject magicWeaponNoHaveContainer;
	public UIPrefabPool weaponInfoPool;
	public GeneralCardModelLoaderItem generalInfoPool;
	/// <summary>
	/// Position i holds the count label for menu tab i, filled in tab order by SetBaseInfo.
	/// </summary>
	private List<UILabel> menuSelectNumLabels;
	/// <summary>
	/// Maximum number of selections, shown as the denominator of the count label and passed to the
	/// bags.
	/// </summary>
	private int limitSelectCount;
	public TreasureInfoItem.OnGetRefineShowAttrHandler onGetRefineShowAttrHandler;
	public TreasureInfoItem.GetFetterInfoHandler onGetFetterInforHandler;
	public WeaponInfoItem.GetBuffInfoHandler getBuffHandler;
	/// <summary>
	/// Hero variant: shows the hero bag, hides the equipment bag, and shows the empty tip only when
	/// the list has no items.
	/// </summary>
	public void SetData(System.Collections.ArrayList unInBattleData, SelectMaterialHeroItem.OnClickBagItemHandler onClickBagHeroCard, SelectMaterialHeroItem.OnClickBagItemHeadHandler onClickBagItemHeadHandler, ICard generalCard)
	{
		NGUITools.SetActive(heroBagContainer.gameObject, true);
		NGUITools.SetActive(equipBagContainer.gameObject, false);
		NGUITools.SetActive(noItemTips.gameObject, unInBattleData.Count == 0);
		// Assigned with =, so any handler already on the bag is replaced rather than added to.
		heroBagContainer.onClickBagItemHandler = onClickBagHeroCard;
		heroBagContainer.onClickBagItemHeadHandler = onClickBagItemHeadHandler;
		heroBagContainer.SetGameItemData(unInBattleData);
		// The shared drag area must point at the visible bag's scroll view, or dragging it would
		// scroll the hidden list.
		innerSp.scrollView = heroScrollView;

		SetLeftActive(0, generalCard);
	}

	/// <summary>
	/// Equipment variant: isEquipTrMa (1 to 3) is passed to SetLeftActive and picks the left-hand
	/// placeholder.
	/// </summary>
	public void SetData(System.Collections.ArrayList unInBattleData, int isEquipTrMa, SelectMaterialEquipItem.OnClickBagItemHandler onClickBagEquipCard, SelectMaterialEquipItem.OnClickBagItemHeadHandler onClickBagItemHeadHandler, ICard equipTrMaCard)
	{
		NGUITools.SetActive(heroBagContainer.gameObject, false);
		NGUITools.SetActive(equipBagContainer.gameObject, true);
		NGUITools.SetActive(noItemTips.gameObject, unInBattleData.Count == 0);
		equipBagContainer.onClickBagItemHandler = onClickBagEquipCard;
		equipBagContainer.onClickBagItemHeadHandler = onClickBagItemHeadHandler;
		equipBagContainer.SetGameItemData(unInBattleData);
		innerSp.scrollView = equipScrollView;

		SetLeftActive(isEquipTrMa, equipTrMaCard);
	}

	public void SetBaseInfo(int opIndex, int limitSelectCount)
	{

		// opIndex 0 gives the smelt title, and any other value gives the rebirth title.
		title.text = opIndex == 0 ? LanguageMgr.languageData.smeltFce_clickSelectSmeltProduct : LanguageMgr.languageData.smeltFce_clickSelectRebirthProduct;
		this.limitSelectCount = limitSelectCount;

		// Rebuilt on every call, so calling SetBaseInfo again does not add duplicate labels.
		menuSelectNumLabels = new List<UILabel>();
		menuSelectNumLabels.Add(menuSelectNumLabel0);
		menuSelectNumLabels.Add(menuSelectNumLabel1);
		menuSelectNumLabels.Add(menuSelectNumLabel2);
		menuSelectNumLabels.Add(menuSelectNumLabel3);
	}

	/// <summary>
	/// The card is cast with "as", so a card of another type reaches the bag as null. Indexes 1 to
	/// 3 all use the equipment bag, with the index passed as a type tag, and any other index
	/// changes nothing.
	/// </summary>
	public void SetSelected(ICard card, List<ICard> selectItems, int index)
	{
		switch (index)
		{
			case 0:

				GeneralsCard generalCard = card as GeneralsCard;
				heroBagContainer.SetItemsSelect(generalCard, selectItems, limitSelectCount);

				break;
			case 1:

				Equip equip = card as Equip;
				equipBagContainer.SetItemsSelect(equip, selectItems, limitSelectCount, 1);
				break;
			case 2:

				Treasure treasure = card as Treasure;
				equipBagContainer.SetItemsSelect(treasure, selectItems, limitSelectCount, 2);
				break;
			case 3:

				MagicWeapon magicWeapon = card as MagicWeapon;
				equipBagContainer.SetItemsSelect(magicWeapon, selectItems, limitSelectCount, 3);
				break;
		}
	}
	public void SetMenuSelectNum(int menuSelectNumShowindex, int count)
	{
		for (int i = 0; i < menuSelectNumLabels.Count; i++)
		{
			// Only the label at menuSelectNumShowindex is shown, and only when count is nonzero.
			// For example, index 2 with count 3 shows label 2 reading "3" and hides the rest. An
			// index outside 0 to 3 hides all four labels.
			NGUITools.SetActive(menuSelectNumLabels[i].gameObject, count == 0 ? false : menuSelectNumShowindex == i ? true : false);
			if (menuSelectNumShowindex == i)
			{
				menuSelectNumLabels[i].text = count.ToString();
			}
		}
	}
	public void SetSelectedNum<T>(List<T> selectItemList, bool isFocreShowEmpty, int index)
	{
		// isFocreShowEmpty only changes the numerator to "0". The effect below still uses the real
		// count; with 5 of 5 selected the label reads "5/5".
		selectNumLabel.text = (isFocreShowEmpty ? "0" : selectItemList.Count.ToString()) + "/" + limitSelectCount;

		if (selectItemList.Count > 0)
		{
			bool b = false;
			switch (index)
			{
				case 0:
					// Only the first item's type is checked against the index.
					b = selectItemList[0] is GeneralsCard;
					break;
				case 1:
					b = selectItemList[0] is Equip;
					break;
				case 2:
					b = selectItemList[0] is Treasure;
					break;
				case 3:
					b = selectItemList[0] is MagicWeapon;
					break;
			}
			// The effect appears only when the count equals the limit exactly and the first item
			// matches the index.
			NGUITools.SetActive(effect, selectItemList.Count == limitSelectCount && b ? true : false);
		}
		else
		{
			NGUITools.SetActive(effect, false);
		}
	}

	/// <summary>
	/// Every container and the general panel are hidden first, so only one panel is visible
	/// afterwards.
	/// </summary>
	public void SetLeftActive(int index, ICard card)
	{
		NGUITools.SetActive(equipHaveContainer, false);
		NGUITools.SetActive(equipNoHaveContainer, false);
		NGUITools.SetActive(treasureHaveContainer, false);
		NGUITools.SetActive(treasureNoHaveContainer, false);
		NGUITools.SetActive(magicWeaponHaveContainer, false);
		NGUITools.SetActive(magicWeaponNoHaveContainer, false);

		NGUITools.SetActive(generalInfoPool.gameObject, false);
		switch (index)
		{
			case 0:
				NGUITools.SetActive(generalInfoPool.gameObject, true);
				// With index 0 the general panel starts out empty (null data) until a hero card
				// replaces it below.
				generalInfoPool.SetData(null, false);
				break;
			case 1:
				NGUITools.SetActive(equipNoHaveContainer, true);
				break;
			case 2:
				NGUITools.SetActive(treasureNoHaveContainer, true);
				break;
			case 3:
				NGUITools.SetActive(magicWeaponNoHaveContainer, true);
				break;
		}

		// A null card, or a card whose type does not match the index, leaves the placeholder
		// chosen above in place.
		if (card != null)
		{
			switch (index)
			{
				case 0:

					if (card is GeneralsCard)
					{
						SetGeneralInfo(card as GeneralsCard);
					}
					break;
				case 1:
					if (card is Equip)
					{
						SetEquipInfo(card, index);
					}
					break;
				case 2:
					if (card is Treasure)
					{
						SetEquipInfo(card, index);
					}
					break;
				case 3:
					if (card is MagicWeapon)
					{
						SetEquipInfo(card, index);
					}
					break;

			}

		}
	}

	/// <summary>
	/// To detach anything, the delegates passed in must be the same ones given to SetData.
	/// </summary>
	public void Dispose(SelectMaterialHeroItem.OnClickBagItemHandler onClickBagHeroCard, SelectMaterialHeroItem.OnClickBagItemHeadHandler onClickBagItemHeadHandler, SelectMaterialEquipItem.OnClickBagItemHandler onClickBagEquipCard, SelectMaterialEquipItem.OnClickBagItemHeadHandler onClickBagEquipHeadHandler)
	{
		heroBagContainer.onClickBagItemHandler -= onClickBagHeroCard;
		heroBagContainer.onClickBagItemHeadHandler -= onClickBagItemHeadHandler;
		equipBagContainer.onClickBagItemHandler -= onClickBagEquipCard;
		equipBagContainer.onClickBagItemHeadHandler -= onClickBagEquipHeadHandler;

	}

	/// <summary>
	/// Shows the general panel with the given card and hides every equipment container.
	/// </summary>
	public void SetGeneralInfo(GeneralsCard card)
	{
		NGUITools.SetActive(equipHaveContainer, false);
		NGUITools.SetActive(equipNoHaveContainer, false);
		NGUITools.SetActive(treasureHaveContainer, false);
		NGUITools.SetActive(treasureNoHaveContainer, false);
		NGUITools.SetActive(magicWeaponHaveContainer, false);
		NGUITools.SetActive(magicWeaponNoHaveContainer, false);

		NGUITools.SetActive(generalInfoPool.gameObject, true);
		generalInfoPool.SetData(card, true);
	}
	/// <summary>
	/// The caller must pass a card whose type matches isEquipTrMa; otherwise the "as" cast passes
	/// null to SetData.
	/// </summary>
	public void SetEquipInfo(ICard card, int isEquipTrMa)
	{
		NGUITools.SetActive(equipHaveContainer, false);
		NGUITools.SetActive(equipNoHaveContainer, false);
		NGUITools.SetActive(treasureHaveContainer, false);
		NGUITools.SetActive(treasureNoHaveContainer, false);
		NGUITools.SetActive(magicWeaponHaveContainer, false);
		NGUITools.SetActive(magicWeaponNoHaveContainer, false);

        NGUITools.SetActive(generalInfoPool.gameObject, false);

		switch (isEquipTrMa)
		{
			case 1:
				NGUITools.SetActive(equipHaveContainer, true);

				Equip equip = card as Equip;
				// The pool returns the spawned item, which is kept in a field so the same instance
				// can be reused.
				mEquipCardInfo = equipInfoPool.SetSpawnCount<EquipCardInfoItem>();
				// The equipment is first converted by EquipCardUtil.CreateEquipCard before it is
				// displayed.
				mEquipCardInfo.SetData(EquipCardUtil.CreateEquipCard(equip), false, false, false, false);
				break;
			case 2:
				NGUITools.SetActive(treasureHaveContainer, true);

				Treasure treasure = card as Treasure;
				mTreaCardInfo = treaInfoPool.SetSpawnCount<TreasureInfoItem>();
				// The refine handler is set before SetData, so it is already in place while the
				// data is applied.
				mTreaCardInfo.onGetRefineShowAttrHandler = onGetRefineShowAttrHandler;
				mTreaCardInfo.SetData(treasure, false, false, false, false, false);
				break;
			case 3:
				NGUITools.SetActive(magicWeaponHaveContainer, true);

				MagicWeapon weapon = card as MagicWeapon;
				mMagicWeaponCardInfo = weaponInfoPool.SetSpawnCount<WeaponInfoItem>();
				// The buff handler goes in as a SetData argument, not as a field on the item.
				mMagicWeaponCardInfo.SetData(weapon, getBuffHandler, false, true);
				break;
		}
	}
}
