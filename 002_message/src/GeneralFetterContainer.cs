/*
 * Lays out a general's fetter list in a table and resizes the background to fit it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GeneralFetterContainer : MonoBehaviour
{
    public UISprite bgSprite;
    public UITable table;
    public UIPrefabPool fetterPrefabPool;
    public UIRichText fetterTips;
    List<GeneralOpenSkillItem> fetterItems = new List<GeneralOpenSkillItem>();
    bool init = false;
    public int desWidth = 371;

    public void SetData(List<GeneralsFetter> fetterList, bool isMainCard)
    {
        if (fetterTips != null)
        {
            NGUITools.SetActive(fetterTips.gameObject, isMainCard);
        }

        int count = fetterList.Count;
        // Resizes the pooled items to exactly count entries; each item gets its width before its
        // data.
        fetterPrefabPool.SetSpawnCount<GeneralOpenSkillItem>(count, ref fetterItems);
        for (int i = 0; i < count; i++)
        {
            GeneralsFetter fetter = fetterList[i];
            fetterItems[i].desWidth = desWidth;
            fetterItems[i].SetData(fetter);
        }

        // Subscribes only once, so repeated SetData calls do not add the reposition handler again.
        if (!init)
        {
            table.onReposition += OnTableHasReposition;
            init = true;
        }
        table.repositionNow = true;
    }

    void OnTableHasReposition()
    {
        // Runs after the table lays out, setting the background height to the table's height plus
        // 40. A table 300 tall gives a background of 340.
        bgSprite.height = (int)NGUIMath.CalculateRelativeWidgetBounds(table.transform).size.y + 40;
    }
}
