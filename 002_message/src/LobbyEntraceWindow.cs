/*
 * Fills a scrollable grid with one LobbyEntraceItem per entry, drawn from a prefab pool. Each item
 * gets the shared click handler and its own index. Dragging and the arrow buttons are active only
 * when there are more than three entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class LobbyEntraceWindow : UIBasePane
{

    /// <summary>
    /// 关闭
    /// </summary>
    public UIButton closeButton;


    public UIPrefabPool entraceItemPool;
    public UIGridPlusComp entracePlus;

    public UIScrollView scrollView;
    public UIButton leftScrollBt;
    public UIButton rightScrollBt;
    public LobbyEntraceItem.OnClickEntraceItemHandler onClickEntraceItemHandler;
    List<LobbyEntraceItem> entraceItemList = new List<LobbyEntraceItem>();
    public  void SetData(List<LobbyEntraceVO> vos, LobbyEntraceItem.WindowType windowType )
    {
        int count = vos.Count;

        // The pool resizes entraceItemList to the entry count; the loop below depends on the list
        // holding at least count items.
        entraceItemPool.SetSpawnCount(vos.Count, ref entraceItemList);
        entracePlus.repositionNow = true;
        
        for (int i = 0; i < count; i++)
        {
            entraceItemList[i].onClickEntraceItemHandler = onClickEntraceItemHandler;
            entraceItemList[i].SetData(vos[i] , windowType , i);
        }

       // Runs after the grid lays out, so the scroll view resets against the final positions; with
       // 4 entries scrolling is enabled, and with 3 it is disabled.
       entracePlus.onReposition = ()=>{
           scrollView.ResetPosition();
           scrollView.enabled = count > 3;
       };
        NGUITools.SetActive(leftScrollBt.gameObject , count > 3);
        NGUITools.SetActive(rightScrollBt.gameObject , count > 3);
    }
}
