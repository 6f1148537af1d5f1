/*
 * Lists arena log rows from a prefab pool, one per entry, and gives each row the click handlers
 * before its data. It shows an empty hint when there are no logs. Dispose removes those handlers
 * from every row.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArenaReportWindow : UIBasePane
{
	public UIButton closeBtn;
	
	
	public UIPrefabPool itemPool;
	public UIGridPlusComp container;
	private List<ArenaReportItem> rankingItems = new List<ArenaReportItem>();

    public UILabel emptyTips;
	
	public void SetData(List<ArenaLogInfo> infos,ArenaReportItem.OnClickItemHandler onClickItemHandler,
		ArenaReportItem.OnClickItemHeadHandler onClickItemHeadHandler)
	{
        NGUITools.SetActive(emptyTips.gameObject, infos.Count == 0);
        emptyTips.text = LanguageMgr.languageData.arena_emptyReport;
		// Uses the pool to bring rankingItems to the number of entries.
		itemPool.SetSpawnCount(infos.Count,ref rankingItems);
		
		for(int i = 0; i < rankingItems.Count; i++)
		{
			// Filling stops at the first null entry, so any later rows keep their previous data.
			if(infos[i] != null)
			{

				// The handlers are set before SetData because the row wires its head click only
				// during its first SetData.
				rankingItems[i].onClickItemHandler = onClickItemHandler;
				rankingItems[i].onClickItemHeadHandler = onClickItemHeadHandler;
				rankingItems[i].SetData(infos[i]);
			}
			else
			{
				break; 
			}
		}
		
		// Asks the grid to lay the rows out again.
		container.repositionNow = true;
	}
	
	public void Dispose(ArenaReportItem.OnClickItemHandler onClickItemHandler,ArenaReportItem.OnClickItemHeadHandler onClickItemHeadHandler)
	{
		for(int i = 0 ; i < rankingItems.Count; i++)
		{
			rankingItems[i].onClickItemHandler -= onClickItemHandler;
			rankingItems[i].onClickItemHeadHandler -= onClickItemHeadHandler;
		}
	}
}
