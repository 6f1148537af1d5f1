/*
 * Shows one page of magic-weapon dungeon entries in a dynamic scroll list. Each time data arrives,
 * it spawns one pooled WeaponCarbonItem per entry. It then passes on the click and
 * countdown-finished handlers and the double-time flag, feeds each item its data, and asks the
 * grid to lay the items out again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DynamicWeaponCarbonItem : UIDynamicScrollItem
{
    public UIPrefabPool generalBagItemPool;
    public UIGridPlusComp grid;

    public WeaponCarbonItem.OnClickItemHandler onClickItemHandler;
    public WeaponCarbonItem.OnFinishCountTimeHandler onFinishCountTimeHandler;

    public bool isDoubleTime = false;

    private List<WeaponCarbonItem> generalBagItems = new List<WeaponCarbonItem>();
    public RenderTexture[] avatarRT = new RenderTexture[3];

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        if (itemArr.Count == 0)
        {
            return;
        }

        // The pool brings the item list to exactly itemArr.Count entries, so the loop below can
        // index it directly.
        generalBagItemPool.SetSpawnCount<WeaponCarbonItem>(itemArr.Count, ref generalBagItems);

        WeaponCarbonItem bagItem;

        for (var i = 0; i < itemArr.Count; i++)
        {
            bagItem = generalBagItems[i];

            bagItem.onClickItemHandler = onClickItemHandler;
            bagItem.onFinishCountTimeHandler = onFinishCountTimeHandler;
            // The global index is 3 * pageIndex + i, so page 2, entry 1 gives 7; avatarRT has
            // three slots, so a page may hold at most three entries.
            bagItem.SetData(itemArr[i] as MagicWeaponDuplicate, 3 * pageIndex + i, avatarRT[i], true, isDoubleTime);

            grid.repositionNow = true;
        }
    }
}
