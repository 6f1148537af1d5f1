/*
 * Lays out one scroll row of awakening equipment. The pool is sized to the array. Each element
 * gets the shared click handler and its data, and is placed at the grid's preset position for its
 * index. Non-null entries are then moved vertically by the offset onGetStarGapHandler returns for
 * their star, while null entries keep the preset position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DynamicCardAwakeEquipItem : UIDynamicScrollItem
{
    public delegate int OnGetStarGapHandler(int star);

    public UIPrefabPool elementPool;
    private ArrayList mDataArr;

    public UIGridPlusComp grid;

    public CardAwakeEquipItem.OnClickItemHandler onClickItemHandler;
    public OnGetStarGapHandler onGetStarGapHandler;
    private List<CardAwakeEquipItem> cardElements = new List<CardAwakeEquipItem>();

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        mDataArr = itemArr;
        var count = itemArr.Count;
        elementPool.SetSpawnCount(itemArr.Count, ref cardElements);
        for (var i = 0; i < count; i++)
        {
            var element = cardElements[i];
            element.onClickItemHandler = onClickItemHandler;
            var awakeEquip = itemArr[i] as AwakeEquip;
            element.SetData(awakeEquip);
            element.transform.localPosition = grid.GetPreSetPosition(i);
            if (awakeEquip != null)
            {
                // Only y changes. For example, a preset y of -100 with a gap of 20 for the entry's
                // star gives -80. The handler must be set whenever the row holds a non-null entry.
                element.transform.localPosition = new Vector3(element.transform.localPosition.x,
                    element.transform.localPosition.y + onGetStarGapHandler(awakeEquip.mStar));
            }
        }
    }
}
