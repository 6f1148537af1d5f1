/*
 * Shows one half-price shop entry. SetData stores the commodity and switches the style state
 * between sell and sellout from the bought and maximum counts. It also fills the title, VIP and
 * remaining-purchase text, the prices and the reward icons, and binds the buy button to report the
 * stored commodity. Dispose detaches the buy handler and the reward items' click handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LimitShopItem : UIStyleStateItem
{
    protected override Type stateType
    {
        get { return typeof(LimitShopState); }
    }

    public enum LimitShopState
    {
        sell,
        sellout
    }

    private LimitShopState mState;

    public UIRichText titleLabel;
    public UIRichText buyTimesLabel;/* 可购买次数 */
    public GameResourceItem oldResourceNums;
    public GameResourceItem newResourceNums;
    public UIButton buyBtn;

    public UISprite sellOutSpr;   /* 售完特效 */

    /* 奖励品 */
    public UIScrollView horiScrollView;
    public UIGridPlusComp grid;
    public UIPrefabPool gridPrefabPool;
    private List<GameSmallHeadItem> headItems = new List<GameSmallHeadItem>();
    private HalfShopCommodity mHalfShopCommodity;

    public OnBuyHalfShopBtnHandler mOnBuyHalfShopBtnHandler;

    public void SetData(HalfShopCommodity shopCommodity, List<GameSmallHeadItemVO> voList, UIScrollView verScrollView, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, OnBuyHalfShopBtnHandler onBuyHalfShopBtnHandler, int userMoney)
    {
        mHalfShopCommodity = shopCommodity;

        // Uses the same sold-out rule as the controller's sort comparer: bought count at or above
        // the maximum. styleState takes the enum name.
        mState = (shopCommodity.mHasBuyCount < shopCommodity.mMaxCanBuyCount) ? LimitShopState.sell : LimitShopState.sellout;
        styleState = mState.ToString();

        titleLabel.text = LanguageMgr.languageData.activityLimitShop_goodsName + shopCommodity.mId;

        // A requirement of zero or less adds no prefix; a requirement of 3 prefixes VIP3.
        var tempStr = (shopCommodity.mNeedVipLevel <= 0) ? string.Empty : string.Format("VIP{0}", shopCommodity.mNeedVipLevel);
        buyTimesLabel.text = tempStr + string.Format(LanguageMgr.languageData.activityLimitShop_buyTimes, CanBuyCount(), mHalfShopCommodity.mMaxCanBuyCount);

        // The old price is shown as twice the charged price, e.g. a price of 50 shows 100; only
        // the new price receives userMoney.
        oldResourceNums.SetData(mHalfShopCommodity.mPrice * 2, -1);
        newResourceNums.SetData(mHalfShopCommodity.mPrice, userMoney);

        List<DailyQuestResourceReward> rewards = shopCommodity.mRewards;
        // voList must have at least rewards.Count entries because it is indexed per spawned item;
        // the window builds it from the same commodity's rewards.
        gridPrefabPool.SetSpawnCount<GameSmallHeadItem>(rewards.Count, ref headItems);
        for (int i = 0; i < headItems.Count; ++i)
        {
            headItems[i].SetData(voList[i], onSmallHeadItemClickHandler);
            // Each reward icon gets a drag component bound to both this item's horizontal scroll
            // view and the list's vertical one; AddMissingComponent avoids adding a second copy on
            // reused pooled items.
            var dragScrollView = NGUITools.AddMissingComponent<UIBidirectionalDragScrollView>(headItems[i].gameObject);
            dragScrollView.horizontalScrollView = horiScrollView;
            dragScrollView.verticalScrollView = verScrollView;
        }
        grid.repositionNow = true;

        mOnBuyHalfShopBtnHandler = onBuyHalfShopBtnHandler;
        // Set replaces earlier click delegates, so a reused item calls the buy handler once per
        // click.
        EventDelegate.Set(buyBtn.onClick, ReceiveHandler);
    }

    private string CanBuyCount()
    {
        // Clamped at 0. A zero count is formatted in red at size 18, e.g. a maximum of 3 with 5
        // bought shows a red 0.
        var num = Math.Max(0, (mHalfShopCommodity.mMaxCanBuyCount - mHalfShopCommodity.mHasBuyCount));
        if (num == 0)
        {
            return ConfirmStrFormatUtil.GetNormalCount(num.ToString(), 18, "#FF0000");
        }
        return num.ToString();
    }

    void ReceiveHandler()
    {
        if (mOnBuyHalfShopBtnHandler != null)
        {
            mOnBuyHalfShopBtnHandler(mHalfShopCommodity);
        }
    }

    public void Dispose(GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, OnBuyHalfShopBtnHandler onBuyHalfShopBtnHandler)
    {
        mOnBuyHalfShopBtnHandler -= onBuyHalfShopBtnHandler;
        EventDelegate.Remove(buyBtn.onClick, ReceiveHandler);

        gridPrefabPool.GetAllSpawnList<GameSmallHeadItem>(ref headItems);
        foreach (var item in headItems)
        {
            item.Dispose(onSmallHeadItemClickHandler);
        }
    }

    public delegate void OnBuyHalfShopBtnHandler(HalfShopCommodity commodity);
}
