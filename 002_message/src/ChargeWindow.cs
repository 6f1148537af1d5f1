/*
 * Displays a recharge pane with a grid of first-charge reward icons, a scrollable list of gold
 * packages and a VIP progress block, which callers fill through SetFirstChargeData, SetChargeList
 * and SetVipData. Each list setter has its prefab pool spawn as many items as there are entries
 * into the backing list, fills them in order, then flags the grid to lay out again. The pane also
 * runs a polling timer: StartRequest resets it, and Update adds frame time and fires onTimeRequest
 * each time the elapsed time passes the next entry of timeRequestChargeList. On the last entry it
 * stops itself and passes true.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ChargeWindow : UIBasePane
{
    private List<GameSmallHeadItem> firstChargeItems = new List<GameSmallHeadItem>();
    //首抽商品
    public UIGridPlusComp gridFirstCharge;
    public UIPrefabPool gridPrefabPoolFirstCharge;

    //充值列表
    private List<ChargeItem> chargeItems = new List<ChargeItem>();
    public UIScrollView scrollViewChargList;
    public UIGridPlusComp gridChargeList;
    public UIPrefabPool gridPrefabPoolChargeList;
    //vip按钮
    public UIButton btVip;

    /// <summary>
    /// Thresholds are total seconds since StartRequest, not gaps between calls, and must ascend
    /// because Update compares only the current index. There are eight entries, so onTimeRequest
    /// fires at most eight times per run.
    /// </summary>
    private float[] timeRequestChargeList = new float[] { 
        2,//第一次请求(第二秒)
        6,//第二次请求(第六秒)
        12,20,30,40,50,
        60,//最后一次请求(60秒)
    };


    public UnityEngine.GameObject ojCurLevel;
    public UnityEngine.GameObject ojMaxLevel;
    public UIRichText richTxtVipNeed;
    public UILabel labelNextLevel;
    public UILabel labelCurLevel;
    public UISlider sliderVip;
    public UISprite sliderForeSprite;
    public UISprite sliderThumbSprite;

    public bool isRequesting = false;//是否正在请求购买进度
    private int requestIndex;//当前请求的请求索引
    /// <summary>
    /// Seconds since StartRequest. It is not reset when a threshold passes, so each entry is
    /// compared against the full elapsed time.
    /// </summary>
    private float timeFlag;
    public Action<bool> onTimeRequest;

    /// <summary>
    /// 开始请求
    /// </summary>
    public void StartRequest()
    {
        isRequesting = true;
        requestIndex = 0;
        timeFlag = 0;
    }

    /// <summary>
    /// 停止请求
    /// </summary>
    public void StopRequest()
    {
        isRequesting = false;
    }

    
    private void Update()
    { 
        if (isRequesting)
        {
            // An index outside the table stops polling instead of throwing on the array read.
            if (requestIndex < 0 || requestIndex >= timeRequestChargeList.Length)
            {
                StopRequest();
                return;
            }

            timeFlag += Time.deltaTime;
            // Example: at 2.01 s entry 0 (2) passes, the index moves to 1 and the callback gets
            // false; the next call waits until timeFlag passes 6. The index moves at most one step
            // per frame, so a long frame that crosses several thresholds fires them on later
            // frames.
            if (timeFlag > timeRequestChargeList[requestIndex])
            {
                bool isRequestOver = false;
                // At the last entry (60 s) polling stops and the callback gets true, so the
                // listener can tell the sequence has ended.
                if (requestIndex >= timeRequestChargeList.Length - 1)
                {
                    StopRequest();
                    isRequestOver = true;
                }
                else
                {
                    requestIndex++;
                }

                if (null != onTimeRequest)
                {
                    onTimeRequest(isRequestOver);
                }                
            }
        }
    }

    

    //设置充值数据
    public void SetChargeList(ICharge chargeModule, List<GoldBox> goldList, Action<int> onItemClick)
    {
        gridPrefabPoolChargeList.SetSpawnCount<ChargeItem>(goldList.Count, ref chargeItems);
        for (int i = 0; i < goldList.Count; i++)
        {
            GoldBox data = goldList[i];
            // Example: mHasBuyCount 0, mFirstCash 200, mOtherCash 100 gives the bonus flag true
            // and shows 200. After one purchase it shows 100 with the flag false. Equal amounts
            // never set the flag.
            bool isBagAllReward = data.mHasBuyCount == 0 && data.mFirstCash != data.mOtherCash;
            int showMoneyData = data.mHasBuyCount == 0 ? data.mFirstCash : data.mOtherCash;
            // The price is formatted with two decimals, for example 6 becomes "6.00".
            chargeItems[i].SetData(data.mId, data.mName, GetCoinIcon(i), string.Empty, data.mShowNeedMoney.ToString("F2"),
                onItemClick, scrollViewChargList, data.mRecommend, isBagAllReward,
                showMoneyData, true, chargeModule.GetGoldBoxGiveGold(data));
        }
        // Asks the grid to lay out again, because the item count may have changed.
        gridChargeList.repositionNow = true;
        
    }

    
    //设置vip数据
    public void SetVipData(int curVipLevel, int maxVipLevel, float sliderValue, int upgradeNeedGold)
    {
        // At or above the max level the current-level block is hidden. The requirement text,
        // slider and next-level label are then left as they were, since they are only written when
        // not at max.
        bool isMax = curVipLevel >= maxVipLevel;
        NGUITools.SetActive(ojCurLevel, !isMax);
        NGUITools.SetActive(ojMaxLevel, isMax);
        labelCurLevel.text = UIUtil.GetBitmapNumberWithPrefix(curVipLevel, "v");
        if (!isMax)
        {
            richTxtVipNeed.text = string.Format(LanguageMgr.languageData.Vip_MoreMoneyForLevel, @"<img name='cash' basewidth = '0'></img>" + upgradeNeedGold);
            sliderVip.value = sliderValue;
            labelNextLevel.text = UIUtil.GetBitmapNumberWithPrefix(curVipLevel + 1, "v");
        }
    }

    //获取金币图标
    private string GetCoinIcon(int index)
    {
        // Indexes are clamped: items 0 to 6 get jinbi_1 to jinbi_7, and every item from index 7 on
        // shares jinbi_8.
        if (index > 7)
            index = 7;
        return "jinbi_" + (index + 1);
    }

    //设置首抽数据
    public void SetFirstChargeData(List<DailyQuestResourceReward> firstChargeRewards,GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        List<GameSmallHeadItemVO> goodsData = CreateVOList(firstChargeRewards);
        gridPrefabPoolFirstCharge.SetSpawnCount<GameSmallHeadItem>(goodsData.Count, ref firstChargeItems);
        // Loops over the spawned items and indexes goodsData with the same i, relying on
        // SetSpawnCount having made both counts equal.
        for (int i = 0; i < firstChargeItems.Count; i++)
        {
            firstChargeItems[i].SetData(goodsData[i], onSmallHeadItemClickHandler, false);
        }
        gridFirstCharge.repositionNow = true;
    }

    //创建有效的VO列表
    private List<GameSmallHeadItemVO> CreateVOList(List<DailyQuestResourceReward> rewardList)
    {
        List<GameSmallHeadItemVO> result = new List<GameSmallHeadItemVO>();

        foreach (var reward in rewardList)
        {
            result.Add(CreateVO(reward));
        }

        return result;
    }

    //创建vo (reward和reward count)
    private GameSmallHeadItemVO CreateVO(DailyQuestResourceReward reward)
    {
        // Builds the display value object from the reward together with its own mRewardCount.
        return GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(reward, reward.mRewardCount);
    }
}
