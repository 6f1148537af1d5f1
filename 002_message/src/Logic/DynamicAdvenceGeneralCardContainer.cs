/*
 * A dynamic scroll container for advance card items. Each time an item is given a page index, it
 * first receives the container's five callbacks, and only then does the base class assign the
 * index, so the handlers are in place when that call runs.
 */
using Logic;

namespace Logic
{
    public class DynamicAdvenceGeneralCardContainer :UIDynamicScorllComp
    {
        public AdvenceGeneralCardItem.OnSendAdvenceHandler onSendAdvenceHandler;
        public AdvenceGeneralCardItem.OnGetPreViewInfoHandler onGetPreViewInfoHandler;
        public AdvenceGeneralCardItem.OnGetMaxAavancedLevelHandler onGetMaxAavancedLevelHandler;
        public AdvenceGeneralCardItem.GetNoramlAssistGeneralSkillAddParam getNoramlAssistGeneralSkillAddParam;
        public ItemWithNumItem.OnClickItem onClickItem;

        public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
        {
            // Every item in this container must be an AdvenceGeneralCardItem; any other item would
            // be null after the cast, and the assignments below would throw.
            AdvenceGeneralCardItem cardItem = item as AdvenceGeneralCardItem;
            cardItem.onGetPreViewInfoHandler = onGetPreViewInfoHandler;
            cardItem.onSendAdvenceHandler = onSendAdvenceHandler;
            cardItem.onGetMaxAavancedLevelHandler = onGetMaxAavancedLevelHandler;
            cardItem.getNoramlAssistGeneralSkillAddParam = getNoramlAssistGeneralSkillAddParam;
            cardItem.onClickItem = onClickItem;
            base.SetDynamicScrollItemIndex(item, pageIndex, force);
        }
    }
}
