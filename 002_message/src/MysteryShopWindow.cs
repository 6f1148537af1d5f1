/*
 * Shows the mystery shop. Up to six pooled goods cards display the player's soul jade and the
 * shop's refresh options. Only one refresh option is shown at a time: free first, then a token,
 * then diamonds. Setting freshState switches the visible panel and rebinds its button to send the
 * matching refresh type. A countdown to the next even UTC hour runs, and onFinishCountTimeHandler
 * is raised when it ends.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class MysteryShopWindow : UIBasePane
{
	public UIButton  ruleBtn;
	public GameResourceItem    haveSoulJadeResItem;
	public UIPrefabPool mysteryPrefabPool;
	public UISelectOneComp selectOneComp;
	public UIGridPlusComp grid;
	public UITimeCountDownLabel timeCountLabel;

	public UIRichText useDesLabel1;
	public UIRichText useDesLabel2;

	public UIButton transBt;

    //物品道具
	public UIRichText haveTokenRichText;
	public UIRichText costTokenRichText;
	public UIButton tokenFreshBt;
	public GameObject tokenItem;
    //钻石刷新
	public UIRichText moneyFreshNumLabel;
	public UIRichText moneyCostLabel;
	public UIButton moneyFreshBt;
	public GameObject moneyItem;
	public Color poolMoneyColor;
    //免费刷新
	public UIRichText freeFreshNumLabel;
	public UIButton freeFreshBt;
	public GameObject freeItem;

	private List<GeneralShopItem> generalShopItem = new List<GeneralShopItem>();
	
	public GeneralShopItem.OnClickShopItemHeadHandler onClickItemHeadHandler;
	public GeneralShopItem.OnClickShopItemHandler onClickBuyItemHandler;
    public GeneralShopItem.OnGetRealResNum onGetRealResNumHandler;//获取真正的货币数量
	public GeneralShopItem.OnGetUserLevelHandler onGetUserLevelHandler;//玩家等级
	public OnSendFreshMysteryShopHandler onSendFreshMysteryShopHandler;
	public OnFinishCountTimeHandler onFinishCountTimeHandler;


	private FreshState mFreshState;

	/// <summary>
	/// Write-only: every assignment runs SetState, so the panels and button bindings follow the new
	/// state at once.
	/// </summary>
	private FreshState freshState 
	{
		set
		{
			mFreshState = value;
			SetState();
		}
	}

	public void SetData(List<PropShopItemVO> shoplist, int freeFreshCount, int tokenCount,int haveBuyFreshCount, int maxBuyFreshCount, int costMoney, int lastFreshTime)
	{
        haveSoulJadeResItem.SetData(onGetRealResNumHandler(CurrencyType.CT_SoulRade), -1);
        // At most 6 goods are shown. For example, a list of 8 shows its first 6.
        int shopCount = Mathf.Min(6,shoplist.Count);
		mysteryPrefabPool.SetSpawnCount<GeneralShopItem>(shopCount, ref generalShopItem);
		for(int i = 0; i < shopCount; i++)
		{
			GeneralShopItem tmpItem = generalShopItem[i];
			tmpItem.onClickShopItemHandler = onClickBuyItemHandler;
			tmpItem.onClickShopItemHeadHandler = onClickItemHeadHandler;
			tmpItem.onGetUserLevelHandler = onGetUserLevelHandler;
			tmpItem.onGetRealResNumHandler = onGetRealResNumHandler;
			tmpItem.SetData(shoplist[i]);
		}
		grid.repositionNow = true;
		SetTimeValue(lastFreshTime);
		FreshCountItems(freeFreshCount,tokenCount, haveBuyFreshCount, maxBuyFreshCount, costMoney, lastFreshTime);
	}

	/// <summary>
	/// 2小时刷新一次
	/// </summary>
	private void SetTimeValue(int lastFreshTime)
	{
		// A lastFreshTime of 0 starts no countdown. FreshTime is then called with freshCall false,
		// so no finish handler is raised.
		if(lastFreshTime == 0)
		{
			FreshTime(true, false);//当前时间带入
		}
		else
		{
			int gapTime = GetNowToNextTargetTime();

			FreshTime(gapTime == 0, true);

			if(gapTime != 0)
			{
				timeCountLabel.SetValue(gapTime, true);
			}
			// When the countdown ends, the finish handler is raised with freshCall true.
			timeCountLabel.onCountFinishHandler = () =>
			{
				FreshTime(true, true);
			};
		}
	}

	/// <summary>
	/// Returns the seconds until the next even UTC hour. At 14:30:20, hour 14 is even:
	/// (60-20)+3600+(59-30)*60 = 5380 s, which ends at 16:00:00. At 15:30:20: 40+1740 = 1780 s. The
	/// result ranges from 1 to 7200.
	/// </summary>
	private int GetNowToNextTargetTime()
	{
		DateTime nowTime = DateTime.UtcNow;
		int nowHour = nowTime.Hour;
		int gapTime = 0;
		if (nowHour % 2 == 0)
		{
			gapTime = ((60 - DateTime.UtcNow.Second) + (3600) + ((59 - DateTime.UtcNow.Minute) * 60));
		}
		else
		{
			gapTime = ((60 - DateTime.UtcNow.Second) + ((59 - DateTime.UtcNow.Minute) * 60));
		}

		return gapTime;
	}

	/// <summary>
	/// Also called on its own after a refresh. It picks the option panel, fills its labels and
	/// restarts the timer through SetTimeValue.
	/// </summary>
	public void FreshCountItems(int freeFreshCount, int tokenCount,int haveBuyFreshCount, int maxBuyFreshCount, int costMoney, int lastFreshTime)
	{
		if(freeFreshCount != 0)
		{
			// Free refreshes take priority. The total shown after the count is the fixed text
			// "/3".
			freshState = FreshState.free;
			freeFreshNumLabel.text = LanguageMgr.languageData.mysteryShop_freeCount + "<font name='Arial' color='#1fff34'>"+ freeFreshCount +"</font>" + "<font name='Arial' color='#1fff34'>" + "/3" + "</font>";
		}
		else if(tokenCount != 0)
		{
			haveTokenRichText.text = LanguageMgr.languageData.general_reforceNowHave+"<img name='freshIcon'></img>" + "<font name='Arial'>" + tokenCount + "</font>";
			freshState = FreshState.token;
		}
		else
		{
			// Remaining paid refreshes are shown green out of the maximum, for example "3/5" when
			// 2 of 5 have been used. When none remain, the 0 turns red.
			if(maxBuyFreshCount - haveBuyFreshCount != 0)
			{
				moneyFreshNumLabel.text = LanguageMgr.languageData.mysteryShop_coinCount + "<font name='Arial' color='#1fff34'>" + (maxBuyFreshCount - haveBuyFreshCount) + "</font>" + "<font name='Arial' color='#1fff34'>" + "/" + maxBuyFreshCount + "</font>";
			}
			else
			{
				moneyFreshNumLabel.text = LanguageMgr.languageData.mysteryShop_coinCount + "<font name='Arial' color='#ef371e'>" + (maxBuyFreshCount - haveBuyFreshCount) + "</font>" + "<font name='Arial' color='#1fff34'>" + "/" + maxBuyFreshCount + "</font>";
			}
			moneyCostLabel.text = string.Format("<img name='cash'></img>" + "<font name='Arial'>" + "{0}" + "</font>", costMoney);
            // The cost turns poolMoneyColor when the player's real diamond count is below the
            // price.
            moneyCostLabel.fontColor = onGetRealResNumHandler(CurrencyType.CT_Diamond) >= costMoney ? Color.white : poolMoneyColor;
            freshState = FreshState.diamond;
		}
		useDesLabel1.text = string.Format(LanguageMgr.languageData.mysteryShop_refreshTips, 1);
		useDesLabel2.text = string.Format(LanguageMgr.languageData.mysteryShop_coinTips, costMoney);
		SetTimeValue(lastFreshTime);
	}

	/// <summary>
	/// Raises onFinishCountTimeHandler only when both flags are true and a handler is set.
	/// </summary>
	private void FreshTime(bool gapTimeIsZero, bool freshCall = true)
	{
		LogWrapper.LogInfo("时间为0");
		if(gapTimeIsZero)
		{
			if(freshCall && onFinishCountTimeHandler != null)
			{
				onFinishCountTimeHandler();
			}
		}
	}
	
	private void SetState()
	{
		switch (mFreshState)
		{
			case FreshState.free:
				NGUITools.SetActive(freeItem,true);
				NGUITools.SetActive(moneyItem, false);
				NGUITools.SetActive(tokenItem, false);
				// EventDelegate.Set replaces the earlier listener, so each button sends only its
				// own refresh type.
				EventDelegate.Set(freeFreshBt.onClick, delegate(){
					onSendFreshMysteryShopHandler(MysticRefreshType.MRT_Free);
				});
				break;
			case FreshState.token:
				NGUITools.SetActive(freeItem,false);
				NGUITools.SetActive(moneyItem, false);
				NGUITools.SetActive(tokenItem, true);
				EventDelegate.Set(tokenFreshBt.onClick, delegate(){
					onSendFreshMysteryShopHandler(MysticRefreshType.MRT_Item);
				});
				break;
			case FreshState.diamond:
				NGUITools.SetActive(freeItem,false);
				NGUITools.SetActive(moneyItem, true);
				NGUITools.SetActive(tokenItem, false);
				EventDelegate.Set(moneyFreshBt.onClick, delegate(){
					onSendFreshMysteryShopHandler(MysticRefreshType.MRT_Diamond);
				});
				break;
		}
	}


	public enum FreshState
	{
		free = 0,
		token,
		diamond
	}
	
	public delegate void OnFinishCountTimeHandler();
	public delegate void OnSendFreshMysteryShopHandler(MysticRefreshType type);
}
