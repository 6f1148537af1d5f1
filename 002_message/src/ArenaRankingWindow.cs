/*
 * Shows the arena ranking pane with two panels: a paged ranking list and a lucky-rank list.
 * IsRanking switches between them and moves the tab selection to match. The ranking SetData splits
 * the list across two containers, wires the arrow buttons and swipes to the page control, and
 * sizes a strip to the page count. The lucky SetData fills the rule texts and the previous and
 * current lucky lists. Dispose hands the head-click callback back to both ranking containers.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArenaRankingWindow : UIBasePane
{
	public GameObject noBossRank;
	
	public ArenaRankingContainer rankingContainer1;
	
	public ArenaRankingContainer rankingContainer2;
	
	public UIScrollView scrollView;
	public UIPageControlComp pcc;
	public UISwipeComp swipeComp;
	

	public UILabel ownRankLabel;
	public UILabel moneyLabel;
	public UILabel honorLabel;
	
	#region controls for page change
	public UIGridPlusComp pageGrid;
	public UIWidget sumObj;
	public UIButton leftPageBt;
	public UIButton rightPageBt;
	#endregion
	
	public UISelectOneComp menuComp;


	private bool isRanking = true;
	/// <summary>
	/// Setting the property always calls SetState, even when the value has not changed.
	/// </summary>
	public bool IsRanking
	{
		set 
		{ 
			isRanking = value;
			SetState();
		}
		get{return isRanking;}
	}
	
	public GameObject rankingPanel;
	
	public GameObject luckyPanel;
	public UIButton closeBtn;
	
	public UIRichText ruleTips;
	public UIRichText timeKnowLabel;
	
	public ArenaLuckyContainer luckyContainer1;
	public ArenaLuckyContainer luckyContainer2;
	
	public void SetData(List<ArenaRankPreShowInfo> infos,ArenaRankReward ownRankReward,long curUserId,
		ArenaRankingItem.OnClickItemHeadHandler onClickItemHeadHandler)
	{
		// The empty hint shows only when there are no entries; in that case neither container is
		// given data.
		NGUITools.SetActive(noBossRank, infos.Count == 0);
		ownRankLabel.text = UIUtil.GetBitmapNumberWithPrefix(ownRankReward.mLevel,"a");
		
		moneyLabel.text = ownRankReward.mSilver.ToString();
		
		honorLabel.text = ownRankReward.mHonor.ToString();
		
		int startPageIndex=0;
		
		pcc.pageData = new System.Collections.ArrayList(infos);

		if(infos.Count>0)
		{
			// The first six entries go to the first container and the rest to the second. For
			// example, 14 entries give ranges 0–5 and 6–13, while 4 entries fill only the first
			// container.
			rankingContainer1.SetData(infos.GetRange(0,System.Math.Min(infos.Count,6)),curUserId,onClickItemHeadHandler,swipeComp.DragChangePage);
		}
		
		if(infos.Count>6)
		{
			rankingContainer2.SetData(infos.GetRange(6,infos.Count-6),curUserId,onClickItemHeadHandler,swipeComp.DragChangePage);
		}
		
		SetCurrentSectionData(startPageIndex);
		
		// After each page change, which arrow buttons are enabled is worked out again.
		swipeComp.pcc.pageChangeHandler=(int curPageIndex,UIPageControlComp.PageChangeTo state)=>
		{
			SetCurrentSectionData(curPageIndex);
		};
		
		EventDelegate.Set(leftPageBt.onClick, ()=>
		{
			swipeComp.PageUp();
		});
		
		EventDelegate.Set(rightPageBt.onClick, ()=>
			{
			swipeComp.PageDown();
			});
		
		sumObj.pivot = UIWidget.Pivot.Left;
		// The width grows with the number of pages; for example, a cell width of 100 with 3 pages
		// gives 300 - 88 = 212.
		sumObj.width = (int)pageGrid.cellWidth * pcc.pageCount-88;
		scrollView.ResetPosition();
		swipeComp.Init(true,startPageIndex);

	}
	
	public void SetData(List<ArenaLuckyUserInfo> pre,List<ArenaLuckyUserInfo> cur,long curUserId)
	{
		ruleTips.text = string.Format(LanguageMgr.languageData.arw_RuleTips,"<font name='Arial' size='20' color='#48ff00'><effect style='shadow' color='#000000bf' x='1' y='1'><gradient topColor='#ffffff' bottomColor='#ffffff'>22:00</gradient></effect></font>"," <img name='cash' basewidth = '0'></img> ");
		timeKnowLabel.text=string.Format(LanguageMgr.languageData.arw_2200makeKnow,"<font name='Arial' size='20'>22:00</font>");
		
		luckyContainer1.SetData(pre,ArenaLuckyItem.WhichTurn.LastTurn,curUserId);
		luckyContainer2.SetData(cur,ArenaLuckyItem.WhichTurn.ThisTurn,-1);
	}
	
	#region private function

	/// <summary>
	/// The page index is not used; both button states come from the page control.
	/// </summary>
	private void SetCurrentSectionData(int curPageIndex)
	{
		rightPageBt.isEnabled = swipeComp.pcc.pageDownEnable;
		leftPageBt.isEnabled = swipeComp.pcc.pageUpEnable;
	}

	private void SetState()
	{
		NGUITools.SetActive(rankingPanel.gameObject, isRanking);
		NGUITools.SetActive(luckyPanel.gameObject, !isRanking);
		// Keeps the tab selection in step with the visible panel: 0 for ranking, 1 for lucky.
		menuComp.selectIndex=isRanking?0:1;
	}
	#endregion
	
	public void Dispose(ArenaRankingItem.OnClickItemHeadHandler onClickItemHeadHandler)
	{
		rankingContainer1.Dispose(onClickItemHeadHandler);
		rankingContainer2.Dispose(onClickItemHeadHandler);
	}
}
