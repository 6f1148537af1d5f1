/*
 * Passes the current general and both scroll views into each attribute row that the scroll list
 * hands out, then lets the base component bind that row to its page.
 */
using UnityEngine;

/// <summary>
/// 名将属性动态容器使用到的组件
/// 添加在这个容器中的属性项时，可以不添加这种类型的容器
/// </summary>
public class DynamicAttributeItemContainer : UIDynamicScorllComp
{
    public FamousGeneral curFamousGeneral;
    public UIScrollView bigScrollView;
    public UIScrollView smallScrollView;

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        // Every item in this container must be a DynamicAttributeItem, and its fields are filled
        // before the base call.
        DynamicAttributeItem attri = item as DynamicAttributeItem;
        attri.curFamousGeneral = curFamousGeneral;
        attri.smallScrollView = smallScrollView;
        attri.bigScrollView = bigScrollView;

        base.SetDynamicScrollItemIndex(attri, pageIndex, force);
    }
}
