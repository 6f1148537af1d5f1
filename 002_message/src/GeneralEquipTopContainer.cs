/*
 * Fills a grid with one GeneralEquipItem per entry of the given equip list, then places a
 * separator sprite relative to the filled rows and returns the height in pixels that the block
 * occupies. Items come from a prefab pool and all share one click handler. The sprite is shown
 * only when unInCount is nonzero, and its position and the returned height both depend on the row
 * count.
 */
using System.Collections.Generic;
using UnityEngine;

public class GeneralEquipTopContainer : MonoBehaviour
{

    public UIPrefabPool bagItemPrefabPool;

    public UISprite inbattleSprite;
    public UIGridPlusComp grid;

    public GeneralBaseTallCardItem.OnClickItemHandler onClickBagHeroCard;

    private List<GeneralEquipItem> generalBagItems = new List<GeneralEquipItem>();

    /// <summary>
    /// Rows = ceil(count / maxPerLine). For example, 7 items with maxPerLine 4 give 2 rows; with
    /// cellHeight 100 and sprite height 30 the result is 100*2 + 30 + 26 = 256.
    /// </summary>
    public int SetData(List<BaseEquip> inBattleArr, int unInCount)
    {
        int inBattleCount = inBattleArr.Count;

        // The loop below indexes generalBagItems up to inBattleCount - 1, so the pool must leave
        // at least that many items in the list.
        bagItemPrefabPool.SetSpawnCount(inBattleArr.Count, ref generalBagItems);
        GeneralEquipItem bagItem;

        for (int i = 0; i < inBattleCount; i++)
        {
            bagItem = generalBagItems[i];
            bagItem.onClickBagItemHeadHandler = onClickBagHeroCard;
            bagItem.SetData(inBattleArr[i]);
            grid.repositionNow = true;
        }

        int InBattleLine = Mathf.CeilToInt(inBattleArr.Count * 1f / grid.maxPerLine);
        // Visibility depends only on unInCount, not on whether any rows were filled.
        NGUITools.SetActive(inbattleSprite.gameObject, unInCount != 0);
        if (InBattleLine > 0)
        {
            // Places the sprite below the last row, in grid-local space. From the first cell's
            // centre it steps down half a cell plus one cell per extra row, then half the sprite
            // height and 13 more. With cellHeight 100, 2 rows and sprite height 30 that is 178
            // below the first centre.
            Vector3 inBattleSpritePos = new Vector3(0, grid.GetPreSetPosition(0).y - (grid.cellHeight / 2f + (InBattleLine - 1) * grid.cellHeight) - inbattleSprite.height / 2 - 13);
            inbattleSprite.transform.position = grid.transform.localToWorldMatrix.MultiplyPoint3x4(inBattleSpritePos);
            // After the world-space move, local x is forced back to 0 so that only the computed
            // height is kept.
            inbattleSprite.transform.localPosition = new Vector3(0, inbattleSprite.transform.localPosition.y);
            return (int)(grid.cellHeight * InBattleLine + inbattleSprite.height + 26);
        }
        else
        {
            // With no equips and unInCount zero the sprite is hidden and left in place, and the
            // block takes no height.
            if (unInCount == 0)
            {
                return 0;
            }

            // With no rows the sprite sits above the first cell slot instead: half a cell plus
            // half the sprite, less 26.
            Vector3 inBattleSpritePos = new Vector3(0, grid.GetPreSetPosition(0).y + (grid.cellHeight / 2f) + inbattleSprite.height / 2 - 26);
            inbattleSprite.transform.position = grid.transform.localToWorldMatrix.MultiplyPoint3x4(inBattleSpritePos);
            inbattleSprite.transform.localPosition = new Vector3(0, inbattleSprite.transform.localPosition.y);

            return inbattleSprite.height + 13;
        }
    }

}
