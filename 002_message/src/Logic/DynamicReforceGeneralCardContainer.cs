/*
 * A dynamic scroll container for reforce card items. It copies its callbacks, menu index and
 * realResValue into each item when the item gets a page index. It keeps the items' menu selection
 * in step and fans refresh calls out to every item.
 */
using Logic;

namespace Logic
{
    public class DynamicReforceGeneralCardContainer : UIDynamicScorllComp
    {
        /// <summary>
        /// Starts at 1 and can only be set from outside. It is copied into each item when that item
        /// is assigned a page.
        /// </summary>
        int mMenuSelectIndex = 1;
        public int menuSelectIndex
        {
            set { mMenuSelectIndex = value; }
        }

        public SelectGeneralHoleItem.OnSelectGeneralCardHandler onSelectGeneralCardHandler;
        public SelectGeneralHoleItem.OnRemoveGeneralCardHandler onRemoveGeneralCardHandler;
        public ReforceGeneralCardItem.OnGetCardPreViewInfoHandler onGetCardPreViewInfoHandler;
        public ReforceGeneralCardItem.OnGetSoulPreViewInfoHandler onGetSoulPreViewInfoHandler;
        public ReforceGeneralCardItem.OnSendReforceHandler onSendReforceHandler;
        public ReforceGeneralCardItem.OnAddGeneralSelfHandler onAddGeneralSelfHandler;
        public ReforceGeneralCardItem.OnGetSelectGeneralCardsHandler onGetSelectGeneralCardsHandler;
        public ReforceGeneralCardItem.OnSelectMenuHandler onChangeMenuSelectHandler;
        public int realResValue;

        public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
        {
            ReforceGeneralCardItem cardItem = item as ReforceGeneralCardItem;
            cardItem.menuSelectIndex = mMenuSelectIndex;
            cardItem.onGetCardPreViewInfoHandler = onGetCardPreViewInfoHandler;
            cardItem.onGetSoulPreViewInfoHandler = onGetSoulPreViewInfoHandler;
            cardItem.onSelectGeneralCardHandler = onSelectGeneralCardHandler;
            cardItem.onRemoveGeneralCardHandler = onRemoveGeneralCardHandler;
            cardItem.onSendReforceHandler = onSendReforceHandler;
            cardItem.onAddGeneralSelfHandler = onAddGeneralSelfHandler;
            cardItem.onGetSelectGeneralCardsHandler = onGetSelectGeneralCardsHandler;
            // Items report menu changes to the container's own handler instead of the outside one,
            // so the container can sync all items before passing the change on.
            cardItem.onSelectMenuHandler = onSelectMenuHandle;
            cardItem.realResValue = realResValue;

            base.SetDynamicScrollItemIndex(item, pageIndex, force);
        }

        /// <summary>
        /// Stores the new index and refreshes the first two dynamic items with it, so dynamicItems
        /// must hold at least two entries. After that, the outside menu handler is told.
        /// </summary>
        void onSelectMenuHandle(int index)
        {
            mMenuSelectIndex = index;
            for (int i = 0; i < 2; i++)
            {
                ReforceGeneralCardItem cardItem = dynamicItems[i] as ReforceGeneralCardItem;
                cardItem.menuSelectIndex = index;
                cardItem.FreshSelectItems();
            }
            if (onChangeMenuSelectHandler != null)
            {
                onChangeMenuSelectHandler(index);
            }
        }

        /// <summary>
        /// 更新显示被选中的碎片
        /// </summary>
        public void FreshSelectItems()
        {
            ReforceGeneralCardItem cardItem;
            foreach (UIDynamicScrollItem item in dynamicItems)
            {
                cardItem = (ReforceGeneralCardItem)item;
                cardItem.FreshSelectItems();
            }
        }

        /// <summary>
        /// Passes the coin amount to each dynamic item through FreshItemCoin.
        /// </summary>
        public void FreshSelectItems(int coin)
        {
            ReforceGeneralCardItem cardItem;
            foreach (UIDynamicScrollItem item in dynamicItems)
            {
                cardItem = (ReforceGeneralCardItem)item;
                cardItem.FreshItemCoin(coin);
            }
        }
    }
}
