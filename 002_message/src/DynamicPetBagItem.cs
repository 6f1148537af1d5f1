/*
 * Shows one scroll page of pets in a pooled grid. SetGameItemData resizes the pool to the number
 * of entries, binds each pet and the shared click handler to its item, and asks the grid to
 * reposition. SetItemSelect then highlights the item whose pet is the same object as the given
 * one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DynamicPetBagItem : UIDynamicScrollItem
{
    public UIPrefabPool generalBagItemPool;

    public GeneralBaseTallCardItem.OnClickItemHandler onClickBagItemHandler;

    public UIGridPlusComp grid;

    private List<PetBagItem> generalBagItems = new List<PetBagItem>();

    private ArrayList mDataArr;

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        this.mDataArr = itemArr;
        // The pool resizes generalBagItems to itemArr.Count items, so the loop below can index it
        // from 0 to count - 1.
        this.generalBagItemPool.SetSpawnCount<PetBagItem>(itemArr.Count, ref this.generalBagItems);
        int count = itemArr.Count;
        for (int i = 0; i < count; i++)
        {
            PetBagItem petBagItem = this.generalBagItems[i];
            // Entries that are not Pet become null here and are passed on to SetData as null.
            Pet pet = itemArr[i] as Pet;
            petBagItem.onClickItemHandler = this.onClickBagItemHandler;
            petBagItem.SetData(pet);
            this.grid.repositionNow = true;
        }
    }

    public void SetItemSelect(Pet selectCard)
    {
        int count = this.generalBagItems.Count;
        for (int i = 0; i < count; i++)
        {
            PetBagItem petBagItem = this.generalBagItems[i];
            // Matching is by reference. Passing null highlights any item whose CurPet is null and
            // clears the highlight on all others.
            petBagItem.SetSelect(selectCard == petBagItem.CurPet);
        }
    }

    public delegate void OnClickBagItemHandler(GeneralsCard card);
}
