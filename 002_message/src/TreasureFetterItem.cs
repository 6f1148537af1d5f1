/*
 * Fills a scrolling grid with one FetterItem for each host general across all fetter entries that
 * onGetFetterInfoHandler returns.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasureFetterItem : MonoBehaviour
{
    public delegate List<FatterShowInfo> GetFetterInfoHandler();

    public UIGridPlusComp grid;
    public UIPrefabPool prefabPool;
    public UIScrollView scrollView;
    public GetFetterInfoHandler onGetFetterInfoHandler;

    public void SetData(int qua)
    {
        List<FatterShowInfo> fiList = onGetFetterInfoHandler();

        // Two entries with 2 and 3 host generals give 5 spawned items. The running index below
        // fills them in the same order.
        int fatlistCount = 0;

        foreach (FatterShowInfo shInfo in fiList)
        {
            fatlistCount += shInfo.mHostGenerals.Count;
        }

        int showCurCount = fatlistCount;

        List<FetterItem> volist = new List<FetterItem>();
        prefabPool.SetSpawnCount(showCurCount, ref volist);

        int curArrayIndex = 0;
        foreach (FatterShowInfo fatInfo in fiList)
        {
            foreach (GeneralsTemplate temp in fatInfo.mHostGenerals)
            {
                volist[curArrayIndex].SetData(fatInfo.mFatterInfo, qua, temp);
                curArrayIndex++;
            }
        }

        // The scroll position is reset and the grid is laid out again after the spawn count
        // changes.
        scrollView.ResetPosition();
        grid.repositionNow = true;
    }
}
