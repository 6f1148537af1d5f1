/*
 * Main card map window: it passes star-tier counts to the header container and the card list to
 * the scrolling container, and links them through a callback that shifts each card below its tier
 * header. The right tab index chooses the style state and the collection title, and
 * haveCount/realCount drive the progress label and bar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CardMapWindow : UIBasePane
{
    public UIButton closeBt;
    public CardMapTitleItemContainer tileContainer;
    public CardElementItemContainer cardContainer;
    public GeneralBaseTallCardItem.OnClickItemHandler onClickItemHandler;

    public UISelectOneComp rightSelectTab;
    public UISelectOneComp generalAndMwTab;
    public UISelectOneComp treasureTab;
    public UISelectOneComp equipTab;

	public UILabel numTitleLabel;
	public UILabel numTextLabel;
	public UIProgressBar pro;

	public CardMapWindowState wState;

    private List<int> mStarList;

    /// <summary>
    /// titles must hold a count for every star in starList; ar holds the CardMapVO entries, which
    /// SetGameItemData reads as CardMapVO.
    /// </summary>
    public void SetData(ArrayList ar, Dictionary<int, int> titles, List<int> starList, int realCount, int haveCount)
    {
        // Stored before the card container fills so that OnGetStarGapHandler can find each star's
        // header index.
        mStarList = starList;
        cardContainer.onClickItemHandler = onClickItemHandler;
        tileContainer.SetData(titles, starList);
        // Reserves 40 units per tier header above the card grid.
        cardContainer.offTop = 40 * titles.Count;
        // The gap callback must be set before SetGameItemData, which calls it for each card.
        cardContainer.onGetStarGapHandler = OnGetStarGapHandler;
        cardContainer.SetGameItemData(ar);
        SetSelectState(rightSelectTab.selectIndex);
        numTitleLabel.text = GetRightNumText();
	    numTextLabel.text = string.Format("{0}/[88D52C]{1}[-]", haveCount, realCount);
	    // A realCount of zero makes this float division give NaN or infinity.
	    pro.value = haveCount * 1f/ realCount;
    }

	/// <summary>
	/// Builds the collection title from the right tab and the active sub-tab; any index without a
	/// matching case gives an empty string.
	/// </summary>
	private string GetRightNumText()
	{
		int index = rightSelectTab.selectIndex;
		switch (index){
		case 0:
			switch (generalAndMwTab.selectIndex){
			case 0:
                return LanguageMgr.languageData.cardMap_getText + string.Format(LanguageMgr.languageData.cardMap_getGeneralText, LanguageMgr.languageData.tower_xian);
			case 1:
                return LanguageMgr.languageData.cardMap_getText + string.Format(LanguageMgr.languageData.cardMap_getGeneralText, LanguageMgr.languageData.tower_fo);
			case 2:
                return LanguageMgr.languageData.cardMap_getText + string.Format(LanguageMgr.languageData.cardMap_getGeneralText, LanguageMgr.languageData.tower_mo);
			}
			break;
		case 1:
			switch (equipTab.selectIndex){
			case 0:
                return LanguageMgr.languageData.cardMap_getText + LanguageMgr.languageData.com_weapon;
			case 1:
                return LanguageMgr.languageData.cardMap_getText + LanguageMgr.languageData.com_armor;
			case 2:
                return LanguageMgr.languageData.cardMap_getText + LanguageMgr.languageData.com_helmet;
			case 3:
                return LanguageMgr.languageData.cardMap_getText + LanguageMgr.languageData.com_necklace;
			}
			break;
		case 2:
			switch (treasureTab.selectIndex){
			case 0:
                return LanguageMgr.languageData.cardMap_getText + LanguageMgr.languageData.com_horse;
			case 1:
                return LanguageMgr.languageData.cardMap_getText + LanguageMgr.languageData.com_book;
			}
			break;
		case 3:
			// Magic weapons reuse the general sub-tab for their faction choice.
			switch (generalAndMwTab.selectIndex){
			case 0:
				return LanguageMgr.languageData.cardMap_getText + string.Format(LanguageMgr.languageData.cardMap_getMagicWeaponText,LanguageMgr.languageData.tower_xian);
			case 1:
				return LanguageMgr.languageData.cardMap_getText + string.Format(LanguageMgr.languageData.cardMap_getMagicWeaponText, LanguageMgr.languageData.tower_fo);
			case 2:
				return LanguageMgr.languageData.cardMap_getText + string.Format(LanguageMgr.languageData.cardMap_getMagicWeaponText, LanguageMgr.languageData.tower_mo);
			}
			break;
		}
		return string.Empty;
	}


    private int OnGetStarGapHandler(int star)
    {
        // Example: 3 tiers gives offTop 120, and a star at index 1 in starList gives 120 - 54 - 42
        // = 24.
        return cardContainer.offTop - mStarList.IndexOf(star) * 54 - 42;
    }

    /// <summary>
    /// The state name must match a State member, because CardMapWindowState declares that enum as
    /// its state type.
    /// </summary>
    private void SetSelectState(int index)
    {
        switch (index){
		case 0:
			wState.styleState = State.general.ToString();
			break;
		case 1:
			wState.styleState = State.equip.ToString();
			break;
		case 2:
			wState.styleState = State.treasure.ToString();
			break;
		case 3:
			wState.styleState = State.magicWeapon.ToString();
			break;
		}
    }

	public enum State{
		general,
		equip,
		treasure,
		magicWeapon
	}
}
