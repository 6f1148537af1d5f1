/*
 * Scroll picker of floor numbers: rows run from the highest floor down to the lowest, the first
 * row is centered after layout, and whichever row is centered when scrolling stops becomes the
 * value GetSelectFloorNum returns.
 */
using UnityEngine;
using System.Collections.Generic;

public class SweepFloorWindow : UIBasePane
{
    public UIButton btnCancel;
    public UIButton btnConfirm;
    public UIPrefabPool floorItemPool;
    public UIGridPlusComp grid;
    public UIScrollViewPick scrollViewPick;
    public UIScrollView scrollView;

    int initTargetIndex;

    List<SweepFloorItem> shItems = new List<SweepFloorItem>();

    int curSelectValue;

    public void SetData(int historyMaxFloor, int minFloorValue)
    {
        initTargetIndex = 0;

        // The range is inclusive; for example, max 12 and min 10 gives 3 rows showing 12, 11 and
        // 10.
        int dataCount = historyMaxFloor - minFloorValue + 1;

        floorItemPool.SetSpawnCount(dataCount, ref shItems);

        {
            SweepFloorItem shItem;
            for (int i = 0; i < dataCount; ++i)
            {
                shItem = shItems[i];
                shItem.SetData(historyMaxFloor - i);
            }
        }

        grid.repositionNow = true;
        // StartCenterOnItem runs after the next layout and then unsubscribes itself, so later
        // repositions do not jump back to the first row.
        grid.onReposition = new UIGridPlusComp.OnReposition(this.StartCenterOnItem);

        // Until the player scrolls, the selection is the top row, which holds the highest floor.
        curSelectValue = shItems[initTargetIndex].mFloorNum;

        scrollView.panel.onClipMove = (panel) =>
        {
            if (null == scrollViewPick.centeredObject) 
            { return; }

            // While the panel moves, the grid is laid out again once the centered item drifts past
            // the picker's threshold.
            bool outThreshold = scrollViewPick.IsOutThresholdOffCenter();

            if (outThreshold)
            { grid.Reposition(); }
        };

        scrollViewPick.onFinished = OnScrollPickFinish;
    }

    void StartCenterOnItem()
    {
        grid.onReposition -= new UIGridPlusComp.OnReposition(this.StartCenterOnItem);
        scrollViewPick.CenterItemPick(shItems[initTargetIndex].transform, false);
    }

    void OnScrollPickFinish()
    {
        SweepFloorItem shItem = scrollViewPick.centeredObject.GetComponent<SweepFloorItem>();
        curSelectValue = shItem.mFloorNum;

        grid.Reposition();
    }

    public int GetSelectFloorNum() 
    {
        return curSelectValue;
    }

    /// <summary>
    /// Only clears the clip-move handler that SetData installed.
    /// </summary>
    public void Destroy() 
    {
        scrollView.panel.onClipMove = null;
    }
}
