/*
 * View for selling items. SetData loads the entry list and its click handler into the container,
 * and SetSelected mirrors the controller's selection as highlights, count, total price and confirm
 * state. SetLeftData fills the info pane, and Dispose unhooks the click handler. The info pane's
 * confirm and apply buttons are hidden each time it is filled.
 */
using System.Collections;
using System.Collections.Generic;

public class SalePropItemWindow : UIBasePane
{

    /// <summary>
    /// This caps the number of selected entries, and the controller enforces it when entries are
    /// clicked.
    /// </summary>
    public const int SALE_MAX_NUM = 50;

    public SalePropItemContainer salePropItemContainer;
    public UILabel selectNumLabel;
    public GameResourceItem totalResItem;
    public UIButton confirmBt;
    public UIButton selectByStarBt;
    public OnPropItemCardHandler onSelectPropCardHandler;
    public OnPropItemCardHandler onOpenPropCardNormalInfoHandler;
    public PropItemInfoWinodw mPropItemInfoWindow;
    public UIDragScrollView inerSpriteScorll;
    public delegate void OnPropItemCardHandler(PropItemVO c);
    public GeneralBaseTallCardItem.OnClickItemHandler onClickItemHandler;

    public void SetData(ArrayList unInBattleData, GeneralBaseTallCardItem.OnClickItemHandler onClickEquipCard)
    {
        NGUITools.SetActive(salePropItemContainer.gameObject, true);
        // Confirm starts disabled, and SetSelected enables it once the selection is non-empty.
        confirmBt.isEnabled = false;
        salePropItemContainer.onClickEquipItem = onClickEquipCard;
        salePropItemContainer.SetGameItemData(unInBattleData);
        NGUITools.SetActive(mPropItemInfoWindow.ConfirmButton.gameObject, false);
        NGUITools.SetActive(mPropItemInfoWindow.applyButton.gameObject, false);
    }

    public void SetLeftData(PropItemVO propItemVO)
    {
        mPropItemInfoWindow.SetData(propItemVO);
        NGUITools.SetActive(mPropItemInfoWindow.applyButton.gameObject, false);
        NGUITools.SetActive(mPropItemInfoWindow.ConfirmButton.gameObject, false);
    }

    public void SetSelected(List<PropItemVO> selectItemList, PropItemVO selectPropItemVO, int totalPrice)
    {
        salePropItemContainer.SetItemsSelect(selectItemList, selectPropItemVO);
        selectNumLabel.text = selectItemList.Count.ToString();
        totalResItem.SetData(totalPrice, -1);
        SetConfirmBt(selectItemList.Count != 0);
    }

    void SetConfirmBt(bool state)
    {
        confirmBt.isEnabled = state;
    }

    public void Dispose(GeneralBaseTallCardItem.OnClickItemHandler onClickBagHeroCard)
    {
        // Removes only the handler passed in, so the caller must pass the same method it
        // registered.
        salePropItemContainer.onClickEquipItem -= onClickBagHeroCard;
    }

}
