/*
 * One row of the general bag's dynamic scroll list. It fills pooled GeneralBagItem slots from the
 * row's data array and gives each slot the click handler. Later it can highlight the slot whose
 * card matches a selected card.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Logic;

namespace Logic
{
    public class DynamicGeneralBagItem : UIDynamicScrollItem
    {
        public UIPrefabPool generalBagItemPool;
        public GeneralBaseTallCardItem.OnClickItemHandler onClickBagItemHandler;
        public UIGridPlusComp grid;

        private ArrayList mDataArr;

        List<GeneralBagItem> generalBagItems = new List<GeneralBagItem>();

        public override void SetGameItemData(ArrayList itemArr)
        {
            base.SetGameItemData(itemArr);
            this.mDataArr = itemArr;
            
            int len = itemArr.Count;
            // The pool is asked for one slot per data entry, and the loop indexes that many slots.
            generalBagItemPool.SetSpawnCount(itemArr.Count, ref generalBagItems);
            for (int i = 0; i < len; i++)
            {
                GeneralBagItem generalBagItem = generalBagItems[i];
                // An entry that is not a GeneralsCard is passed to SetData as null.
                GeneralsCard generalCard = itemArr[i] as GeneralsCard;
                generalBagItem.onClickItemHandler = onClickBagItemHandler;
                generalBagItem.SetData(generalCard);
            }
            // The grid is repositioned only after every slot has its data.
            grid.repositionNow = true;
        }

        public void SetItemSelect(GeneralsCard selectCard)
        {
            int count = generalBagItems.Count;
            for (int i = 0; i < count; i++)
            {
                GeneralBagItem item = generalBagItems[i];
                // Compares by reference, so a card that is not in this row clears every slot's
                // highlight.
                item.SetSelect(selectCard == item.card);
            }
        }
    }
}
