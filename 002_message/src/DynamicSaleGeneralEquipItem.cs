/*
 * Fills one row of the sell screen's dynamic list with equipment cells. The pool is sized to the
 * entry count, and each cell is bound to a BaseEquip and the shared click handler before the grid
 * is flagged to reposition. SetItemSelect marks cells as selected, normal or disabled from the
 * list picked for sale. It also highlights the cell whose equipment id matches the focused one.
 */
using System.Collections;
using System.Collections.Generic;

public class DynamicSaleGeneralEquipItem : UIDynamicScrollItem
{
    public UIPrefabPool generalEquipItemPool;

    public GeneralBaseTallCardItem.OnClickItemHandler onClickEquipItemHandler;

    public UIGridPlusComp grid;

    private List<SaleGeneralEquipItem> generalEquipItems = new List<SaleGeneralEquipItem>();

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        int length = itemArr.Count;

        this.generalEquipItemPool.SetSpawnCount<SaleGeneralEquipItem>(itemArr.Count, ref this.generalEquipItems);

        SaleGeneralEquipItem equipItem;
        for (int i = 0; i < length; ++i)
        {
            equipItem = this.generalEquipItems[i];
            equipItem.onClickItemHandler = this.onClickEquipItemHandler;

            equipItem.SetData(itemArr[i] as BaseEquip);
            this.grid.repositionNow = true;
        }
    }

    public void SetItemSelect<T>(BaseEquip equip, List<T> selectEquipList) where T : BaseEquip
    {
        if (this.generalEquipItems == null)
            return;

        SaleGeneralEquipItem item;
        int maxCount = selectEquipList.Count;
        int length = this.generalEquipItems.Count;
        for (int i = 0; i < length; ++i)
        {
            item = this.generalEquipItems[i];
            item.state = UISelectItem.State.normal;
            if (selectEquipList.Find((T p) =>
            {
                // Picked equipment is matched by reference to the cell's baseEquip, not by id.
                return p == item.baseEquip;
            }) != null)
            {
                item.state = UISelectItem.State.selected;
            }
            else if (maxCount == 50)
            {
                item.state = UISelectItem.State.disable;
            }

            // The focus highlight compares mId, so every cell sharing the focused id is
            // highlighted. A null equip clears all highlights.
            item.SetBaseItemSelect(equip != null && equip.mId == item.baseEquip.mId);
        }
    }
}
