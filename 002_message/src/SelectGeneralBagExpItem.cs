/*
 * Shows one card in the exp-pick list. SetData spawns a tall card item from the prefab pool on
 * this object, then fills the exp gain, the position sprite and the advance label. Clicks on the
 * inner card go to onClickGeneralBagExpItemHandler with this wrapper's own state. The selected and
 * disabled states drive the sign sprite and the graying through paitAlls, and both are skipped
 * until SetData has run.
 */
using UnityEngine;

/*===============================================
 * 选择卡牌经验项
 =================================================*/
public class SelectGeneralBagExpItem : UISelectItem
{
    public UISprite selectSignSpr;
    public UIRichText expDesc;
    private UIPrefabPool baseTallCardItemPool;
    public UISprite generalPosSpr;
    public UILabel advenceLabel;

    public OnClickGeneralBagExpItemHandler onClickGeneralBagExpItemHandler;
    private GeneralBaseTallCardItem mBaseItem;
    public UIPaintAllWidgets paitAlls;

    public delegate void OnClickGeneralBagExpItemHandler(GeneralsCard card, State state);


    public GeneralsCard card
    {
        // Reads the card back from the inner item, so it throws while mBaseItem is still null
        // before the first SetData.
        get { return mBaseItem.card as GeneralsCard; }
    }

    public void SetData(GeneralsCard card)
    {
        if (null == baseTallCardItemPool)
        {
            baseTallCardItemPool = GetComponent<UIPrefabPool>();
        }

        mBaseItem = baseTallCardItemPool.SetSpawnCount<GeneralBaseTallCardItem>();
        //选择加信息查看
        mBaseItem.onClickItemHandler = (e) =>
        {
            // Passes this wrapper's state, not the inner item's, so the handler can tell a
            // disabled item from a normal one.
            if (onClickGeneralBagExpItemHandler != null)
            {
                onClickGeneralBagExpItemHandler(card, state);
            }

        };
        mBaseItem.disableWhenSelected = false; //注意不要使用默认的选择机制，不然选择的时候会被影响
        mBaseItem.SetData(card, true, true);

        // Wraps the value in a rich-text font tag; a card giving 120 exp shows +120.
        expDesc.text = string.Format("<font name='Arial'>+{0}</font>", card.GetEatCanGiveExp());
        generalPosSpr.spriteName = CardUtil.GetCardPosString(card.mPos, true);

        NGUITools.SetActive(advenceLabel.gameObject, card.mAdvancedLevel != 0);//n阶精英
        advenceLabel.text = "+" + card.mAdvancedLevel;

    }

    protected override void OnSelecedHandler(bool select)
    {
        // Both guards keep state changes that arrive before SetData from touching an unbound inner
        // item.
        if (mBaseItem == null || card == null)
            return;
        base.OnSelecedHandler(select);
        NGUITools.SetActive(selectSignSpr.gameObject, select);
       // Clears any graying left over from a disabled state.
       paitAlls.ResetAllWidget();
    }

    protected override void OnDisableHandler()
    {
        if (mBaseItem == null || card == null)
            return;
        base.OnDisableHandler();
        paitAlls.GrayAllWidgets();

    }

    public void SetSelect(bool select)
    {
        // Changes only the inner card item's state; this wrapper's own state is left as it is.
        mBaseItem.state = select ? UISelectItem.State.selected : UISelectItem.State.normal;
    }
}
