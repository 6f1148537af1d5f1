/*
 * Fills the exploring screen in one call. The tab grid gets one item per area, the ongoing-cave
 * grid gets one item per owned cave, and the cave grid shows only the caves of the selected area.
 * A label reports the faction buff. Scrolling to the selected tab waits for the tab grid's
 * reposition callback.
 */
using System.Collections.Generic;
using UnityEngine;


public class ExploringWindow : UIBasePane
{
    public UIPrefabPool myDoingCavePool;
    public UIGridPlusComp myDoingGrid;
    public UIPrefabPool tabPool;
    public UIGridPlusComp tabGrid;
    public UIPrefabPool cavesPool;
    public UIGridPlusComp caveGrid;

    public UIButton exploringReportBt;
    public UIButton rulebt;
    public UIRichText factionBuffRichText;
    public UISelectOneComp tabSelectMenu;
    public UIScrollView scrollView;

    public ExploringCaveItem.OnClickExploringCaveHandler onClickExploringCaveHandler;
    public ExploringMyDoingItem.OnMyDoingExploringCaveHandler onClikcMyCaveHandler;
    public ExploringMyDoingItem.OnMyDoingExploringCaveHandler onMyCaveTimeFinishHandler;

    List<ExploringTabItem> tabItems = new List<ExploringTabItem>();
    List<ExploringMyDoingItem> selfCaveItems = new List<ExploringMyDoingItem>();
    List<ExploringCaveItem> caveItems = new List<ExploringCaveItem>();

    /// <summary>
    /// selectIndex must be a valid index into areas, because the caves of areas[selectIndex] are
    /// read directly.
    /// </summary>
    public void SetData(List<ExploringArea> areas,Dictionary<int,ExploringCave> selfCaves,bool haveFactionBuff,int factionBuffRate,long selfId,int selfSerId,int selectIndex,bool selectPos = false)
    {

        var tabAreaCount  = areas.Count;
        tabPool.SetSpawnCount(tabAreaCount, ref tabItems);
        for (int i = 0; i < tabAreaCount; i++) 
        {
            tabItems[i].SetData(areas[i]);
        }
        tabGrid.repositionNow = true;

        var selfDoingCount =  selfCaves.Count;
        myDoingCavePool.SetSpawnCount(selfDoingCount, ref selfCaveItems);
        for (int i = 0; i < selfDoingCount; i++)
        {
            ExploringCave cave;
            // Caves are looked up by keys 1 to count. With keys 1 and 2, items 0 and 1 get those
            // caves, and a missing key gives the item null.
            selfCaves.TryGetValue(i+1, out cave);
            selfCaveItems[i].onClickMyDoingExploringCaveHandler = onClikcMyCaveHandler;
            selfCaveItems[i].onTimeCountFinishHandler = onMyCaveTimeFinishHandler;
            selfCaveItems[i].SetData(cave);
        }
        myDoingGrid.repositionNow = true;

        var caveCount = areas[selectIndex].exploringCaveList.Count;
        cavesPool.SetSpawnCount(caveCount, ref caveItems);
        for (int i = 0; i < caveCount; i++)
        {
            caveItems[i].SetData(areas[selectIndex].exploringCaveList[i],selfId,selfSerId);
            caveItems[i].onClickExploringCaveHandler = onClickExploringCaveHandler;
        }
        caveGrid.repositionNow = true;

        if (haveFactionBuff)
        {
            factionBuffRichText.text = string.Format(LanguageMgr.languageData.exploring_factionBuffAdd, factionBuffRate);
        }
        else
        {
            factionBuffRichText.text = string.Format(LanguageMgr.languageData.exploring_factionHaveNo, factionBuffRate);
        }

        // This callback is assigned on every call and replaces the previous one. It captures this
        // call's selectPos, selectIndex and areas, and runs when the tab grid next repositions.
        tabGrid.onReposition = () => 
        {
            if (selectPos)
            {
                scrollView.ResetPosition();
                SetScrollViewPos(selectIndex, areas.Count);
            }
        };
    }

    public void SetScrollViewPos(int selectIndex, int totalAreaCount) 
    {
        // Tabs 0 to 4 keep the list at the top. A later tab, such as index 6, is scrolled to
        // through the CardUtil helper.
        if (selectIndex > 4) 
        {
            CardUtil.SetScrollDragAmount(scrollView, tabGrid, selectIndex, 2, totalAreaCount, false);
        }
        else {
            scrollView.SetDragAmount(0, 0, false);
        }
    }
}
