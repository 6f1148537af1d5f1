/*
 * Fills the bag's grid with pooled GeneralBagItem views, places the inbattleObj block relative to
 * that grid, and returns a height for the caller to lay out around. SetData resizes the pooled
 * list to the card count, binds each item, then works out the row count from grid.maxPerLine to
 * position inbattleObj. SetItemsSelect stores the chosen card and marks as selected each item
 * whose card equals it, deselecting the rest. Dispose reloads the list from the pool and removes
 * the given click handler from each item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 底部的武将背包容器
/// </summary>
public class GeneralBagTopContainer : MonoBehaviour
{
	public UIPrefabPool bagItemPrefabPool;
	public GameObject inbattleObj;
	public UIGridPlusComp grid;
	private List<GeneralBagItem> generalBagItems = new List<GeneralBagItem>();
	private GeneralsCard mSelectCard;

	public int SetData(List<GeneralsCard> inBattleArr, int unInCount,
		GeneralBaseTallCardItem.OnClickItemHandler onClickBagHeroCard)
	{
		int itemCount = inBattleArr.Count;
		bagItemPrefabPool.SetSpawnCount(inBattleArr.Count, ref generalBagItems);

		for (int i = 0; i < itemCount; i++)
		{
			GeneralBagItem item = generalBagItems[i];
			item.onClickItemHandler = onClickBagHeroCard;
			item.SetData(inBattleArr[i]);
			grid.repositionNow = true;
		}

		// Rows are rounded up; for example, 7 cards with maxPerLine 4 gives ceil(1.75) = 2 rows.
		int line = Mathf.CeilToInt(inBattleArr.Count * 1f / grid.maxPerLine);
        
		// The block is visible only when unInCount is non-zero, but its height is still measured
		// below.
		NGUITools.SetActive(inbattleObj.gameObject, !(unInCount == 0));
        float heigth;

        Vector3 tempVec = NGUIMath.CalculateRelativeWidgetBounds(inbattleObj.transform).size;
        heigth = tempVec.y;
        
        if (line > 0)
		{
            Vector3 vec = new Vector3(0, grid.GetPreSetPosition(0).y - 
                ((grid.cellHeight / 2 + (line-1) * grid.cellHeight) + heigth/2 + 13));
           
            inbattleObj.transform.position = grid.transform.localToWorldMatrix.MultiplyPoint3x4(vec);
            inbattleObj.transform.localPosition = new Vector3(0, inbattleObj.transform.localPosition.y);
            // For example, cellHeight 100, 2 rows and a block height of 40 return 200 + 40 + 28 =
            // 268.
            return (int)(grid.cellHeight * line + heigth + 28);
        }

		// No cards and no out-of-battle count means nothing to show, so the reported height is 0.
		if (unInCount == 0)
        {
            return 0;
        }

        // With no rows, the block is placed relative to the first preset slot, and only its own
        // height plus 18 is reported.
        Vector3 vec2 = new Vector3(0, grid.GetPreSetPosition(0).y + grid.cellHeight / 2 + heigth / 2 - 32);
        
        inbattleObj.transform.position = grid.transform.localToWorldMatrix.MultiplyPoint3x4(vec2);
        inbattleObj.transform.localPosition = new Vector3(0, inbattleObj.transform.localPosition.y);

        return (int)heigth + 18;
	}

	public void SetItemsSelect(GeneralsCard selectCard)
	{
		mSelectCard = selectCard;
		FreshItemSelect();
	}

	private void FreshItemSelect()
	{
		int count = generalBagItems.Count;

		for (int i = 0; i < count; i++)
		{
			GeneralBagItem item = generalBagItems[i];
			item.SetSelect(mSelectCard == item.card);
		}
	}

    public void Dispose(GeneralBaseTallCardItem.OnClickItemHandler onClickBagHeroCard)
    {
        bagItemPrefabPool.GetAllSpawnList<GeneralBagItem>(ref generalBagItems);

        for (int i = 0; i < generalBagItems.Count; i++)
        {
            GeneralBagItem item = generalBagItems[i];
            item.onClickItemHandler -= onClickBagHeroCard;
        }
    }
}
