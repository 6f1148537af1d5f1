using UnityEngine;
using System.Collections;

/// <summary>
/// Hero list window with an empty-state tip.
/// </summary>
public class SelectGeneralWindow : UIBasePane
{
    /// <summary>
    /// 菜单
    /// </summary>
    public UISelectOneComp menuComp;

    /// <summary>
    /// 武将列表容器
    /// </summary>
    public GeneralBagContainer heroBagContainer;

    /// <summary>
    /// 默认点击的位置
    /// </summary>
    public int defaultCheckIndex;

    public GameObject emptyTipGo;

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="unInBattleData"></param>
    /// <param name="onClickItemHandler"></param>
    public void SetData(ArrayList unInBattleData, GeneralBaseTallCardItem.OnClickItemHandler onClickItemHandler)
    {
        // The empty tip is shown only when the filtered tab has no cards.
        NGUITools.SetActive(emptyTipGo.gameObject, unInBattleData.Count == 0);
        heroBagContainer.onClickBagItemHandler = onClickItemHandler;
        heroBagContainer.SetGameItemData(unInBattleData);
    }

    /// <summary>
    /// 释放
    /// </summary>
    /// <param name="onClickItemHandler"></param>
    public void Dispose(GeneralBaseTallCardItem.OnClickItemHandler onClickItemHandler)
    {
        heroBagContainer.onClickBagItemHandler -= onClickItemHandler;
    }
}
