/// <summary>
/// For each StationGroupItem given a page, sets its positions from posVeclist at that page index
/// and its direction and close handlers before the base class runs. posVeclist needs one entry per
/// page.
/// </summary>
public class StationDynamicContainer : UIDynamicScorllComp
{
    public UIGestureDirection.ShowDirection onShowDirectionHandler;

    public StationGroupItem.OnCloseHandler onCloseHander;

    public Vec3List[] posVeclist;

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        StationGroupItem stationGroupItem = item as StationGroupItem;
        stationGroupItem.posVec = this.posVeclist[pageIndex].data;
        stationGroupItem.onShowDirectionHandler = this.onShowDirectionHandler;
        stationGroupItem.onCloseHandler = this.onCloseHander;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }
}
