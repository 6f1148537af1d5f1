/*
 * Holds the NGUI widgets of the lobby menu bar and applies state from LobbyMenuController: SetData
 * fills the four resource readouts and binds the bar's state-change handler,
 * SetMenuBackButtonState toggles the back-button objects and item layouts, and SetMenuBarState
 * shows, hides, opens or folds the bar.
 */
using Spark;
using UnityEngine;

public class LobbyMenuUI : UIBasePane
{
	public UIButton bagBt;
	public UIButton formationBt;
	public UIButton equipBt;
    public UIButton propItemBagBt;
    public UIButton propItemShopBt;
	public UIButton backBt;
	public UIButton magicWeaponBt;
	public GameObject hideBackBt;
	public GameObject bgSpr;
	public MenuBarItem menuBarItem;
	public MenuResItem statminaMenuResItem;
	public MenuResItem energyMenuResItem;
	public MenuResItem moneyMenuResItem;
	public MenuResItem rashMenuResItem;
	/// <summary>
	/// Copied onto menuBarItem in SetData, so it must be assigned before SetData is called.
	/// </summary>
	public MenuBarItem.OnChangeStateHandler onMenuChangeStateHandler;
	
	public void SetData( bool backButtonShow, bool isUnfold, UserInfo userInfo, int maxStatmina, int maxEnergy)
	{
        SetMenuBackButtonState(backButtonShow);
		statminaMenuResItem.SetData ( userInfo.mEndurance.Value, maxStatmina, backButtonShow );
		energyMenuResItem.SetData ( userInfo.mEnergy.Value, maxEnergy, backButtonShow);
		// Money and diamonds get -1 as their maximum.
		moneyMenuResItem.SetData ( userInfo.mMoney.Value, -1, backButtonShow);
		rashMenuResItem.SetData ( userInfo.mDiamond.Value, -1, backButtonShow);
		
		menuBarItem.onChangeStateHandler = onMenuChangeStateHandler;

		// An unfolded bar starts in the unfold state and a folded one in normal. The back
		// button works only in normal.
		menuBarItem.SetData ( isUnfold ? MenuBarItem.MenuState.unfold : MenuBarItem.MenuState.normal);
	}

    public void SetMenuBackButtonState(bool backButtonShow)
    {
        NGUITools.SetActive(hideBackBt, backButtonShow);
        NGUITools.SetActive(bgSpr, backButtonShow);

        statminaMenuResItem.SetItemState(backButtonShow);
        energyMenuResItem.SetItemState(backButtonShow);
        moneyMenuResItem.SetItemState(backButtonShow);
        rashMenuResItem.SetItemState(backButtonShow);
    }
	
	/// <summary>
	/// When active is false the bar is only hidden and its fold state is left alone. Opening is
	/// always forced; tween only affects folding.
	/// </summary>
	public void SetMenuBarState( bool active, bool isUnfold, bool tween = true)
	{
		NGUITools.SetActive(menuBarItem.gameObject, active);
		if(active)
		{
			if(isUnfold)
			{
				menuBarItem.ForceOpenMenuBar();
			}else
			{
				menuBarItem.CloseMenuBar(tween);
			}
		}
	}

	public bool IsMenuBarInNormalState()
	{
		// Reads the bar item's state directly, without the active-view check the controller's
		// version adds.
		if((int)menuBarItem.mState == (int)MenuBarItem.MenuState.normal) return true;
			return false;
	}
}
