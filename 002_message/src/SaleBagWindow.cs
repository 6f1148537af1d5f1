/*
 * Displays the sale list, the marked count and total price, a confirm button and a model preview
 * of the card tapped last. Container clicks go to OnSelectGeneralCard, which updates the preview
 * and forwards the card through onSelectGeneralsCardHandler. The controller then pushes the marked
 * list back through SetSelected.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SaleBagWindow : UIBasePane
{
    public const int MAX_SELECT_SALE_COUNT = 50;
    public UISelectOneComp menuComp;
    public SaleGeneralBagContainer heroBagContainer;
    public UILabel selectNumLabel;
    public GameResourceItem totalResItem;
    public UIButton confirmBt;
    public UIButton selectByStarBt;
    public GameObject emptyTipGo;
    public GeneralCardModelLoaderItem modelItem;
    public delegate void OnGeneralCardHandler(GeneralsCard c);
    public OnGeneralCardHandler onSelectGeneralsCardHandler;
    public OnGeneralCardHandler onOpenGeneralCardNormalInfoHandler;

    public void SetData(ArrayList unInBattleData, GeneralsCard selectCard)
    {
        // The empty tip shows only when the list has no cards.
        NGUITools.SetActive(emptyTipGo.gameObject, unInBattleData.Count == 0);
        heroBagContainer.onClickItemHandler = OnSelectGeneralCard;
        heroBagContainer.SetGameItemData(unInBattleData);
        modelItem.SetData(selectCard, true);
        // Without a card the preview loses its click action.
        if (selectCard == null) {
            UIEventListener.Get(modelItem.gameObject).onClick = null;
        }
    }
    public void SetConfirmBt(bool state)
    {
        confirmBt.isEnabled = state;
    }
    void OnSelectGeneralCard(object o)
    {
        GeneralsCard card = o as GeneralsCard;
        if (card != null)
        {
                // Adds a collider so the preview can receive the click that opens this card's
                // info.
                NGUITools.AddWidgetCollider(modelItem.gameObject);
                UIEventListener.Get(modelItem.gameObject).onClick = ((GameObject go) =>
                {
                    if (onOpenGeneralCardNormalInfoHandler != null)
                    {
                        onOpenGeneralCardNormalInfoHandler(card);
                    }
                });
         
        }
        modelItem.SetData(card, true);

        // Forwarded even when the clicked object is not a card, in which case the handler gets
        // null.
        if (onSelectGeneralsCardHandler != null)
        {
            onSelectGeneralsCardHandler(card);
        }
    }

    public void SetSelected(List<GeneralsCard> selectItemList, GeneralsCard selectCard, int totalPrice)
    {
        heroBagContainer.SetItemsSelect(selectItemList, selectCard,MAX_SELECT_SALE_COUNT);
        selectNumLabel.text = selectItemList.Count.ToString();
        totalResItem.SetData(totalPrice,-1);
    }
}
