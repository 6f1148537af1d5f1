/*
 * Fills a bag window with awake equipment cards under star titles, keeping the scroll position
 * across refreshes; the card container calls back for each star's vertical gap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AwakeBagWindow : UIBasePane {
	public UIButton goShopBtn;
	public CardAwakeBagTitleItemContainer tileContainer;
	public CardAwakeEquipItemContainer cardContainer;
	public CardAwakeEquipItem.OnClickItemHandler onClickItemHandler;

	private List<int> mStarList;
	private float mScrollValue;

	public void SetData(ArrayList ar, Dictionary<int, int> titles, List<int> starList) {
		mScrollValue = cardContainer.scrollView.verticalScrollBar.value;
		mStarList = starList;
		cardContainer.onClickItemHandler = onClickItemHandler;
		tileContainer.SetData(titles, starList);
		// Titles take 40 units each, so two titles give 80.
		cardContainer.offTop = 40 * titles.Count;
		cardContainer.onGetStarGapHandler = new DynamicCardAwakeEquipItem.OnGetStarGapHandler(OnGetStarGapHandler);
		cardContainer.SetGameItemData(ar);
		cardContainer.scrollView.verticalScrollBar.value = mScrollValue;
	}

	private int OnGetStarGapHandler(int star) {
		// With offTop 80 and the star at index 1: 80 - 54 - 42 = -16.
		return cardContainer.offTop - mStarList.IndexOf(star) * 54 - 42;
	}
}
