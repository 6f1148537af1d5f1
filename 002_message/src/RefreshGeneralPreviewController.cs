/*
 * Shows the pool of generals for one of three draw types, chosen by tabs. On open the controller
 * masks the screen, hooks the tab and close handlers, and reapplies the last selected tab. Each
 * selection copies that type's show list, sorts it, and passes it to the window with the type
 * name. Clicking a head opens the general info view, and OnCloseView unhooks the handlers.
 */
using System;
using System.Collections;

public class RefreshGeneralPreviewController : GameUIController
{
    /// <summary>
    /// Kept across openings, so the preview reopens on the last tab; it starts at 0.
    /// </summary>
    private int mSelectIndex;

    protected override void OnOpenView()
    {
        CoverMask(true);
        var window = GameView<RefreshGeneralPreviewWindow>();
        window.selectBtMenus.onSeletItemTriggerHandler = SelectItemHandler;
        EventDelegate.Set(window.closeBtn.onClick, CloseThis);

        SelectItemHandler(mSelectIndex);
        base.OnOpenView();
    }


    protected override void OnCloseView()
    {
        CoverMask(false);
        var window = GameView<RefreshGeneralPreviewWindow>();
        window.selectBtMenus.onSeletItemTriggerHandler -= SelectItemHandler;
        window.Dispose(OnClickHeadItem);
        EventDelegate.Remove(window.closeBtn.onClick, CloseThis);
        base.OnCloseView();
    }


    void CloseThis()
    {
        SetViewActive(false);
    }

    private void SelectItemHandler(int curItemIndex)
    {
        mSelectIndex = curItemIndex;
        RefreshGeneralPreviewWindow previewWindow = GameView<RefreshGeneralPreviewWindow>();
        previewWindow.selectBtMenus.selectIndex = mSelectIndex;
        ChangeItemCategory(curItemIndex);
    }

    private void ChangeItemCategory(int index)
    {
        var refreshGeneralModule = GetGameModule<IRefreshGeneral>();
        // All three lists are copied on every call, so mRefreshGeneralList needs at least three
        // entries. Copying keeps Sort from reordering the module's own lists.
        ArrayList arr0 = new ArrayList(refreshGeneralModule.mRefreshGeneralList[0].mShowGenerals);
        string name0 = refreshGeneralModule.mRefreshGeneralList[0].mName;
        ArrayList arr1 = new ArrayList(refreshGeneralModule.mRefreshGeneralList[1].mShowGenerals);
        string name1 = refreshGeneralModule.mRefreshGeneralList[1].mName;
        ArrayList arr2 = new ArrayList(refreshGeneralModule.mRefreshGeneralList[2].mShowGenerals);
        string name2 = refreshGeneralModule.mRefreshGeneralList[2].mName;

        var window = GameView<RefreshGeneralPreviewWindow>();
        ArrayList arr;
        string name;
        // Any index other than 0 or 1 falls back to the third type.
        if (index == 0)
        {
            arr = arr0;
            name = name0;
        }
        else if (index == 1)
        {
            arr = arr1;
            name = name1;
        }
        else
        {
            arr = arr2;
            name = name2;
        }
        arr.Sort(new RefreshGeneralComparer());
        window.SetData(arr, OnClickHeadItem, name);
    }

    public void OnClickHeadItem(GeneralsTemplate general)
    {
        var controller = GetController<GeneralNormalInfoController>(GameViewTag.generalNormalInfo);
        controller.SetShowList(general, GeneralNormalInfoState.unHaveGeneral);
        controller.SetViewActive(true);
    }
}

/// <summary>
/// Puts higher quality first, then lower template id within the same quality. For example, quality
/// 5 id 20 comes before quality 4 id 3, and quality 4 id 3 comes before quality 4 id 9.
/// </summary>
class RefreshGeneralComparer : IComparer
{
    public int Compare(object x, object y)
    {
        //同品质  按照武将模板ID排序
        if ((x as GeneralsTemplate).mQua == (y as GeneralsTemplate).mQua)
        {
            return (x as GeneralsTemplate).mTemplateId.CompareTo((y as GeneralsTemplate).mTemplateId);
        }
        return (y as GeneralsTemplate).mQua.CompareTo((x as GeneralsTemplate).mQua);
    }
}
