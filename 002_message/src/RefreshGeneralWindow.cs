/*
 * Main draw pane. ShowRedPoint toggles three notice sprites, and SetData spawns one pooled item
 * per draw entry. Each item gets the window's click and consume-info delegates before its data, so
 * those delegates must be set on the window first. The grid is then flagged to reposition.
 */
using System.Collections.Generic;

public class RefreshGeneralWindow : UIBasePane
{
    public UIPrefabPool itemPool;
    public UIGridPlusComp container;
    public UISelectOneComp tabMenus;
    public UIButton ruleButton;
    public UIButton previewButton;
    public UISprite redPointRefresh;
    public UISprite redPointShop;
    public UISprite redPointVipbox;
    public RefreshGeneralItem.OnClickRefreshItem onClickRefreshItem;
    public RefreshGeneralItem.GetConsumeItemInfo getConsumeItemInfo;
    private List<RefreshGeneralItem> refreshItems = new List<RefreshGeneralItem>();

    public void ShowRedPoint(bool refreshRedPoint, bool shopRedPoint = false, bool vipBoxRedPoint = false)
    {
        NGUITools.SetActive(this.redPointRefresh.gameObject, refreshRedPoint);
        NGUITools.SetActive(this.redPointShop.gameObject, shopRedPoint);
        NGUITools.SetActive(this.redPointVipbox.gameObject, vipBoxRedPoint);
    }

    public void SetData(List<RefreshGeneral> refreshList, int coinNum)
    {
        // The loop indexes refreshItems up to refreshList.Count, so the pool must fill the list
        // with at least that many items.
        this.itemPool.SetSpawnCount(refreshList.Count, ref this.refreshItems);
        for (int i = 0; i < refreshList.Count; i++)
        {
            this.refreshItems[i].onClickRefreshItem = this.onClickRefreshItem;
            this.refreshItems[i].getConsumeItemInfo = this.getConsumeItemInfo;
            this.refreshItems[i].SetData(refreshList[i], coinNum);
        }
        this.container.repositionNow = true;
    }

    public void UpdateCountItem()
    {
    }
}
