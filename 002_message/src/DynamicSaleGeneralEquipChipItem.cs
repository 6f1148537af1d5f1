/*
 * Fills one row of the sell screen's dynamic list with equipment chip cells. The pool is sized to
 * the entry count, and each cell is bound to a PropItemVO and the shared click handler before the
 * grid is flagged to reposition. SetItemSelect then gives every cell one of three states from the
 * list of chips picked for sale. It also highlights separately the one chip currently focused.
 */
using System.Collections;
using System.Collections.Generic;

public class DynamicSaleGeneralEquipChipItem : UIDynamicScrollItem
{
    public UIPrefabPool generalEquipChipItemPool;

    public GeneralBaseTallCardItem.OnClickItemHandler onClickEquipItemHandler;

    public UIGridPlusComp grid;

    private List<SaleGeneralEquipChipItem> generalEquipChipItems = new List<SaleGeneralEquipChipItem>();

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        int length = itemArr.Count;

        this.generalEquipChipItemPool.SetSpawnCount<SaleGeneralEquipChipItem>(itemArr.Count, ref this.generalEquipChipItems);

        SaleGeneralEquipChipItem equipChipItem;
        for (int i = 0; i < length; ++i)
        {
            equipChipItem = this.generalEquipChipItems[i];
            equipChipItem.onClickItemHandler = this.onClickEquipItemHandler;

            equipChipItem.SetData(itemArr[i] as PropItemVO);
            this.grid.repositionNow = true;
        }
    }

    /// <summary>
    /// Each cell is first reset to normal, so a state from an earlier call never survives.
    /// </summary>
    public void SetItemSelect<T>(List<T> selectEquipList, PropItemVO selectVo) where T : PropItemVO
    {
        if (this.generalEquipChipItems == null)
            return;

        SaleGeneralEquipChipItem item;
        // The number of chips already picked; at 50 picks, every chip not in the list is disabled
        // so no more can be added.
        int maxCount = selectEquipList.Count;
        int length = this.generalEquipChipItems.Count;
        for (int i = 0; i < length; ++i)
        {
            item = this.generalEquipChipItems[i];
            item.state = UISelectItem.State.normal;
            if (selectEquipList.Find((T p) =>
            {
                // A picked chip matches only when both heap id and template id agree with the
                // cell's data.
                return p.mHeapId == item.propItemVO.mHeapId && p.mId == item.propItemVO.mId;
            }) != null)
            {
                item.state = UISelectItem.State.selected;
            }
            else if (maxCount == 50)
            {
                item.state = UISelectItem.State.disable;
            }

            // Focus highlight is separate from the sale state and uses reference equality with
            // selectVo; passing null clears it on every cell.
            item.SetBaseItemSelect(selectVo != null && selectVo == item.propItemVO);
        }
    }
}
