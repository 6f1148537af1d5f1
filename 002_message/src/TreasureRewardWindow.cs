/*
 * Reward list pane. SetData sets the title and text, resizes the pooled reward items to the entry
 * count and fills each one, then picks a cell width and scroll pivot from the count so that short
 * lists sit centered.
 */
using System.Collections.Generic;

public class TreasureRewardWindow : UIBasePane
{
    public UILabel titleLabel;
    public UIRichText contentLabel;
    public UIPrefabPool rewardPrefabPool;
    public UIGridPlusComp grid;
    public UIButton closeBt;
    public UIScrollView scrollView;

    public GameSmallHeadItem.OnGameSmallHeadItemClick onGameSmallHeadItemClickHandler;
    List<GameSmallHeadItem> reLists = new List<GameSmallHeadItem>();

    public void SetData(string title, string content, List<GameSmallHeadItemVO> voList)
    {
        titleLabel.text = title;

        contentLabel.text = content;
        int Num = voList.Count;
        rewardPrefabPool.SetSpawnCount(Num, ref reLists);
        for (int i = 0; i < Num; i++)
        {
            GameSmallHeadItem reItem = reLists[i];
            reItem.SetData(voList[i], onGameSmallHeadItemClickHandler, true);
            // Drag-to-scroll is added only once per pooled item; reused items already have the
            // component.
            if (null == reItem.GetComponent<UIDragScrollView>())
            {
                reItem.gameObject.AddComponent<UIDragScrollView>();
            }
        }
        // Fewer entries get wider cells: 2 entries give 200, 3 give 140, and any other count gives
        // 120.
        switch (Num)
        {
            case 2:
                grid.cellWidth = 200;
                break;
            case 3:
                grid.cellWidth = 140;
                break;
            default:
                grid.cellWidth = 120;
                break;
        }
        grid.Reposition();
        // Up to four entries are centered, and longer lists are pivoted top-left so they start at
        // the first entry.
        if (Num <= 4)
        {
            scrollView.contentPivot = UIWidget.Pivot.Center;
        }
        else
        {
            scrollView.contentPivot = UIWidget.Pivot.TopLeft;
        }
        // ResetPosition runs after the pivot change so the scroll view applies the new pivot.
        scrollView.ResetPosition();
    }
}
