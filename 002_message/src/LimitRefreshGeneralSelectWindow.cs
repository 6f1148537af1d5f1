/*
 * Fills a two-entry refresh selection panel: the tip text is set from the next high-quality
 * general value, the pool is sized to exactly two items, and each item gets the shared click
 * callback. The first item is then set to the gold-and-score refresh type and the second to the
 * multi type, and the grid is re-laid out.
 */
using UnityEngine;
using System.Collections.Generic;

public class LimitRefreshGeneralSelectWindow : UIBasePane
{
    /// <summary>
    /// 主将选择界面
    /// </summary>
    public UIPrefabPool itemPool;
    public UIGridPlusComp container;
    public UIButton closedBtn;                      // 关闭按钮
    public UIRichText refreshTipsText;                         //  刷新 刷新提示文本
    private List<LimitRefreshGeneralSelectItem> refreshItems = new List<LimitRefreshGeneralSelectItem>();
    public LimitRefreshGeneralSelectItem.OnClickRefreshItem onClickRefreshItem;

    public void SetData(LimitRefreshGeneral refreshGeneral, int coinNum)
    {
        // 显示刷新界面提升高品质武将概率提示语
        RefreshGeneralTipsUtil.RefreshPromptDesc(refreshTipsText, refreshGeneral.mNextHighGeneral);

        itemPool.SetSpawnCount<LimitRefreshGeneralSelectItem>(2, ref refreshItems);

        for (int i = 0; i < 2; i++)
        {
            // The delegate is copied at call time, so onClickRefreshItem has to be assigned before
            // SetData runs.
            refreshItems[i].onClickRefreshItem = onClickRefreshItem;
        }

        // 物品刷新
        refreshItems[0].SetData(refreshGeneral, coinNum, LimitRefreshType.LRT_GoldAndScore);
        refreshItems[1].SetData(refreshGeneral, coinNum, LimitRefreshType.LRT_Multi);


        container.repositionNow = true;
    }
}
