/*
 * View for the item shop: toggles the three tab red-point markers, fills the item scroll list with
 * data and callbacks, and removes those callbacks on close. SetData keeps the reader's place in
 * the list across refreshes.
 */
using UnityEngine;
using System.Collections;

public class PropShopWindow : UIBasePane {

    public UISprite redPointRefresh;

    public UISprite redPointShop;

    public UISprite redPointVipBox;

    public PropShopItemContainer propItemContainer;

    public GameObject emptyTipGo;
	
	public UISelectOneComp tabMenu;
	
	public UIButton btnActivity;
	
	float mScrollValue;

    /// <summary>
    /// Each marker is shown or hidden on its own; omitted arguments hide the shop and VIP box
    /// markers.
    /// </summary>
    public void ShowRedPoint(bool refreshRedPoint, bool shopRedPoint = false, bool vipBoxRedPoint = false)
    {
        NGUITools.SetActive(redPointRefresh.gameObject, refreshRedPoint);
        NGUITools.SetActive(redPointShop.gameObject, shopRedPoint);
        NGUITools.SetActive(redPointVipBox.gameObject, vipBoxRedPoint);
    }
	
	public void SetData(ArrayList data, string text, GeneralShopItem.OnClickShopItemHandler onClickPropShopItemHandler,
        GeneralShopItem.OnGetRealResNum onGetRealResNumHandler, GeneralShopItem.OnGetUserLevelHandler onGetUserLevelHandler, GeneralShopItem.OnClickShopItemHeadHandler onClickShopItemHeadHandler)
	{
		// The scroll position is read before reloading and written back after, so a refresh after
		// a purchase doesn't jump the list back to the top.
		mScrollValue = propItemContainer.scrollView.verticalScrollBar.value;
		// The empty tip shows only when there are no entries.
		NGUITools.SetActive(emptyTipGo.gameObject, data.Count == 0);
        propItemContainer.onClickPropShopItemHandler = onClickPropShopItemHandler;
        propItemContainer.onGetRealResNumHandler = onGetRealResNumHandler;
        propItemContainer.onGetUserLevelHandler = onGetUserLevelHandler;
        propItemContainer.onClickShopItemHeadHandler = onClickShopItemHeadHandler;
        propItemContainer.SetGameItemData(data);
		propItemContainer.scrollView.verticalScrollBar.value = mScrollValue;
	}

    public void Dispose(GeneralShopItem.OnClickShopItemHandler onClickPropShopItemHandler,
        GeneralShopItem.OnGetRealResNum onGetRealResNumHandler, 
        GeneralShopItem.OnGetUserLevelHandler onGetUserLevelHandler,
        GeneralShopItem.OnClickShopItemHeadHandler onClickShopItemHeadHandler)
    {
        // Removes only the given handlers, matching those passed to SetData; other delegates in
        // the same fields stay.
        propItemContainer.onClickPropShopItemHandler -= onClickPropShopItemHandler;
        propItemContainer.onGetRealResNumHandler -= onGetRealResNumHandler;
        propItemContainer.onGetUserLevelHandler -= onGetUserLevelHandler;
        propItemContainer.onClickShopItemHeadHandler -= onClickShopItemHeadHandler;
    }
}
