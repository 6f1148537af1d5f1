/*
 * Lays out talent or awake-talent rows from a pooled prefab and sizes the background to fit the
 * table. Each overload resizes the pool to the list length, then sets every row's width and data.
 * It subscribes the resize handler once and requests a table reposition, after which the handler
 * sets the background height from the table's bounds.
 */
using System.Collections.Generic;
using UnityEngine;

public class GeneralTalentContainer : MonoBehaviour
{
    public UISprite bgSprite;

    public UITable table;

    public UIPrefabPool talentPrefabPool;

    /// <summary>
    /// Width copied into each row's desWidth before its SetData call.
    /// </summary>
    public int desWidth = 371;

    private List<GeneralOpenSkillItem> talentItems = new List<GeneralOpenSkillItem>();

    private bool init;

    public void SetData(List<GeneralsTalent> talentList)
    {
        int talentCount = talentList.Count;
        // talentItems is passed by ref so the pool can update the list that the loop then indexes
        // by position.
        talentPrefabPool.SetSpawnCount(talentCount, ref talentItems);
        for (int i = 0; i < talentCount; i++)
        {
            GeneralsTalent talent = talentList[i];
            talentItems[i].desWidth = this.desWidth;
            talentItems[i].SetData(talent);
        }
        if (!init)
        {
            table.onReposition += OnTableHasReposition;           
            init = true;
        }
        table.repositionNow = true;
    }

    public void SetData(List<GeneralAwakeTalent> awakeTalentList)
    {
        int talentCount = awakeTalentList.Count;
        talentPrefabPool.SetSpawnCount(talentCount, ref talentItems);
        for (int i = 0; i < talentCount; i++)
        {
            GeneralAwakeTalent talent = awakeTalentList[i];
            talentItems[i].desWidth = this.desWidth;
            talentItems[i].SetData(talent);
        }
        if (!init)
        {
            table.onReposition += OnTableHasReposition;     
            init = true;
        }
        table.repositionNow = true;
    }

    private void OnTableHasReposition()
    {
    	// The background is the table's measured height plus 40, truncated to int. Example: bounds
    	// 300.6 high give 340.
    	bgSprite.height = (int)NGUIMath.CalculateRelativeWidgetBounds(table.transform).size.y + 40;
    }
}
