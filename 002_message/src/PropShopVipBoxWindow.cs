/*
 * Holds the VIP box view's widget references. The controller toggles its three red dots, passes
 * the box list, cash and click handler into the scroll component, and on close takes the handler
 * back off the component and its items.
 */
using System.Collections;
using UnityEngine;

public class PropShopVipBoxWindow : UIBasePane
{
    public UIButton rechargeBtn;
    public UISelectOneComp tabMenu;
    public VipBoxDynamicScorllComp scrollComp;
    public GameObject redPointRefresh;
    public GameObject redPointShop;
    public GameObject redPointVipBox;
    public void ShowRedPoint(bool refreshRedPoint, bool shopRedPoint=false, bool vipBoxRedPoint = false)
    {
        NGUITools.SetActive(redPointRefresh, refreshRedPoint);
        NGUITools.SetActive(redPointShop, shopRedPoint);
        NGUITools.SetActive(redPointVipBox, vipBoxRedPoint);
    }
    public void SetData(ArrayList dataSource, int curCrash, VipBoxItem.OnClickItemHandler onClickItemHandler)
    {
        // Handler and cash are stored first, so items bound afterwards through
        // SetDynamicScrollItemIndex receive them.
        scrollComp.onClickItemHandler = onClickItemHandler;
        scrollComp.Cash = curCrash;
        scrollComp.SetGameItemData(dataSource);
    }

    public void Dispose(VipBoxItem.OnClickItemHandler onClickItemHandler)
    {
        scrollComp.onClickItemHandler -= onClickItemHandler;
        scrollComp.Dispose(onClickItemHandler);
    }
}
