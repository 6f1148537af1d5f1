/*
 * One tile in the equipment-style material list. It spawns a tall card from a pool, shows a
 * category marker chosen by type, and reports clicks together with its selected state. Selection
 * toggles a tick sprite, and disabling grays the tile.
 */
using UnityEngine;

public class SelectMaterialEquipItem : UISelectItem
{
    public delegate void OnClickBagItemHandler(ICard card, bool select);

    public delegate void OnClickBagItemHeadHandler(ICard card);

    public UISprite selectSignSpr;

    public UISprite equipTypeSprite;
    public EquipTreasure equipTreasure;
    public OnClickBagItemHandler onClickBagItemCard;
    public OnClickBagItemHeadHandler onClickBagItemHeadHandler;

    /// <summary>
    /// Stays null until SetData runs, and OnDisableHandler returns early in that case.
    /// </summary>
    private BaseEquip mBaseEquip;

    public GeneralBaseTallCardItem baseItem { get { return mBaseItem; } }
    /// <summary>
    /// 父窗口使用的数据 变量
    /// </summary>
    public BaseEquip baseEquip
    {
        get { return mBaseEquip; }
    }

    public UIPrefabPool baseTallCardItemPool;
    private GeneralBaseTallCardItem mBaseItem;

    public UIPaintAllWidgets paitAlls;

    public void SetData(ICard card, int type)
    {
        mBaseEquip = card as BaseEquip;
        mBaseItem = baseTallCardItemPool.SetSpawnCount<GeneralBaseTallCardItem>();
        // Reports the tile's state before the click, which the controller reads as remove when
        // true and add when false.
        mBaseItem.onClickItemHandler = (object obj) =>
        {
            if (onClickBagItemCard != null)
            {
                onClickBagItemCard(mBaseEquip as ICard, state == State.selected);
            }
        };
        mBaseItem.SetData(card, true, true);
        // Type 1 shows an equipment-type icon from mEquipType. Type 2 shows the treasure's refine
        // level instead of an icon. Any other value shows an icon from the magic weapon's
        // mEffectShowType.
        if (type == 1)
        {
            var equip = card as Equip;
            equipTypeSprite.spriteName = CardUtil.GetEquipTypeIcon(equip.mEquipType);
            NGUITools.SetActive(equipTreasure.gameObject, false);
            NGUITools.SetActive(equipTypeSprite.gameObject, true);
        }
        else if (type == 2)
        {
            equipTreasure.SetRefineLevel(card as Treasure);
            NGUITools.SetActiveSelf(equipTreasure.gameObject, true);
            NGUITools.SetActive(equipTypeSprite.gameObject, false);
            equipTreasure.SetSelect(false);
        }
        else
        {
            var magic = card as MagicWeapon;
            equipTypeSprite.spriteName = CardUtil.GetEquipTypeIcon(magic.mEffectShowType);
            NGUITools.SetActive(equipTreasure.gameObject, false);
            NGUITools.SetActive(equipTypeSprite.gameObject, true);
        }

        // Repaints all widgets once the markers have changed.
        paitAlls.ResetAllWidget();
    }

    protected override void OnSelecedHandler(bool select)
    {
        base.OnSelecedHandler(select);
        NGUITools.SetActive(selectSignSpr.gameObject, select);
        paitAlls.ResetAllWidget();
    }

    private void OnClick()
    {
    }

    public void SetBaseItemSelect(bool selected)
    {
        // Changes only the inner card's state; the tile's own state and tick sprite stay as they
        // are.
        mBaseItem.state = selected ? State.selected : State.normal;
    }

    protected override void OnDisableHandler()
    {
        // Before any SetData there is no card, so the base disable step and the graying are
        // skipped.
        if (mBaseEquip == null)
        {
            return;
        }
        base.OnDisableHandler();
        paitAlls.GrayAllWidgets();
    }
}
