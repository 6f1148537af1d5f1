/*
 * Drives the refresh panel of a shop window. It loads shop entries into a scrollable container,
 * shows a resource total and an hourly countdown, and offers one of three refresh options.
 * FreshCountItems picks free, token or diamond refresh in that order of priority and writes the
 * matching counters. Assigning freshState then runs SetState, which shows only the matching panel
 * and binds its button to onSendFreshMysteryShopHandler with the matching refresh type.
 * SetTimeValue starts a countdown to the next full UTC hour, and when it ends FreshTime raises
 * onFinishCountTimeHandler.
 */
using UnityEngine;
using System.Collections;
using System;

public class AwakeShopWindow : UIBasePane
{
    public PropShopItemContainer propItemContainer;
    public GameResourceItem godSoulResItem;

    public UITimeCountDownLabel timeCountLabel;

    public UIRichText useDesLabel1;
    public UIRichText useDesLabel2;

    public UIButton btAwake;

    public UIRichText haveTokenRichText;
    public UIRichText costTokenRichText;
    public UIButton tokenFreshBt;
    public GameObject tokenItem;

    public UIRichText moneyFreshNumLabel;
    public UIRichText moneyCostLabel;
    public UIButton moneyFreshBt;
    public GameObject moneyItem;
    public Color poolMoneyColor;

    public UIRichText freeFreshNumLabel;
    public UIButton freeFreshBt;
    public GameObject freeItem;

    public UIButton ruleBtn;

    /// <summary>
    /// Kept from SetData so FreshCountItems can read the current diamond total when it colours the
    /// cost label.
    /// </summary>
    public GeneralShopItem.OnGetRealResNum onGetRealResNumHandler;
    public OnFinishCountTimeHandler onFinishCountTimeHandler;
    public OnSendFreshMysteryShopHandler onSendFreshMysteryShopHandler;

    /// <summary>
    /// Backing value of freshState; only SetState reads it.
    /// </summary>
    FreshState mFreshState;

    public enum FreshState
    {
        free,
        token,
        diamond,
    };

    /// <summary>
    /// Write-only: every assignment runs SetState at once, so the visible panel and the button
    /// binding always follow the last state chosen.
    /// </summary>
    FreshState freshState
    {
        set
        {
            mFreshState = value;
            SetState();
        }
    }

	public AwakeShopWindow() 
	{
		
	}


    public void SetData(ArrayList data, GeneralShopItem.OnClickShopItemHandler onClickPropShopItemHandler, GeneralShopItem.OnGetRealResNum onGetRealResNumHandler, GeneralShopItem.OnGetUserLevelHandler onGetUserLevelHandler,GeneralShopItem.OnClickShopItemHeadHandler onClickShopItemHeadHandler, int freeFreshCount, int tokenCount, int haveBuyFreshCount, int maxBuyFreshCount, int costMoney, int lastFreshTime)
    {
        // The scroll bar value is saved before the items are reloaded and restored afterwards, so
        // a refresh keeps the list at the same scroll position.
        float oldVal = propItemContainer.scrollView.verticalScrollBar.value;
        propItemContainer.onClickPropShopItemHandler = onClickPropShopItemHandler;
        propItemContainer.onGetRealResNumHandler = onGetRealResNumHandler;
        propItemContainer.onGetUserLevelHandler = onGetUserLevelHandler;
        propItemContainer.onClickShopItemHeadHandler = onClickShopItemHeadHandler;
        this.onGetRealResNumHandler = onGetRealResNumHandler;
        propItemContainer.SetGameItemData(data);
        propItemContainer.scrollView.verticalScrollBar.value = oldVal;

        // Shows the CT_GodSoul amount as the supplied handler reports it at the moment of this
        // call.
        godSoulResItem.SetData(onGetRealResNumHandler(CurrencyType.CT_GodSoul),-1);
        SetTimeValue(lastFreshTime);
        FreshCountItems(freeFreshCount, tokenCount, haveBuyFreshCount, maxBuyFreshCount, costMoney, lastFreshTime);
    }




    /// <summary>
    /// Detaches handlers from the container with -=. Pass the same delegates that were given to
    /// SetData, because removal matches them by target and method.
    /// </summary>
    public void Dispose(GeneralShopItem.OnClickShopItemHandler onClickPropShopItemHandler, GeneralShopItem.OnGetRealResNum onGetRealResNumHandler, GeneralShopItem.OnGetUserLevelHandler onGetUserLevelHandler, GeneralShopItem.OnClickShopItemHeadHandler onClickShopItemHeadHandler)
    {
        propItemContainer.onClickPropShopItemHandler -= onClickPropShopItemHandler;
        propItemContainer.onGetRealResNumHandler -= onGetRealResNumHandler;
        propItemContainer.onGetUserLevelHandler -= onGetUserLevelHandler;
        propItemContainer.onClickShopItemHeadHandler -= onClickShopItemHeadHandler;
    }

    void SetTimeValue(int lastFreshTime)
    {
        // A last refresh time of zero skips the countdown: FreshTime gets freshCall false, so no
        // finish handler runs and the label is not set.
        if (lastFreshTime == 0)
        {
            FreshTime(true,false);
        }
        else
        {
            // Seconds until the next full UTC hour, for example 2385 at 14:20:15.
            int nextTimeCount = GetNowToNextTargetTime();
            int gapTime = (int)(TimeUtil.GetNowUnixTicks() - lastFreshTime);
            // If the last refresh is less than two seconds old, the countdown is set to a full
            // hour (3600 seconds) instead of the time left to the hour boundary.
            if (gapTime < 2)
            {
                nextTimeCount = 60 * 60;
            }
            this.timeCountLabel.SetValue(nextTimeCount,true);
            // The handler is assigned, not added, so repeated calls leave a single finish
            // callback. When it fires, FreshTime(true,true) raises onFinishCountTimeHandler.
            this.timeCountLabel.onCountFinishHandler = 
            (   ()=>
            {
                FreshTime(true,true);
            }
            );
        }
    }

    int GetNowToNextTargetTime()
    {
        // At 14:20:15 this gives 60-15 + (59-20)*60 = 45 + 2340 = 2385. At 14:59:59 it gives 1 and
        // at 14:00:00 it gives 3600, so the result ranges from 1 to 3600.
        return 60 - DateTime.UtcNow.Second + (59 - DateTime.UtcNow.Minute) * 60;
    }

    public void FreshCountItems(int freeFreshCount, int tokenCount, int haveBuyFreshCount, int maxBuyFreshCount, int costMoney, int lastFreshTime)
    {
        // The refresh option is chosen by priority: any free refresh wins, otherwise any token,
        // otherwise the diamond option, whose remaining count may be zero.
        if (freeFreshCount != 0)
        {
            freshState = FreshState.free;
            if (freeFreshCount != 0)
            {
                freeFreshNumLabel.text = LanguageMgr.languageData.mysteryShop_freeCount + "<font name='Arial' color='#1fff34'>" + freeFreshCount + "</font><font name='Arial' color='#1fff34'>/10</font>";
            }
            else
            {
                freeFreshNumLabel.text = LanguageMgr.languageData.mysteryShop_freeCount + "<font name='Arial' color='#ef371e'>" + freeFreshCount + "</font><font name='Arial' color='#1fff34'>/10</font>";
            }
        }
        else
        {
            if (tokenCount != 0)
            {
                haveTokenRichText.text = LanguageMgr.languageData.general_reforceNowHave + "<img name='juexingling'></img><font name='Arial'>"
                    + tokenCount + "</font>";
                freshState = FreshState.token;
            }
            else
            {
                // Remaining paid refreshes are max minus used. For example, max 5 and used 2 shows
                // 3 over 5, and a count of zero is drawn in the other colour.
                if (maxBuyFreshCount - haveBuyFreshCount != 0)
                {
                    moneyFreshNumLabel.text = LanguageMgr.languageData.mysteryShop_coinCount + "<font name='Arial' color='#1fff34'>" + (maxBuyFreshCount - haveBuyFreshCount) + "</font><font name='Arial' color='#1fff34'>/" + maxBuyFreshCount + "</font>";
                }
                else
                {
                    moneyFreshNumLabel.text = LanguageMgr.languageData.mysteryShop_coinCount + "<font name='Arial' color='#ef371e'>" + (maxBuyFreshCount - haveBuyFreshCount) + "</font><font name='Arial' color='#1fff34'>/" + maxBuyFreshCount + "</font>";
                }

                moneyCostLabel.text = string.Format("<img name='cash'></img><font name='Arial'>{0}</font>", costMoney);
                // The cost is drawn in poolMoneyColor when diamonds are short. For example, 50
                // held against a cost of 100 uses that colour, while 100 or more is white.
                moneyCostLabel.fontColor = (onGetRealResNumHandler(CurrencyType.CT_Diamond) >= costMoney) ? Color.white : poolMoneyColor;

                freshState = FreshState.diamond;
            }
        }

        // Both tip texts are rewritten on every call, whichever panel is shown.
        useDesLabel1.text = string.Format(LanguageMgr.languageData.awakeShop_refreshTips,1) ;
        useDesLabel2.text = string.Format(LanguageMgr.languageData.mysteryShop_coinTips, costMoney);

        
        // The countdown restarts here as well, so calling FreshCountItems alone also resets the
        // timer from lastFreshTime.
        SetTimeValue(lastFreshTime);
    }

    /// <summary>
    /// Raises onFinishCountTimeHandler only when both flags are true and a handler is set; every
    /// other combination does nothing.
    /// </summary>
    void FreshTime(bool gapTimeIsZero, bool freshCall = true)
    {
        if (gapTimeIsZero)
        {
            if (freshCall)
                if (onFinishCountTimeHandler != null)
                    onFinishCountTimeHandler();
        }
    }

    public delegate void OnFinishCountTimeHandler();
    public delegate void OnSendFreshMysteryShopHandler(AwakeShopRefreshType type);

    /// <summary>
    /// Exactly one of the three panels stays active. EventDelegate.Set replaces the button's
    /// existing click delegates, so entering a state again does not stack callbacks.
    /// </summary>
    void SetState()
    {
        switch (mFreshState)
        {
            case FreshState.free:
                {
                    NGUITools.SetActive(freeItem, true);
                    NGUITools.SetActive(moneyItem, false);
                    NGUITools.SetActive(tokenItem, false);
                    EventDelegate.Set(freeFreshBt.onClick, () => { onSendFreshMysteryShopHandler(AwakeShopRefreshType.ASRT_Free); });
                }
                break;
            case FreshState.diamond:
                {
                    NGUITools.SetActive(freeItem, false);
                    NGUITools.SetActive(moneyItem, true);
                    NGUITools.SetActive(tokenItem, false);
                    EventDelegate.Set(moneyFreshBt.onClick, () => { onSendFreshMysteryShopHandler(AwakeShopRefreshType.ASRT_Diamond); });
                }
                break;
            case FreshState.token:
                {
                    NGUITools.SetActive(freeItem, false);
                    NGUITools.SetActive(moneyItem, false);
                    NGUITools.SetActive(tokenItem, true);
                    EventDelegate.Set(tokenFreshBt.onClick, () => { onSendFreshMysteryShopHandler(AwakeShopRefreshType.ASRT_Item); });
                }
                break;
        }
    }
}
