/*
 * Fills one row of a dynamic scroll list with equipment cells. The row asks its prefab pool for
 * exactly as many cells as the row has entries. Each cell takes the shared click handler and the
 * grid's preset position. Depending on the battle flag and whether the equipment has an owner, the
 * cell may be raised by a fixed offset. Plain equipment and magic weapon templates are then bound
 * through different SetData calls. Both selection methods walk the cells bound by the last
 * SetGameItemData call, so they must run after it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DynamicEquipBagItem : UIDynamicScrollItem
{
    public UIPrefabPool generalEquipItemPool;

    public GeneralBaseTallCardItem.OnClickItemHandler onClickEquipItemHandler;

    public UIGridPlusComp grid;

    private List<GeneralEquipItem> generalBagItems = new List<GeneralEquipItem>();
    public BaseEquipType mEquipType;

    /// <summary>
    /// The vertical shift added to raised cells; it is write-only from outside and read only during
    /// SetGameItemData.
    /// </summary>
    private int mItemOffSetY;
    /// <summary>
    /// Chooses which cells are raised: owned equipment when true, unowned equipment when false.
    /// </summary>
    private bool mTopShowInBattle;

    public int itemOffSetY
    {
        set
        {
            this.mItemOffSetY = value;
        }
    }

    public bool topShowInBattle
    {
        set
        {
            this.mTopShowInBattle = value;
        }
    }

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        int length = itemArr.Count;

        // The loop below indexes generalBagItems up to length, so it relies on this call leaving
        // at least that many pooled cells in the list.
        this.generalEquipItemPool.SetSpawnCount<GeneralEquipItem>(itemArr.Count, ref this.generalBagItems);

        GeneralEquipItem equipItem;
        BaseEquip baseEquip;
        MagicWeaponTemplate magicEquip;
        for (int i = 0; i < length; ++i)
        {
            baseEquip = itemArr[i] as BaseEquip;
            equipItem = this.generalBagItems[i];
            equipItem.onClickBagItemHeadHandler = this.onClickEquipItemHandler;

            // Position is reset from the grid each time, so a reused cell never keeps an offset
            // from an earlier binding. For example, a preset y of -100 with an offset of 20 ends
            // at -80.
            equipItem.transform.localPosition = this.grid.GetPreSetPosition(i);
            if (mTopShowInBattle)
            {
                // A null baseEquip, such as a magic weapon entry, is never raised in either mode.
                if (baseEquip != null && baseEquip.mOwner != null)
                {
                    equipItem.transform.localPosition = new Vector3(equipItem.transform.localPosition.x,
                        equipItem.transform.localPosition.y + mItemOffSetY);
                }
            }
            else
            {
                if (baseEquip != null && baseEquip.mOwner == null)
                {
                    equipItem.transform.localPosition = new Vector3(equipItem.transform.localPosition.x,
                        equipItem.transform.localPosition.y + mItemOffSetY);
                }
            }

            // Any entry that is not a MagicWeaponTemplate takes the BaseEquip path, even when the
            // cast above gave null.
            magicEquip = itemArr[i] as MagicWeaponTemplate;
            if (magicEquip == null)
            {
                equipItem.SetData(baseEquip);
            }
            else if (magicEquip != null)
            {
                equipItem.SetData(magicEquip, magicEquip.mName, magicEquip.mStar, magicEquip.mQua, magicEquip.mHead, "UI/MagicWeaponIcon/", false, 1, false, true, CardType.CT_MagicWeapon);
            }
        }
    }

    /// <summary>
    /// Matches by reference against each cell's card, so exactly the cell holding this instance is
    /// marked and all others are cleared.
    /// </summary>
    public void SetItemSelect(BaseEquip selectBaseEquip)
    {
        if (selectBaseEquip == null)
            return;

        int length = this.generalBagItems.Count;
        GeneralEquipItem item;
        for (int i = 0; i < length; ++i)
        {
            item = this.generalBagItems[i];
            item.SetSelect(selectBaseEquip == item.card);
        }
    }

    /// <summary>
    /// Used for magic weapon templates: matches with Equals against each cell's MagTmp. A BaseEquip
    /// argument binds to the overload above instead.
    /// </summary>
    public void SetItemSelect(object selectBaseEquip)
    {
        if (selectBaseEquip == null)
            return;

        int length = this.generalBagItems.Count;
        GeneralEquipItem item;
        for (int i = 0; i < length; ++i)
        {
            item = this.generalBagItems[i];
            item.SetSelect(selectBaseEquip.Equals(item.MagTmp));
        }
    }
}
