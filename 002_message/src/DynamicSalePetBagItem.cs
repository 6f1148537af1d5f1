/*
 * Shows one scroll page of pets for a selection mode. Items are spawned from a pool and bound in
 * the same way as the plain pet bag. SetItemSelect gives each item one of three states: selected
 * when its pet is in the chosen list, disabled when the others should be greyed out, and normal
 * otherwise. It also sets a separate highlight for the single focused pet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DynamicSalePetBagItem : UIDynamicScrollItem
{
    public UIPrefabPool petBagItemPool;

    public GeneralBaseTallCardItem.OnClickItemHandler onClickBagItemHandler;

    public UIGridPlusComp grid;

    public bool isExpModel;

    private List<SalePetBagItem> salePetBagItems = new List<SalePetBagItem>();

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        // After the pool resizes salePetBagItems to itemArr.Count, indices 0 to count - 1 are
        // valid for the loop.
        this.petBagItemPool.SetSpawnCount<SalePetBagItem>(itemArr.Count, ref this.salePetBagItems);
        int count = itemArr.Count;
        for (int i = 0; i < count; i++)
        {
            SalePetBagItem salePetBagItem = this.salePetBagItems[i];
            salePetBagItem.onClickItemHandler = this.onClickBagItemHandler;
            salePetBagItem.SetData(itemArr[i] as Pet, false);
            this.grid.repositionNow = true;
        }
    }

    /// <summary>
    /// Example: the list holds A, and the page shows A and B. With isGrayOther true, A is selected
    /// and B is disabled. With isGrayOther false, B stays normal.
    /// </summary>
    public void SetItemSelect(List<Pet> saleSelectGeneralList, bool isGrayOther, Pet selectCard)
    {
        bool flag = this.salePetBagItems == null;
        if (!flag)
        {
            int count = this.salePetBagItems.Count;
            for (int i = 0; i < count; i++)
            {
                SalePetBagItem salePetBagItem = this.salePetBagItems[i];
                // The state is reset to normal first, so a selected or disabled state from an
                // earlier call does not remain on a pet that no longer qualifies.
                salePetBagItem.state = UISelectItem.State.normal;
                // Find compares by reference and returns null when nothing matches, so the item
                // counts as selected only if its exact Pet object is in the list.
                bool flag2 = saleSelectGeneralList.Find((Pet p) => p == salePetBagItem.CurPet) != null;
                if (flag2)
                {
                    salePetBagItem.state = UISelectItem.State.selected;
                }
                else
                {
                    bool flag3 = isGrayOther;
                    if (flag3)
                    {
                        salePetBagItem.state = UISelectItem.State.disable;
                    }
                }
                // The highlight does not depend on state, so an item can be selected, disabled or
                // normal and still be highlighted.
                salePetBagItem.SetSelect(selectCard == salePetBagItem.CurPet);
            }
        }
    }
}
