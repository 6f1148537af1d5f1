/*
 * One row of the sale list in the general bag. It fills pooled SaleGeneralBagItem slots with cards
 * and, on request, marks each slot as normal, selected for sale or disabled, and highlights the
 * current card.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Logic;

namespace Logic
{
    public class DynamicSaleGeneralBagItem : UIDynamicScrollItem
    {
        public UIPrefabPool generalBagItemPool;
        public GeneralBaseTallCardItem.OnClickItemHandler onClickBagItemHandler;
        public UIGridPlusComp grid;

        List<SaleGeneralBagItem> generalBagItems = new List<SaleGeneralBagItem>();
        public override void SetGameItemData(ArrayList itemArr)
        {
            base.SetGameItemData(itemArr);
            int len = itemArr.Count;
            generalBagItemPool.SetSpawnCount(itemArr.Count, ref generalBagItems);
            for (int i = 0; i < len; i++)
            {
                SaleGeneralBagItem generalBagItem = generalBagItems[i];
                generalBagItem.onClickItemHandler = onClickBagItemHandler;
                generalBagItem.SetData(itemArr[i] as GeneralsCard);
                grid.repositionNow = true;
            }
        }

        /// <summary>
        /// Each slot is selected if its card is in the sale list. Otherwise it is disabled once the
        /// list has reached maxCount, and normal below that. With maxCount 10 and 10 cards chosen,
        /// every unchosen slot is disabled.
        /// </summary>
        public void SetItemSelect(List<GeneralsCard> saleSelectGeneralList, GeneralsCard selectCard, int maxCount)
        {
            if (generalBagItems == null)
            {
                return;
            }
            int count = generalBagItems.Count;
            for (int i = 0; i < count; i++)
            {
                SaleGeneralBagItem item = generalBagItems[i];
                item.state = UISelectItem.State.normal;
                // Find matches by reference and returns null when the card is not in the sale
                // list.
                if (saleSelectGeneralList.Find((GeneralsCard p) =>
                {
                    return p == item.card;
                }) != null)
                {
                    item.state = UISelectItem.State.selected;
                }
                else if (saleSelectGeneralList.Count == maxCount)
                {
                    item.state = UISelectItem.State.disable;
                }
                // The highlight is set apart from the sale state, so a disabled slot can still be
                // highlighted.
                item.SetSelect(selectCard == item.card);
            }
        }
    }
}
