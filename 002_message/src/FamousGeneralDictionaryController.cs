/*
 * Runs the general dictionary window, which shows the generals of one race per tab. Opening wires
 * the tab menu and close button and reloads the last chosen tab. Choosing a tab filters the
 * module's general list by race, sorts it, updates the tabs' new-marker dots, fills the window,
 * and then clears the new flag on the shown generals. Clicking a card opens the operation window
 * for that general and hides this one. Closing unhooks the handlers and clears the new flag on
 * every general.
 */
using System.Collections;

/// <summary>
/// 名将图鉴窗口的逻辑体
/// </summary>
public class FamousGeneralDictionaryController : GameUIController
{
    /// <summary>
    /// 关闭窗口时，会执行此回调
    /// </summary>
    public ControllerVoidDelegate onCloseHandler;

    /// <summary>
    /// Kept between openings, so the window reopens on the last selected tab.
    /// </summary>
    private int mSelectIndex = 0;

    protected override void OnOpenView()
    {
        CoverMask(true);
        
        FamousGeneralDictionaryWindow win = GameView<FamousGeneralDictionaryWindow>();
        // Assignment replaces any earlier tab handler, and OnCloseView removes it again.
        win.selectBtMenus.onSeletItemTriggerHandler = SelectItemHandler;
        EventDelegate.Set(win.closeBtn.onClick, CloseThis);

        SelectItemHandler(mSelectIndex);
        base.OnOpenView();
    }

    protected override void OnCloseView()
    {
        CoverMask(false);

        FamousGeneralDictionaryWindow win = GameView<FamousGeneralDictionaryWindow>();
        win.selectBtMenus.onSeletItemTriggerHandler -= SelectItemHandler;

        // Takes OnClickHeadItem back off the container's click handler.
        win.Dispose(OnClickHeadItem);
        EventDelegate.Remove(win.closeBtn.onClick, CloseThis);

        base.OnCloseView();

        // After closing, every general is marked not new, not only those on tabs that were
        // visited.
        IFamousGeneral iGame = GetGameModule<IFamousGeneral>();
        ArrayList _dataList = new ArrayList(iGame.mFamousGeneralList);
        CardUtil.ChangeAllFamousGeneralNotNew(_dataList);
    }

    private void CloseThis()
    {
        SetViewActive(false);
        if (onCloseHandler != null)
        {
            onCloseHandler();
            onCloseHandler = null;
        }
    }

    private void SelectItemHandler(int curItemIndex)
    {
        mSelectIndex = curItemIndex;
        FamousGeneralDictionaryWindow win = GameView<FamousGeneralDictionaryWindow>();
        // Keeps the menu highlight in step when the index comes from code, as in OnOpenView,
        // rather than from a click.
        win.selectBtMenus.selectIndex = mSelectIndex;

        ChangeItemCategory(curItemIndex);
    }

    private void ChangeItemCategory(int index)
    {
        // All three lists are built on each switch, because the dots need the new flag of every
        // race.
        ArrayList god = FileterData(GeneralsRace.GR_God);
        ArrayList people = FileterData(GeneralsRace.GR_Buddha);
        ArrayList monster = FileterData(GeneralsRace.GR_Monster);
        FamousGeneralDictionaryWindow win = GameView<FamousGeneralDictionaryWindow>();
        win.FreshNewCardDotState(CardUtil.GetHasNewFamousGeneral(god), CardUtil.GetHasNewFamousGeneral(people), CardUtil.GetHasNewFamousGeneral(monster), index);

        ArrayList dataList;
        // Index 0 shows GR_God, 1 shows GR_Buddha, and any other value shows GR_Monster.
        if (index == 0)
        {
            dataList = god;
        }
        else if (index == 1)
        {
            dataList = people;
        }
        else
        {
            dataList = monster;
        }

        win.SetData(dataList, GetTotalLevelCount(), OnClickHeadItem);
        // The flags are read for the dots and passed to the window before they are cleared here.
        CardUtil.ChangeAllFamousGeneralNotNew(dataList);
    }

    private ArrayList FileterData(GeneralsRace race)
    {
        IFamousGeneral iGame = GetGameModule<IFamousGeneral>();
        System.Collections.Generic.List<FamousGeneral> list = iGame.mFamousGeneralList;
        System.Collections.Generic.List<FamousGeneral> fList = new System.Collections.Generic.List<FamousGeneral>();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].mTemplate.mRace == race)
            {
                fList.Add(list[i]);
            }
        }

        ArrayList dataList = new ArrayList(fList);
        // Sorts by quality with the highest first, then by ascending template id within one
        // quality.
        dataList.Sort(new FamousGeneralComparer());
        return dataList;
    }

    private ArrayList FileterData2(GeneralsRace race)
    {
        int pageCount = 12;
        IFamousGeneral iGame = GetGameModule<IFamousGeneral>();
        System.Collections.Generic.List<FamousGeneral> list = iGame.mFamousGeneralList;
        System.Collections.Generic.List<FamousGeneral> fList = new System.Collections.Generic.List<FamousGeneral>();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].mTemplate.mRace == race)
            {
                fList.Add(list[i]);
            }
        }
        
        System.Collections.Generic.List<System.Collections.Generic.List<FamousGeneral>> group = new System.Collections.Generic.List<System.Collections.Generic.List<FamousGeneral>>();
        // Makes Count / 12 + 1 pages; 5 generals give one page and 24 give three, the last one
        // empty. Each general goes to page i / 12.
        for (int i = 0; i < fList.Count / pageCount + 1; i++)
        {
            System.Collections.Generic.List<FamousGeneral> lFamous = new System.Collections.Generic.List<FamousGeneral>();
            group.Add(lFamous);
        }

        for (int i = 0; i < fList.Count; i++)
        {
            int sIndex = i / pageCount;
            group[sIndex].Add(fList[i]);
        }

        ArrayList dataList = new ArrayList(group);
        return dataList;
    }

    private int GetTotalLevelCount()
    {
        IFamousGeneral iGame = GetGameModule<IFamousGeneral>();
        return iGame.GetFamousGeneralTotalLevel();
    }

    public void OnClickHeadItem(FamousGeneral general)
    {
        FamousGeneralOperateController win = GetController<FamousGeneralOperateController>(GameViewTag.famousGeneralOperate);
        IFamousGeneral iGame = GetGameModule<IFamousGeneral>();

        win.SetFamousData(general, iGame.mFamousGeneralList);
        // The operation window gets its data first, is then made active, and is then refreshed.
        win.SetViewActive(true);

        win.UpdataWindowData();
        // Hidden with SetViewActive rather than CloseThis, so onCloseHandler does not run when
        // moving to the operation window.
        SetViewActive(false);
    }

    public override void IndirectCloseView()
    {
        CloseThis();
    }
}

class FamousGeneralComparer : IComparer
{
    #region IComparer 成员

    ///<summary>
    /// 根据优先返回的结果影响排序
    ///<param name="x">比较者</param>
    ///<param name="y">被比较者</param>
    ///</summary>
    public int Compare(object x, object y)
    {
        // A null argument on either side returns 1.
        if (x == null || y == null)
        {
            //一定不相等直接返回
            return 1;
        }
        else
        {
            // Qualities 4 and 2 put the quality-4 general first; with equal qualities, template id
            // 101 comes before 205.
            if ((x as FamousGeneral).mTemplate.mQua == (y as FamousGeneral).mTemplate.mQua)
            {
                int i = (x as FamousGeneral).mTemplate.mTemplateId.CompareTo((y as FamousGeneral).mTemplate.mTemplateId);
                return i;
            }
            else
            {
                int i = (y as FamousGeneral).mTemplate.mQua.CompareTo((x as FamousGeneral).mTemplate.mQua);
                return i;
            }
        }
    }

    #endregion
}
