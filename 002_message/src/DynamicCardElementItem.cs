/*
 * One scrolling row of card cells: it fills pooled CardMapElementItems from the data list, puts
 * each at its grid slot and moves it vertically by the star-tier gap that the window supplies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DynamicCardElementItem : UIDynamicScrollItem
{
    public UIPrefabPool elementPool;
    
    private ArrayList mDataArr;

    private List<CardMapElementItem> cardElements = new List<CardMapElementItem>();
    public UIGridPlusComp grid;
    public GeneralBaseTallCardItem.OnClickItemHandler onClickItemHandler;

    public OnGetStarGapHandler onGetStarGapHandler;

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        mDataArr = itemArr;
        int arrCount = itemArr.Count;
        // The pool is resized to the item count, so surplus cells from a longer earlier list are
        // dropped.
        elementPool.SetSpawnCount(itemArr.Count, ref cardElements);

        CardMapElementItem cardEle;
        CardMapVO cardVo;
        for (int i = 0; i < arrCount; i++)
        {
            cardEle = cardElements[i];
            cardEle.onClickItemHandler = onClickItemHandler;
            cardVo = itemArr[i] as CardMapVO;
            cardEle.SetData(cardVo);
            // The grid slot is set first, then the star offset is added to its y value; null
            // entries keep the plain slot.
            cardEle.transform.localPosition = grid.GetPreSetPosition(i);
            if (cardVo != null)
                cardEle.transform.localPosition = new Vector3(cardEle.transform.localPosition.x,
                    cardEle.transform.localPosition.y + onGetStarGapHandler(cardVo.star));
        }
    }


    /// <summary>
    /// Gets the vertical offset for a star tier so cards sit under their header.
    /// </summary>
    public delegate int OnGetStarGapHandler(int star);
}
