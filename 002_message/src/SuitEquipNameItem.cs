/*
 * Shows one suit piece with its name and head icon, and greys the entry when the piece is not
 * owned.
 */
using UnityEngine;

public class SuitEquipNameItem: MonoBehaviour
{
    public UILabel valueLabel;
    public GameObject equipHeadItem_Prefab;
    public GameObject prefabContainer;
    private EquipCardHeadItem mEquipCardHeadItem;
    public GameObject haveSprite;
    public UIPaintAllWidgets paint;

    public void SetData(EquipTemplate template, bool haveExit)
    {
        valueLabel.text = template.mName;

        // The head item is created on the first call only and reused after that.
        if (null == mEquipCardHeadItem)
        {
            GameObject go = NGUITools.AddChild(prefabContainer, equipHeadItem_Prefab);
            mEquipCardHeadItem = go.GetComponent<EquipCardHeadItem>();
        }
        mEquipCardHeadItem.SetData(template, false, false, false);
        NGUITools.SetActive(haveSprite, haveExit);

        if (!haveExit)
        {
            paint.GrayAllWidgets();
        } else
        {
            paint.ResetAllWidget();
        }
    }
}
