/*
 * One hero tile in the material list. It spawns a tall card from a pool found on the same
 * GameObject and shows the hero's position icon. It reports clicks with its selected state.
 * Selection toggles a tick sprite, and disabling grays the tile.
 */
using UnityEngine;

public class SelectMaterialHeroItem : UISelectItem
{
    public delegate void OnClickBagItemHandler(GeneralsCard card, bool select);

    public delegate void OnClickBagItemHeadHandler(GeneralsCard card);

    public UISprite posSprite;

    public UISprite selectSignSpr;

    public OnClickBagItemHandler onClickBagItemCard;
    public OnClickBagItemHeadHandler onClickBagItemHeadHandler;

    private GeneralsCard mCard;

    public UIPaintAllWidgets paint;

    private UIPrefabPool baseTallCardItemPool;

    private GeneralBaseTallCardItem mBaseItem;

    public GeneralBaseTallCardItem baseItem { get { return mBaseItem; } }

    /// <summary>
    /// 父窗口使用的数据 变量
    /// </summary>
    public GeneralsCard generalCard
    {
        get { return mCard; }
    }

    public void SetData(GeneralsCard card)
    {
        mCard = card;
        // The pool is looked up on first use and reused afterwards.
        if (baseTallCardItemPool == null)
        {
            baseTallCardItemPool = GetComponent<UIPrefabPool>();
        }

        mBaseItem = baseTallCardItemPool.SetSpawnCount<GeneralBaseTallCardItem>();
        mBaseItem.onClickItemHandler = (object obj) =>
        {
            if (onClickBagItemCard != null)
            {
                // Passes the state before the click, so true means the controller removes the
                // hero.
                onClickBagItemCard(mCard, state == State.selected);
            }
        };
        mBaseItem.SetData(mCard, true, true);
        posSprite.spriteName = CardUtil.GetCardPosString(card.mPos);
    }

    protected override void OnSelecedHandler(bool select)
    {
        base.OnSelecedHandler(select);
        NGUITools.SetActive(selectSignSpr.gameObject, select);
        paint.ResetAllWidget();
    }

    protected override void OnDisableHandler()
    {
        base.OnDisableHandler();
        // Uses mBaseItem, so SetData must have run before the tile is disabled.
        mBaseItem.state = State.disable;
        paint.GrayAllWidgets();

    }

    private void OnClick()
    {
    }

    public void SetBaseItemSelect(bool selected)
    {
        // Changes only the inner card's state, not the tile's own state or tick sprite.
        mBaseItem.state = selected ? State.selected : State.normal;
    }
}
