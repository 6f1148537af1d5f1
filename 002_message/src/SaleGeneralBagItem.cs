/*
 * One sale slot: spawns a single tall card item through the pool on this object and shows the
 * card's price, position sprite and advanced level. Selection and disable states are forwarded to
 * that card item, so SetData must run before SetSelect, OnDisableHandler or card.
 */
using UnityEngine;

public class SaleGeneralBagItem : UISelectItem
{
    public UISprite selectSignSpr;
    public GameResourceItem resItem;
    private UIPrefabPool baseTallCardItemPool;

    public GeneralsCard card
    {
        get { return mBaseItem.card as GeneralsCard; }
    }
    private GeneralBaseTallCardItem mBaseItem;


    public UISprite generalPosSpr;
    public UILabel advenceLabel;
    public GeneralBaseTallCardItem.OnClickItemHandler onClickItemHandler;
    public UIPaintAllWidgets paint;

    public void SetData(GeneralsCard card)
    {
        if (null == baseTallCardItemPool)
        {
            baseTallCardItemPool = GetComponent<UIPrefabPool>();
        }
        mBaseItem = baseTallCardItemPool.SetSpawnCount<GeneralBaseTallCardItem>();
        // The click handler is copied now, so it must be set before SetData.
        mBaseItem.onClickItemHandler = onClickItemHandler;
        mBaseItem.disableWhenSelected = false;
        mBaseItem.SetData(card, true,true);
        resItem.SetData(card.mSellingPrice,-1);
        generalPosSpr.spriteName = CardUtil.GetCardPosString(card.mPos);
        // The +N label shows only when the advanced level is not 0.
        NGUITools.SetActive(advenceLabel.gameObject, card.mAdvancedLevel != 0);
        advenceLabel.text = "+" + card.mAdvancedLevel;
    }
    protected override void OnSelecedHandler(bool select)
    {
        base.OnSelecedHandler(select);
        NGUITools.SetActive(selectSignSpr.gameObject, select);
        // Repaints the widgets after the sign sprite toggles.
        paint.ResetAllWidget();
    }
    public void SetSelect(bool select)
    {
        mBaseItem.state = select ? State.selected : State.normal;
    }

    protected override void OnDisableHandler()
    {
        base.OnDisableHandler();
        mBaseItem.state = State.disable;
        paint.GrayAllWidgets();
    }

}
