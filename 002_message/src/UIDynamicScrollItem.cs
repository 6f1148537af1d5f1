/*
 * Shows one page of data in a recycled scroll item, using the child objects as slots and hiding
 * the slots that have no data.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 动态ScrollView滑动组件子控件
/// </summary>
public class UIDynamicScrollItem : MonoBehaviour {

    /// <summary>
    /// 对应数据index
    /// </summary>
    private int mPageIndex = -1;

    /// <summary>
    /// 子控件数据设置（类型，id，数量，index等众多数据）
    /// </summary>
    /// <param name="itemArr"></param>
    public virtual void SetGameItemData(ArrayList itemArr)
    {
        int itemCountLenth = itemArr.Count;
        int maxIndex = transform.childCount;
        for (int index = 0; index < maxIndex; index++)
        {
            // The first n children are shown for n items. With 6 children and 4 items, children 0
            // to 3 are active and 4 and 5 are hidden. Items beyond the child count are ignored.
            NGUITools.SetActive(transform.GetChild(index).gameObject, index < itemCountLenth);
        }
    }

    /// <summary>
    /// Starts at -1, meaning no page yet, so the first assignment to page 0 is never skipped as a
    /// repeat.
    /// </summary>
    public int pageIndex
    {
        get { return mPageIndex; }
        set { mPageIndex = value; }
    }
}
