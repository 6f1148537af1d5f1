/*
 * Shows the damage statistics window over a cover mask, hooks its close button and fills it from
 * the current match's damage data; closing unhooks the button and lifts the mask.
 */
#region using
using System.Collections.Generic;

#endregion

public class BattleDamageStatsController : GameUIController
{
    #region Controller API

    protected override void OnOpenView()
    {
        CoverMask(true);
        var win = GameView<BattleDamageStatsWindow>();
        EventDelegate.Set(win._closeBtn.onClick, OnClickCloseBtn);

        IMatch battle = GetGameModule<IMatch>();
        // The window reads both sides' damage lists from this one value, so the whole table is
        // rebuilt on every open.
        win.SetData(battle.mDanageCount);
    }

    protected override void OnCloseView()
    {
        var win = GameView<BattleDamageStatsWindow>();
        EventDelegate.Remove(win._closeBtn.onClick, OnClickCloseBtn);
        CoverMask(false);
    }

    #endregion

    #region Inner Handling

    private void OnClickCloseBtn()
    {
        SetViewActive(false);
    }

    #endregion
}
