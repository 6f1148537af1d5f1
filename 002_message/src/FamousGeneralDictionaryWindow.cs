/*
 * Holds the dictionary window's widgets: three tab dots, the card container, the tab menu, the
 * close button, the total-level label and an empty-list text. The controller calls
 * FreshNewCardDotState and SetData on each tab change, and Dispose when closing.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 名将图鉴窗口的基本操作
/// </summary>
public class FamousGeneralDictionaryWindow : UIBasePane
{
    public UnityEngine.GameObject type0NewSpr;
    public UnityEngine.GameObject type1NewSpr;
    public UnityEngine.GameObject type2NewSpr;

    public void FreshNewCardDotState(bool hasNewEquip, bool haveNewChip, bool haveNewTreasure, int selectIndex)
    {
        // The three flags map in order to tabs 0, 1 and 2.
        NGUITools.SetActive(type0NewSpr, hasNewEquip);
        NGUITools.SetActive(type1NewSpr, haveNewChip);
        NGUITools.SetActive(type2NewSpr, haveNewTreasure);

        //当前屏幕的原点去掉
        switch (selectIndex)
        {
            // A selectIndex outside 0 to 2 changes nothing here, leaving every dot as set above.
            case 0: NGUITools.SetActive(type0NewSpr, false); break;
            case 1: NGUITools.SetActive(type1NewSpr, false); break;
            case 2: NGUITools.SetActive(type2NewSpr, false); break;
            default: break;
        }
    }

    public DynamicDictionaryInfoItemContainer container;
    public UISelectOneComp selectBtMenus;
    public UIButton closeBtn;
    public UILabel countLabel;
    public UILabel descLabel;
    /// <summary>
    /// 设置窗口中所有的数据
    /// </summary>
    /// <param name="arr">名将的列表</param>
    /// <param name="totalCount">名将总等级</param>
    /// <param name="onClickItemHandler">点击头像时执行的回调</param>
    public void SetData(ArrayList arr, int totalCount, FamousGeneralCardItem.OnClickItemHandler onClickItemHandler)
    {
        // The handler goes onto the container before its data is set.
        container.onClickItemHandler = onClickItemHandler;
        container.SetGameItemData(arr);
        countLabel.text = totalCount.ToString();

        // The description text is shown only when the list is empty.
        NGUITools.SetActive(descLabel.gameObject, arr.Count == 0);
        descLabel.text = LanguageMgr.languageData.famoueGeneral_DicDesc;
    }

    /// <summary>
    /// 关闭窗口时处理的操作
    /// </summary>
    /// <param name="onClickItemHandler"></param>
    public void Dispose(FamousGeneralCardItem.OnClickItemHandler onClickItemHandler)
    {
        // Removes only the given delegate from the container's handler, leaving any others in
        // place.
        container.onClickItemHandler -= onClickItemHandler;
    }
}
