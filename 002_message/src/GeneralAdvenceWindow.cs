/*
 * Sets up the paged advancement view: it fills the scroll component with the card list, jumps to
 * the given card and keeps the page buttons enabled only when paging that way is possible. Button
 * handlers and the page-change handler are installed once, on the first SetData call. After that,
 * changing pages enables the buttons and reports the new page's card.
 */
using System.Collections;
using Logic;

public class GeneralAdvenceWindow : UIBasePane
{
    public delegate void OnChangePageDataHandler(GeneralsCard card);

    public DynamicAdvenceGeneralCardContainer dyscomp;
    public UISwipeComp swipComp;
    public UIButton leftPageBt;
    public UIButton rightPageBt;
    public UIButton roleBt;
    private bool init;

    public void SetData(ArrayList dataSource, AdvenceGeneralCardItem.OnSendAdvenceHandler onSendAdvenceHandler, AdvenceGeneralCardItem.OnGetPreViewInfoHandler onGetPreViewInfoHandler,
      OnChangePageDataHandler onChangePageDataHandler, GeneralsCard card, ItemWithNumItem.OnClickItem onClickItem, AdvenceGeneralCardItem.OnGetMaxAavancedLevelHandler onGetMaxAavancedLevelHandler, AdvenceGeneralCardItem.GetNoramlAssistGeneralSkillAddParam getNoramlAssistGeneralSkillAddParam)
    {
        // A card missing from the list is appended, which changes the caller's ArrayList, and
        // becomes the starting page.
        int index = dataSource.IndexOf((object)card);
        if (index == -1) {
            dataSource.Add((object)card);
            index = dataSource.Count - 1;
        }

        dyscomp.onSendAdvenceHandler = onSendAdvenceHandler;

        dyscomp.onGetPreViewInfoHandler = onGetPreViewInfoHandler;
        dyscomp.onGetMaxAavancedLevelHandler = onGetMaxAavancedLevelHandler;
        dyscomp.getNoramlAssistGeneralSkillAddParam = getNoramlAssistGeneralSkillAddParam;
        dyscomp.onClickItem = onClickItem;
        dyscomp.SetGameItemData(dataSource);

        // Scrolls to the card's index so it opens on the requested card.
        dyscomp.SetDragAmount(index, false);
        swipComp.Init(true, 0);
        rightPageBt.isEnabled = swipComp.pcc.pageDownEnable;
        leftPageBt.isEnabled = swipComp.pcc.pageUpEnable;

        // Handlers are installed only once; the page-change lambda keeps the
        // onChangePageDataHandler from the first call, and later arguments are not used for it.
        if (!init)
        {
            EventDelegate.Set(leftPageBt.onClick, () =>
            {
                swipComp.PageUp();
            });

            EventDelegate.Set(rightPageBt.onClick, () =>
            {
                swipComp.PageDown();
            });

            swipComp.pcc.pageChangeHandler = (curPageIndex, state) =>
            {
                rightPageBt.isEnabled = swipComp.pcc.pageDownEnable;
                leftPageBt.isEnabled = swipComp.pcc.pageUpEnable;
                if (onChangePageDataHandler != null)
                {
                    // Each page holds one card, taken as the first element of that page's data.
                    onChangePageDataHandler.Invoke(swipComp.pcc.GetPageData(curPageIndex)[0] as GeneralsCard);
                }
                FreshSelectItems();
            };
            init = true;
        }
    }

    private void FreshSelectItems()
    {
    }
}
