/*
 * Runs a dialog that picks star levels for a bulk sell or consume action. The caller sets the item
 * category and the operation through write-only properties, which choose the two labels passed to
 * the window on open. Star toggles and select-all in the window edit selectStarList. Confirm hands
 * the list to onSelectCardByStarCallHander and then clears it and hides the view, while close only
 * clears and hides. OnCloseView removes the window bindings and disposes the window.
 */
using System.Collections.Generic;

public class SelectCardByStarController : GameUIController
{
    private SelectTypeState mSelectTypeState;
    private OperationTypeState mOperationTypeState;
    /// <summary>
    /// Select-all appends only those of stars 1 to 4 not already present, so each star is held once.
    /// </summary>
    private List<int> selectStarList = new List<int>();

    public enum SelectTypeState
    {
        general,
        equip,
        treasure,
        equipChips,
        fightSpirit,
        prop
    }

    public enum OperationTypeState
    {
        sell,
        eat
    }

    public delegate void OnSelectCardByStarCallHandler(List<int> selectStarList);

    /// <summary>
    /// If this is null, confirm still clears the selection and closes the view.
    /// </summary>
    public OnSelectCardByStarCallHandler onSelectCardByStarCallHander { get; set; }

    /// <summary>
    /// Set this before the view opens, because GetDesTypeStr reads the value only in OnOpenView.
    /// </summary>
    public SelectTypeState selectTypeState
    {
        set
        {
            this.mSelectTypeState = value;
        }
    }

    public OperationTypeState operationTypeState
    {
        set
        {
            this.mOperationTypeState = value;
        }
    }

    protected override void OnOpenView()
    {
        this.CoverMask(true, null);
        SelectCardByStarWindow window = this.GameView<SelectCardByStarWindow>();
        window.onSelectStarHandler = OnSelectStarHandler;
        window.onSelectOrCancleAllHanlder = OnSelectOrCancleAllHandler;
        EventDelegate.Set(window.confirmBt.onClick, new EventDelegate.Callback(OnConfirmSelectHandler));
        EventDelegate.Set(window.closeBt.onClick, new EventDelegate.Callback(OnCloseHandler));
        window.SetData(this.GetDesTypeStr(), this.GetOperTypeStr());
    }

    /// <summary>
    /// Every enum member has a case, so the default string appears only for values outside the
    /// enum, such as a cast integer.
    /// </summary>
    private string GetDesTypeStr()
    {
        switch (this.mSelectTypeState)
        {
            case SelectTypeState.equip:
                return LanguageMgr.languageData.equip_equipStr;
            case SelectTypeState.treasure:
                return LanguageMgr.languageData.treasure_treasureStr;
            case SelectTypeState.equipChips:
                return LanguageMgr.languageData.equip_equipChipStr;
            case SelectTypeState.fightSpirit:
                return LanguageMgr.languageData.geneInfo_soulTitle;
            case SelectTypeState.general:
                return LanguageMgr.languageData.refreshGen_hero;
            case SelectTypeState.prop:
                return LanguageMgr.languageData.selectByStar_prop;
            default:
                return LanguageMgr.languageData.selectByStar_item;
        }
    }

    private string GetOperTypeStr()
    {
        switch (this.mOperationTypeState)
        {
            case OperationTypeState.sell:
                return LanguageMgr.languageData.com_sale;
            case OperationTypeState.eat:
                return LanguageMgr.languageData.selectByStar_eat;
            // Both members are covered, so this default, which equals the sell label, applies only
            // to values outside the enum.
            default:
                return LanguageMgr.languageData.com_sale;
        }
    }

    private void OnCloseHandler()
    {
        this.selectStarList.Clear();
        this.SetViewActive(false);
    }

    private void OnSelectStarHandler(int star, bool select)
    {
        if (select)
        {
            // Add does not check for duplicates. Selecting a star that select-all already added
            // stores it twice, and Remove then deletes only one copy.
            this.selectStarList.Add(star);
        }
        else
        {
            this.selectStarList.Remove(star);
        }
    }

    private void OnSelectOrCancleAllHandler(bool select)
    {
        if (select)
        {
            // Adds each of stars 1 to 4 (i + 1 for i from 0 to 3) that is not already present.
            // Starting from {2}, the list becomes {2, 1, 3, 4}.
            for (int i = 0; i < 4; i++)
            {
                if (!this.selectStarList.Contains(i + 1))
                {
                    this.selectStarList.Add(i + 1);
                }
            }
        }
        else
        {
            this.selectStarList.Clear();
        }
    }

    private void OnConfirmSelectHandler()
    {
        if (this.onSelectCardByStarCallHander != null)
        {
            // The list itself is passed, not a copy, and it is cleared right after the call, so a
            // receiver that keeps the reference will find it empty.
            this.onSelectCardByStarCallHander(this.selectStarList);
        }
        this.selectStarList.Clear();
        this.SetViewActive(false);
    }

    protected override void OnCloseView()
    {
        this.CoverMask(false, null);
        SelectCardByStarWindow window = this.GameView<SelectCardByStarWindow>();
        window.onSelectStarHandler -= OnSelectStarHandler;
        EventDelegate.Remove(window.confirmBt.onClick, new EventDelegate.Callback(this.OnConfirmSelectHandler));
        EventDelegate.Remove(window.closeBt.onClick, new EventDelegate.Callback(this.OnCloseHandler));
        window.Dispose();
    }
}
