/*
 * Builds one page of the opening-server event list. The page's ArrayList holds event records of
 * the kind named by ServerType, and each record fills one pooled CarnivalItem through the SetData
 * overload for that kind. The container sets ServerType, the scroll view, realMoney and the
 * handlers before this runs. Rewards are converted into small-head view objects before they are
 * passed on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

public class DynamicOpenServiceCarnivalItem : UIDynamicScrollItem
{
    public UIPrefabPool CarnivalItemPool;
    public UIGridPlusComp grid;
    public DayOpenServerType ServerType { get; set; }
	public UIScrollView vScorollView { get; set; }
	public int realMoney;
    public GameSmallHeadItem.OnGameSmallHeadItemClick mOnGameSmallHeadItemClick;
    public CarnivalItem.OnClikcCarnivalWelfareItemHandler onClickWelfareItemHandler;
    public CarnivalItem.OnClikcCarnivalQuestItemHandler onClickQustItemHandler;
    public CarnivalItemHead.SendSpecialRewardHandler onSendSpecialRewardHandler;
    public CarnivalItem.OnClickButtonHandeler OnClickButtonHandeler;

	public override void SetGameItemData(System.Collections.ArrayList itemArr)
	{
		base.SetGameItemData(itemArr);

		// A new list each call, but SetSpawnCount fills it from the pool, so the CarnivalItem
		// objects themselves are reused.
		List<CarnivalItem> spawnList = new List<CarnivalItem>();
		CarnivalItemPool.SetSpawnCount<CarnivalItem>(itemArr.Count, ref spawnList);


		for (int i = 0; i < itemArr.Count; i++)
        {
            switch (ServerType)
            {
                // Every entry is cast to the record type for ServerType. An entry of another type
                // would become null here.
                case DayOpenServerType.DOST_HalfCommodity://半价物品
                    {
                        DayOpenServerHalfCommodity tmpItem = itemArr[i] as DayOpenServerHalfCommodity;
						spawnList[i].onClickButton = OnClickButtonHandeler;
						// Half-price rows have no row-tap action, so the quest and welfare
						// handlers a recycled row may still carry are removed.
						spawnList[i].onClickQustItemHandler -= onClickQustItemHandler;
						spawnList[i].onClickWelfareItemHandler -= onClickWelfareItemHandler;
                        spawnList[i].SetData(DayOpenServerType.DOST_HalfCommodity, tmpItem.mId, 
						                    tmpItem.mStatus, tmpItem.mDesc,ConvertToGameSmallItemVO(tmpItem.mRewards), 
						                    tmpItem.mBuyNeedGold,tmpItem.mShowDoubleNeedGold, 
                                             mOnGameSmallHeadItemClick, vScorollView,realMoney);
                    }
                    break;
                case DayOpenServerType.DOST_Quest://开服任务
                    {
                        DayOpenServerQuest tmpItem = itemArr[i] as DayOpenServerQuest;
						spawnList[i].onClickButton = OnClickButtonHandeler;
                        spawnList[i].SetData(DayOpenServerType.DOST_Quest, tmpItem.mId, 
						                    tmpItem.mStatus, tmpItem.mDesc, ConvertToGameSmallItemVO(tmpItem.mRewards), 
						                    tmpItem.mCurProcess, tmpItem.mProcess,tmpItem.mProcessParam,
						                    tmpItem.mCondType, mOnGameSmallHeadItemClick,vScorollView);
						// The handler is assigned only when it is non-null. With a null handler,
						// the row keeps whatever handler it had before.
						if(onClickQustItemHandler != null)
						{
							spawnList[i].onClickQustItemHandler = onClickQustItemHandler;
						}
                    } 
                    break;
                case DayOpenServerType.DOST_Welfares://开服福利
                    {
                        DayOpenServerWelfare tmpItem = itemArr[i] as DayOpenServerWelfare;
						spawnList[i].onClickButton = OnClickButtonHandeler;
                        // Must be set before SetData, because the welfare overload passes this
                        // handler to the special reward head as it builds it.
                        spawnList[i].onSendSpecialRewardHandler = onSendSpecialRewardHandler;
                        spawnList[i].SetData(DayOpenServerType.DOST_Welfares, tmpItem.mId, tmpItem.mStatus, 
						                    tmpItem.mDesc,ConvertToGameSmallItemVO(tmpItem.mRewards), 
						                    tmpItem.mCurProcess, tmpItem.mProcess, tmpItem.mCondType, 
						                    tmpItem.mSpecialRewards, mOnGameSmallHeadItemClick,vScorollView);
						if(onClickWelfareItemHandler != null)
						{
							spawnList[i].onClickWelfareItemHandler = onClickWelfareItemHandler;
						}
                    }
                    break;
            }
        }
		grid.repositionNow = true;
	}

	/// <summary>
	/// Converts reward records one-for-one, in the same order, pairing each record with its own
	/// reward count.
	/// </summary>
	private List<GameSmallHeadItemVO> ConvertToGameSmallItemVO(List<DailyQuestResourceReward> resourceRewards)
	{
		List<GameSmallHeadItemVO> lists = new List<GameSmallHeadItemVO>();
		for(int i = 0; i < resourceRewards.Count; i++)
		{
			lists.Add(GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(resourceRewards[i], resourceRewards[i].mRewardCount));
		}
		return lists;
	}
}
