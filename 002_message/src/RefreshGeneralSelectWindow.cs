/*
 * Fills the draw-choice pane with two pooled options, the first for a single draw and the second
 * for a multi draw, both bound to the same draw info, coin count and click handler. The first-draw
 * tip shows only while hasFirstTenRefresh is false.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefreshGeneralSelectWindow : UIBasePane
{
    public UIPrefabPool itemPool;
    public UIGridPlusComp container;
    public UIButton closedBtn;
    public UIRichText refreshTipsText;
    public UIRichText firstRefreshTipsText;
    public RefreshGeneralSelectItem.OnClickRefreshItem onClickRefreshItem;
    private List<RefreshGeneralSelectItem> refreshItems = new List<RefreshGeneralSelectItem>();

    public void SetData(RefreshGeneral refreshGeneral, int coinNum, bool hasFirstTenRefresh)
    {
        NGUITools.SetActive(this.firstRefreshTipsText.gameObject, !hasFirstTenRefresh);
        RefreshGeneralTipsUtil.RefreshPromptDesc(this.refreshTipsText, refreshGeneral.mNextHighGeneral);

        this.itemPool.SetSpawnCount(2, ref this.refreshItems);
        for (int i = 0; i < 2; i++)
        {
            this.refreshItems[i].SetData(refreshGeneral, i == 0 ? RefreshGeneralType.RGT_High_Level : RefreshGeneralType.RGT_High_Level_Multi, coinNum);
            // The handler is copied at this moment, so onClickRefreshItem must be assigned on the
            // window before SetData for the items to receive it.
            this.refreshItems[i].onClickRefreshItem = this.onClickRefreshItem;
        }
        this.container.repositionNow = true;
    }
}
