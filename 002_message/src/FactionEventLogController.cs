/*
 * Shows the faction event log. On open it covers the screen with a mask, binds the close button,
 * sorts the faction module's dynamic entries and passes them to the window with a lookup from
 * building level to reward value; closing removes the mask and the button binding.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class FactionEventLogController : GameUIController
{
    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false);
        FactionEventLogWindow win = GameView<FactionEventLogWindow>();
        EventDelegate.Remove(win.closeBtn.onClick, CloseThisView);
    }

    protected override void OnOpenView()
    {
        base.OnOpenView();
        CoverMask(true);
        FactionEventLogWindow win = GameView<FactionEventLogWindow>();
        EventDelegate.Set(win.closeBtn.onClick, CloseThisView);

        var module = GetGameModule<IFaction>();
        List<FactionDynamicInfo> temp = module.mFactionInfo.mDynamic;
        // Sorts the module's own list in place, so the new order stays after this view closes.
        temp.Sort(new FactionDynamicInfoComparer());

        win.SetData(temp, GetFactionBuildValue);
    }

    /// <summary>
    /// Scans the hall's building entries for the first one with a matching mBuildLevel.
    /// </summary>
    int GetFactionBuildValue(int level)
    {
        List<FactionBuildTemplate> cfgs = GetGameModule<IFaction>().mFactionInfo.mHall.mBuildings;

        for (int i = 0; i < cfgs.Count; i++)
        {
            if (cfgs[i].mBuildLevel == level)
            {
                return cfgs[i].mRewardBuild;
            }
        }
        // Returns 0 when no entry has the given level.
        return 0;

    }
    private void CloseThisView()
    {
        SetViewActive(false);
    }
}

class FactionDynamicInfoComparer : IComparer<FactionDynamicInfo>
{
    #region IComparer<FactionDynamicInfo> Members

    public int Compare(FactionDynamicInfo x, FactionDynamicInfo y)
    {
        // Negating the comparison gives descending order, so the entry with the larger
        // mOperateTime sorts first.
        return -x.mOperateTime.CompareTo(y.mOperateTime);
    }

    #endregion
}
