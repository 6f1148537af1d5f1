/*
 * OnOpenView reads mainTreasure and selectTreasures, so both must be set before the view opens. It
 * lists the treasures the treasure module accepts as feed for the main treasure and marks the
 * current picks. Each click adds or removes one pick, and the whole list is re-marked after every
 * change. Confirm hands the picks to TreasureOperateController and shows it again; closing shows
 * it again without handing anything over.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Picks the treasures to feed to the strengthened one: those it may eat (unworn, of its type,
/// not itself), six at most; confirming hands the picks back to the treasure operate screen.
/// </summary>
public class SelectTreaureExpController : GameUIController
{
    private const int MAX_EAT_NUM = 6;

    private Treasure mMainTreasure;
    private List<Treasure> mSelectTreasures = new List<Treasure>();

    public Treasure mainTreasure
    {
        set { mMainTreasure = value; }
    }

    /// <summary>
    /// The picks so far; the picker works on a copy, so closing without confirming keeps them.
    /// </summary>
    public List<Treasure> selectTreasures
    {
        set { mSelectTreasures = new List<Treasure>(value); }
    }

    protected override void OnOpenView()
    {
        CoverMask(true);
        ShowMenu(true, false, true, CloseThis, false, null);
        SelectTreaureExpWindow window = GameView<SelectTreaureExpWindow>();
        EventDelegate.Set(window.confirmBt.onClick, ConfirmSelectItem);
        window.container.onClickItemHandler = OnClickItemHandler;

        ITreasure treasureModule = GetGameModule<ITreasure>();
        ArrayList dataSource = new ArrayList();
        foreach (Treasure t in treasureModule.mTreasureList)
        {
            if (treasureModule.TreasureCanAddExpViceCard(mMainTreasure, t))
            {
                dataSource.Add(t);
            }
        }
        window.container.SetGameItemData(dataSource);
        // The selection is marked after the data is set so the current picks show on the freshly
        // filled list.
        window.container.SetItemSelect(null, mSelectTreasures);
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        SelectTreaureExpWindow window = GameView<SelectTreaureExpWindow>();
        // Unhooking both handlers keeps the closed picker from reacting to its view's buttons.
        EventDelegate.Remove(window.confirmBt.onClick, ConfirmSelectItem);
        window.container.onClickItemHandler = null;
    }

    private void OnClickItemHandler(Treasure card)
    {
        // Matches by mId rather than by reference, so a pick held as a different object still
        // toggles off.
        Treasure picked = mSelectTreasures.Find(t => t.mId == card.mId);
        if (picked != null)
        {
            mSelectTreasures.Remove(picked);
        }
        else if (mSelectTreasures.Count < MAX_EAT_NUM)
        {
            mSelectTreasures.Add(card);
        }
        else
        {
            // At six picks a new one is refused with a tip, and the return skips the redraw since
            // nothing changed.
            ShowMessageTip(LanguageMgr.languageData.treasure_haveAdd);
            return;
        }
        GameView<SelectTreaureExpWindow>().container.SetItemSelect(null, mSelectTreasures);
    }

    private void CloseThis()
    {
        GetController<TreasureOperateController>(GameViewTag.treasureOperate).SetViewActive(true);
        SetViewActive(false);
    }

    private void ConfirmSelectItem()
    {
        TreasureOperateController controller = GetController<TreasureOperateController>(GameViewTag.treasureOperate);
        // Passes this list itself, not a copy.
        controller.selectTreasures = mSelectTreasures;
        controller.SetViewActive(true);
        SetViewActive(false);
    }
}
