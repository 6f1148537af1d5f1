/*
 * Fills one row of the detail screen for a single run: the run-number title, the silver and soul
 * gained, reward icons drawn from a prefab pool, and an exp bar set straight to its end state.
 */
using System.Collections.Generic;
using UnityEngine;

public class PVEMultResultInfoItem : MonoBehaviour
{
	public UILabel countTitleRichText;

	public GameResourceItem moneyAddResItem;

	public GameResourceItem soulAddResItem;

	public UIGridPlusComp rewardItemContainer;

	public UIPrefabPool rewardPrefabPool;

	public ExpGrowAniProgressBar expGrowAniProgressBar;

	/// <summary>
	/// Reused pool items. SetSpawnCount and GetAllSpawnList refill this list through ref.
	/// </summary>
	private List<GameSmallHeadItem> shItems = new List<GameSmallHeadItem>();

	public void SetData(int numMoney, int numSoul, List<GameSmallHeadItemVO> rewards, int count, int userLevel, int afterExp, int addExp, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
	{
		this.countTitleRichText.text = string.Format(LanguageMgr.languageData.pveMultResult_multFightTheCount, count);
		this.moneyAddResItem.SetData(numMoney, -1);
		this.soulAddResItem.SetData(numSoul, -1);
		this.CreatRewardItem(rewards, onSmallHeadItemClickHandler);
		// SetToLastData places the bar at the result for the run and does not animate it.
		this.expGrowAniProgressBar.SetToLastData(userLevel, afterExp, addExp);
	}

	private void CreatRewardItem(List<GameSmallHeadItemVO> itemRewards, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
	{
		int count = itemRewards.Count;
		// Resizes the pool to count items and fills shItems, so indexes 0 to count-1 are valid
		// below.
		this.rewardPrefabPool.SetSpawnCount<GameSmallHeadItem>(count, ref this.shItems);
		for (int i = 0; i < count; i++)
		{
			GameSmallHeadItem gameSmallHeadItem = this.shItems[i];
			gameSmallHeadItem.SetData(itemRewards[i], onSmallHeadItemClickHandler, true);
			UIDragScrollView uIDragScrollView = gameSmallHeadItem.GetComponent<UIDragScrollView>();
			// Adds a drag-scroll component only when it is missing, so dragging an icon scrolls
			// the list and repeated fills add no duplicates.
			if (null == uIDragScrollView)
			{
				gameSmallHeadItem.gameObject.AddComponent<UIDragScrollView>();
			}
		}
		// Asks the grid to lay out again after the item count changed.
		this.rewardItemContainer.repositionNow = true;
	}

	public void Dispose(GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
	{
		// Collects every spawned item from the pool, so all of them get the handler passed to
		// Dispose.
		this.rewardPrefabPool.GetAllSpawnList<GameSmallHeadItem>(ref this.shItems);
		int count = this.shItems.Count;
		for (int i = 0; i < count; i++)
		{
			this.shItems[i].Dispose(onSmallHeadItemClickHandler);
		}
	}
}
