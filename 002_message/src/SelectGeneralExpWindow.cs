/**====================================
* 选择经验武将
*===================================*/

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Window for picking exp cards. It shows the current category in heroBagContainer, the last
/// clicked card in modelItem, and labels for the pick count and total exp. Item clicks pass through
/// OnSelectGeneralCard to the controller's handlers.
/// </summary>
public class SelectGeneralExpWindow : UIBasePane
{
    public delegate void OnGeneralCardHandler(GeneralsCard c, UISelectItem.State state);

    public UISelectOneComp menuComp;
    public SelectGeneralBagExpContainer heroBagContainer;
    public UILabel emptyTips;
    public UILabel selectNumLabel;
    public UILabel expValueLabel;
    public UIButton confirmBt;
    public GeneralCardModelLoaderItem modelItem;
    public OnGeneralCardHandler onSelectGeneralsCardHandler;
    public OnGeneralCardHandler onOpenGeneralCardNormalInfoHandler;
    public GameObject btnEffect;

    /// <summary>
    /// Copy of the last full flag, polled every frame by Update.
    /// </summary>
    private bool isGaryOther;

    public void SetData(ArrayList unInBattleData, GeneralsCard selectCard)
    {
        heroBagContainer.onClickGeneralBagExpItemHandler = OnSelectGeneralCard;
        heroBagContainer.SetGameItemData(unInBattleData);
        modelItem.SetData(selectCard,true);//默认第一个卡牌也进行压暗处理所以这里传入true
        // Enables confirm whenever the list has cards; the controller overrides this right after,
        // based on the pick count.
        SetConfirmBt(unInBattleData.Count > 0);
        NGUITools.SetActive(emptyTips.gameObject, unInBattleData.Count <= 0);
    }

    public void SetConfirmBt(bool state)
    {
        confirmBt.isEnabled = state;
    }

    private void OnSelectGeneralCard(GeneralsCard card, UISelectItem.State state)
    {
        // Disabled clicks leave the shown model unchanged but are still forwarded below.
        if (state != UISelectItem.State.disable)
        {
            if (card != null)
            {
                NGUITools.AddWidgetCollider(modelItem.gameObject);
                // Replaces any earlier click handler, so the model always opens the info for the
                // latest card clicked.
                UIEventListener.Get(modelItem.gameObject).onClick = (item) =>
                {
                    if (onOpenGeneralCardNormalInfoHandler != null)
                    {
                        onOpenGeneralCardNormalInfoHandler(card, state);
                    }
                };
            }
            modelItem.SetData(card,true);
        }

        if (onSelectGeneralsCardHandler != null)
        {
            onSelectGeneralsCardHandler(card, state);
        }
    }

    public void SetSelected(List<GeneralsCard> selectItemList, GeneralsCard selectCard, int totalExp, bool isGaryOther)
    {
        this.isGaryOther = isGaryOther;
        heroBagContainer.isGaryOther = isGaryOther;
        heroBagContainer.SetItemsSelect(selectItemList, selectCard);
        selectNumLabel.text = selectItemList.Count.ToString();
        // A total of 0 shows 0, and 250 shows +250.
        expValueLabel.text = totalExp <= 0 ? "0" : "+" + totalExp;
        // The glow shows only while the confirm button is in NGUI's Normal state and the picks are
        // full.
        NGUITools.SetActive(btnEffect.gameObject, confirmBt.state == UIButtonColor.State.Normal ? isGaryOther : false);
    }

    private void Update()
    {
        if (isGaryOther)
        {
            // Re-checked each frame while full, because the button's NGUI state can move to hover
            // or pressed between refreshes.
            NGUITools.SetActive(btnEffect.gameObject, confirmBt.state == UIButtonColor.State.Normal && isGaryOther);
        }
    }
}
