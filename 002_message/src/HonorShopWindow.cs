/*
 * Shows the honor shop list and the player's honor, keeping the list's scroll position across
 * refreshes; Dispose removes the callbacks that SetData installed.
 */
using System.Collections;
using UnityEngine;


public class HonorShopWindow : UIBasePane
{
    public PropShopItemContainer propItemContainer;
    public GameResourceItem honerResItem;
    public GameObject emptyTipGo;

    private float mScrollValue;

    public void SetData(ArrayList data, int selfHoner, GeneralShopItem.OnClickShopItemHandler onClickPropShopItemHandler,
        GeneralShopItem.OnGetRealResNum onGetRealResNumHandler, GeneralShopItem.OnGetUserLevelHandler onGetUserLevelHandler)
    {

        LogWrapper.LogInfo("mScrollValue." + data.Count);
        honerResItem.SetData((int)selfHoner, -1);

        // The scroll value is read before the list is rebuilt and written back afterwards; values
        // under 0.09 snap to 0.
        mScrollValue = (propItemContainer.scrollView.verticalScrollBar.value < 0.09f) ? 0.0f : 
            (propItemContainer.scrollView.verticalScrollBar.value);
        // Empty data shows the empty tip instead.
        NGUITools.SetActive(emptyTipGo.gameObject, data.Count == 0);

        propItemContainer.onClickPropShopItemHandler = onClickPropShopItemHandler;
        propItemContainer.onGetRealResNumHandler = onGetRealResNumHandler;
        propItemContainer.onGetUserLevelHandler = onGetUserLevelHandler;

        propItemContainer.SetGameItemData(data);
        propItemContainer.scrollView.verticalScrollBar.value = mScrollValue;
    }

    public void Dispose(GeneralShopItem.OnClickShopItemHandler onClickPropShopItemHandler,
        GeneralShopItem.OnGetRealResNum onGetRealResNumHandler, GeneralShopItem.OnGetUserLevelHandler onGetUserLevelHandler)
    {
        // SetData assigned these with =, so removing the same delegates leaves them cleared.
        propItemContainer.onClickPropShopItemHandler -= onClickPropShopItemHandler;
        propItemContainer.onGetRealResNumHandler -= onGetRealResNumHandler;
        propItemContainer.onGetUserLevelHandler -= onGetUserLevelHandler;
    }
}
