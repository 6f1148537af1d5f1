/*
 * Fills one row of a dynamic scroll list with equipment chip cells. It sizes the pooled cell list
 * to the entry count and binds each cell to a PropItemVO with the shared click handler. It asks
 * the grid to lay out again. Selection is then marked by matching heap ids.
 */
using System.Collections;
using System.Collections.Generic;

public class DynamicEquipChipBagItem : UIDynamicScrollItem
{
    public UIPrefabPool generalEquipChipItemPool;

    public GeneralBaseTallCardItem.OnClickItemHandler onClickBagItemHandler;

    public UIGridPlusComp grid;

    private List<GeneralEquipChipItem> equipChipBagItems = new List<GeneralEquipChipItem>();

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        int length = itemArr.Count;
        this.generalEquipChipItemPool.SetSpawnCount<GeneralEquipChipItem>(itemArr.Count, ref this.equipChipBagItems);

        GeneralEquipChipItem item;
        for (int i = 0; i < length; ++i)
        {
            item = this.equipChipBagItems[i];
            item.onClickItemHandler = this.onClickBagItemHandler;
            item.SetData(itemArr[i] as PropItemVO);
            // Flags the grid to reposition; being inside the loop, an empty row never sets it.
            this.grid.repositionNow = true;
        }
    }

    /// <summary>
    /// Compares heap ids rather than references, so vo must not be null. Every bound cell is
    /// expected to carry a propItemVO.
    /// </summary>
    public void SetItemSelect(PropItemVO vo)
    {
        int length = this.equipChipBagItems.Count;
        GeneralEquipChipItem item;
        for (int i = 0; i < length; ++i)
        {
            item = this.equipChipBagItems[i];
            item.SetSelect(vo.mHeapId == item.propItemVO.mHeapId);
        }
    }
}
