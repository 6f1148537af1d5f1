/*
 * Builds one selectable cell in the equipment sale list. SetData takes an Equip or a Treasure,
 * fills in the selling price and a pooled tall card item, and passes the click handler on to that
 * card. Selection shows a sign and restores colours, and disabling greys the whole cell.
 */
using UnityEngine;

public class SaleGeneralEquipItem: UISelectItem
{
    public UISprite equipTypeSprite;
    public GameObject selectSignSpr;
    public GameResourceItem resItem;
    public UIPrefabPool prefabPool;
    public UIPaintAllWidgets paint;
    public GeneralBaseTallCardItem.OnClickItemHandler onClickItemHandler;

    private GeneralBaseTallCardItem mBaseItem;

    private BaseEquip mBaseEquip;
    public BaseEquip baseEquip
    {
        get
        {
            return mBaseEquip;
        }
    }

    public void SetData(BaseEquip equip)
    {
        mBaseEquip = equip;

        // The card item is fetched from prefabPool on each SetData, so the other members must not
        // be used before the first SetData.
        mBaseItem = prefabPool.SetSpawnCount<GeneralBaseTallCardItem>();
        mBaseItem.disableWhenSelected = false;

        switch (mBaseEquip.GetEquipType())
        {
            case BaseEquipType.BET_Equip:
                // The cast relies on GetEquipType matching the runtime type; the Treasure branch
                // relies on the same.
                Equip e = equip as Equip;
                NGUITools.SetActive(equipTypeSprite.gameObject, true);
                equipTypeSprite.spriteName = CardUtil.GetEquipTypeIcon(e.mEquipType);
                resItem.SetData(e.mSellingPrice, -1);
                mBaseItem.SetData(e, true, true);
                break;
            // Treasures have no equip type icon, so the sprite is hidden; the equip branch shows it
            // again if the cell is later reused for an equip.
            case BaseEquipType.BET_Treasure:
                NGUITools.SetActive(equipTypeSprite.gameObject, false);
                Treasure t = equip as Treasure;
                resItem.SetData(t.mSellingPrice, -1);
                mBaseItem.SetData(t, true, true);
                break;
        }
        // The handler is copied at this point, so onClickItemHandler must be assigned before
        // SetData for the card to see it.
        mBaseItem.onClickItemHandler = onClickItemHandler;
    }

    public void SetBaseItemSelect(bool selected)
    {
        // This changes only the card's own state and leaves the cell's selection sign as it is.
        mBaseItem.state = selected ? State.selected : State.normal;
    }

    protected override void OnSelecedHandler(bool select)
    {
        base.OnSelecedHandler(select);
        NGUITools.SetActive(selectSignSpr, select);
        paint.ResetAllWidget();
    }

    /// <summary>
    /// Marks the card disabled and greys every widget; OnSelecedHandler brings the colours back.
    /// </summary>
    protected override void OnDisableHandler()
    {
        base.OnDisableHandler();
        mBaseItem.state = State.disable;
        paint.GrayAllWidgets();
    }
}
