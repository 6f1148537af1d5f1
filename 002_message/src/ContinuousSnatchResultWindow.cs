/*
 * Fills a two-panel result popup for a run of repeated snatch attempts. SetData writes a summary
 * label, one pooled row per entry in info, and a pooled grid of reward head items from voList,
 * then hooks the result button. Clicking that button runs OpenResourceReward, which swaps the
 * result panel for the reward panel. Dispose unhooks the button, disposes the spawned head items
 * and shows the result panel again, so each SetData should be paired with a later Dispose.
 */
using ArtSharedDll;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ContinuousSnatchResultWindow : UIBasePane
{
	public UIRichText snatchResultLabel;

	public UIScrollView resultScrollView;

	public UIPrefabPool resultItemPool;

	public UIGridPlusComp resultGrid;

	public UIButton resultBtn;

	public GameObject snatchResult;

	public GameObject snatchReward;

	public UIScrollView rewardScrollView;

	public UIPrefabPool rewardItemPool;

	public UIGridPlusComp rewardGrid;

	public UIButton knowBtn;

	/// <summary>
	/// Head items spawned from rewardItemPool; SetData resizes this list and Dispose refills it
	/// with every spawned item before disposing them.
	/// </summary>
	private List<GameSmallHeadItem> headItems = new List<GameSmallHeadItem>();

	public void SetData(List<MatchOnceAddInfo> info, List<GameSmallHeadItemVO> voList, int qua, TreasureItem getChip, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
	{
		List<ContinuousSnatchItem> outList = new List<ContinuousSnatchItem>();
		// Resizes the row pool to one row per attempt and fills outList with the spawned rows, so
		// outList.Count equals info.Count.
		this.resultItemPool.SetSpawnCount<ContinuousSnatchItem>(info.Count, ref outList);
		string text = null;
		int num = qua;
		// A non-null getChip means a chip was won: the label shows the attempt count twice and the
		// chip name tinted by the quality in num. Otherwise the no-chip label shows only the row
		// count.
		if (getChip != null)
		{
			text = getChip.mName;
			this.snatchResultLabel.text = string.Format(LanguageMgr.languageData.snatchResultLabel, new object[]
			{
				" <font name='UI/Font/FZY3JW' size='22' color='#fffcd3'>" + info.Count.ToString() + "</font> ",
				" <font name='UI/Font/FZY3JW' size='22' color='#fffcd3'>" + info.Count.ToString() + "</font> ",
				" <font name='UI/Font/FZDHTJW' size='22' color='#" + NGUIText.EncodeColor(CardUtil.GetEquipTreasureCardTextColor(num)) + "'><effect style='shadow' color='#251a10bf' x='2' y='2'>" + text + LanguageMgr.languageData.chipStr + "</effect></font> "
			});
			// The en locale puts chipStr before the item name; other locales put it after. The
			// other arguments are the same in both branches.
			if (GameApp.Inst.LocaleType == ELocaleType.en)
			{
				this.snatchResultLabel.text = string.Format(LanguageMgr.languageData.snatchResultLabel, new object[]
				{
					" <font name='UI/Font/FZY3JW' size='22' color='#fffcd3'>" + info.Count.ToString() + "</font> ",
					" <font name='UI/Font/FZY3JW' size='22' color='#fffcd3'>" + info.Count.ToString() + "</font> ",
					" <font name='UI/Font/FZDHTJW' size='22' color='#" + NGUIText.EncodeColor(CardUtil.GetEquipTreasureCardTextColor(num)) + "'><effect style='shadow' color='#251a10bf' x='2' y='2'>" + LanguageMgr.languageData.chipStr + text + "</effect></font> "
				});
			}
		}
		else
		{
			this.snatchResultLabel.text = string.Format(LanguageMgr.languageData.snatchResultLabelNo, new object[]
			{
				outList.Count
			});
		}
		// i is declared outside the loop so the last row can be filled after it. Every row but the
		// last gets a null name, and the last gets text, which is the chip name or null. With 3
		// attempts, rows 1 and 2 get null and row 3 (index 2) gets the name. info must not be
		// empty, because the call after the loop indexes outList[0].
		int i;
		for (i = 0; i < outList.Count - 1; i++)
		{
			outList[i].SetData(i + 1, info[i].mEndLevel, info[i].mEndExpPort, info[i].mEndExp, info[i].mEndUpgradeExp, info[i].mAddExp, info[i].mAddSilver, null, num);
		}
		outList[i].SetData(i + 1, info[i].mEndLevel, info[i].mEndExpPort, info[i].mEndExp, info[i].mEndUpgradeExp, info[i].mAddExp, info[i].mAddSilver, text, num);
		this.resultGrid.repositionNow = true;
		// Dispose removes this same callback from the button.
		EventDelegate.Add(this.resultBtn.onClick, new EventDelegate.Callback(this.OpenResourceReward));
		this.resultScrollView.ResetPosition();
		// When voList is null the reward grid keeps the head items it already had, but its scroll
		// view is still reset below.
		if (voList != null)
		{
			this.rewardItemPool.SetSpawnCount<GameSmallHeadItem>(voList.Count, ref this.headItems);
			List<GameSmallHeadItemVO> list = voList;
			for (i = 0; i < this.headItems.Count; i++)
			{
				this.headItems[i].SetData(list[i], onSmallHeadItemClickHandler, true);
				// Lets drags that start on a head item scroll the reward scroll view.
				this.headItems[i].gameObject.AddComponent<UIDragScrollView>();
			}
			this.rewardGrid.repositionNow = true;
		}
		this.rewardScrollView.ResetPosition();
	}

	private void OpenResourceReward()
	{
		NGUITools.SetActive(this.snatchResult, false);
		NGUITools.SetActive(this.snatchReward, true);
	}

	/// <summary>
	/// Uses the same click handler that was passed to SetData, so each head item can unhook it.
	/// </summary>
	public void Dispose(GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
	{
		EventDelegate.Remove(this.resultBtn.onClick, new EventDelegate.Callback(this.OpenResourceReward));
		this.rewardItemPool.GetAllSpawnList<GameSmallHeadItem>(ref this.headItems);
		foreach (GameSmallHeadItem current in this.headItems)
		{
			current.Dispose(onSmallHeadItemClickHandler);
		}
		// Returns the popup to the result panel so the next SetData starts there.
		NGUITools.SetActive(this.snatchResult, true);
		NGUITools.SetActive(this.snatchReward, false);
	}
}
