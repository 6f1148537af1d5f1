/*
 * Renders one VIP level page: level labels, the required recharge, the power text, pooled reward
 * heads in a grid, and a take button. The button's visibility and enabled state follow the
 * daily-reward status. The take click is bound once between Dispose calls and forwards to the
 * handler the container assigns.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class VipWindowInfoItem : UIDynamicScrollItem
{
	public UILabel curLevelLeftLabel;
	public UIRichText accumulateRechargeRt;
	public UIRichText powerContentRt;
	public UILabel curLevelRightLabel;
	public UIGridPlusComp grid;
	public UIPrefabPool prefabPool;
	public UIButton takeBtn;
	public GameObject haveTakenObj;
	public GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler;
	public UIVoidDelegate onClickTakeBtnHandler;

	private VipContentVO vipContent;
	/// <summary>
	/// Stops the take button from being bound twice; Dispose resets it.
	/// </summary>
	private bool init = false;
	private List<GameSmallHeadItem> headItems = new List<GameSmallHeadItem> ();
	
	public override void SetGameItemData (ArrayList itemArr)
	{
		base.SetGameItemData (itemArr);
		// Empty data leaves the previous content on screen.
		if (itemArr.Count == 0)
		{
			return;
		}
		vipContent = itemArr[0] as VipContentVO;
		if (!init)
		{
			EventDelegate.Set(takeBtn.onClick, OnClickTakeBtn);
			init = true;
		}		
		SetData();
	}

	private void SetData()
	{
		curLevelLeftLabel.text = UIUtil.GetBitmapNumberWithPrefix(vipContent.curLevel, "v");
		accumulateRechargeRt.text = string.Format(LanguageMgr.languageData.Vip_AccumulateRechargeRt, "<img name='cash' basewidth = '0'></img>" + "<font name='Arial' size='20' color='#ffdec2'>" + vipContent.needGold.ToString() + "</font>");
		powerContentRt.text = vipContent.powerStr;
		curLevelRightLabel.text = UIUtil.GetBitmapNumberWithPrefix(vipContent.rewardsLevel, "v");
		prefabPool.SetSpawnCount<GameSmallHeadItem>( vipContent.dailyRewards.Count, ref headItems );
		// headItems was just resized to the reward count, so its indices line up with
		// dailyRewards.
		for( int i=0; i<headItems.Count; ++i )
		{
			headItems[i].SetData( vipContent.dailyRewards[i], onSmallHeadItemClickHandler, true );
		}
		// Four rewards go two per line and any other count three per line. With five rewards, the
		// last two are moved 55 units right after the grid layout.
		if (headItems.Count == 4)
		{
			grid.maxPerLine = 2;
		} else {
			grid.maxPerLine = 3;
		}
		grid.Reposition ();
		if (headItems.Count == 5)
		{
			Vector3 tempVect = headItems[3].transform.localPosition;
			tempVect.x = tempVect.x + 55;
			headItems[3].transform.localPosition = tempVect;
			
			tempVect = headItems[4].transform.localPosition;
			tempVect.x = tempVect.x + 55;
			headItems[4].transform.localPosition = tempVect;
		}
		
		// A received status hides the button and shows the taken marker. Otherwise the button is
		// shown but can be clicked only when the status is can-receive.
		NGUITools.SetActive(takeBtn.gameObject, !(VipDailyRewardStatus.VDRS_Recived == vipContent.status));
		takeBtn.isEnabled = VipDailyRewardStatus.VDRS_CanRecive == vipContent.status;
		NGUITools.SetActive(haveTakenObj, VipDailyRewardStatus.VDRS_Recived == vipContent.status);
	}

	private void OnClickTakeBtn()
	{
		if( null != onClickTakeBtnHandler )
		{
			onClickTakeBtnHandler();
		}
	}

	public void Dispose( GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler )
	{
		EventDelegate.Remove(takeBtn.onClick, OnClickTakeBtn);
		for( int i=0; i<headItems.Count; ++i )
		{
			headItems[i].Dispose( onSmallHeadItemClickHandler );
		}
		init = false;
	}
}
