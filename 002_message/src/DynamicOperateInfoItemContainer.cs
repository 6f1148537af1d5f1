/// <summary>
/// 名将操作动态容器使用到的组件
/// 添加在这个容器中的单条数据时，可以不添加这种类型的容器
/// </summary>
public class DynamicOperateInfoItemContainer : UIDynamicScorllComp
{
    /// <summary>
    /// Binds the item through the base behaviour and adds nothing of its own.
    /// </summary>
    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        DynamicOperateInfoItem dItem = item as DynamicOperateInfoItem;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }

    /// <summary>
    /// Refreshes the first two dynamic pages from their current generals, so dynamicItems must hold
    /// at least two DynamicOperateInfoItem entries.
    /// </summary>
    public void ChangeItemData()
    {
        for (int i = 0; i < 2; i++)
        {
            DynamicOperateInfoItem dItem = dynamicItems[i] as DynamicOperateInfoItem;
            dItem.UpdateData();
        }
    }
}
