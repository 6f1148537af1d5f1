/*
 * Lays out the selection screen for one NPC: the NPC header, the level rows and the reward grid,
 * filled in that order by SetData. The controller also calls FreshNpcInfo and FreshSelectionItems
 * on their own after reset replies. Reward items come from rewardPool and are reused across
 * refreshes. Dispose detaches the click handler from every spawned reward item.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// PVE选择难度界面
/// </summary>
public class PVESelectionWindow : UIBasePane {
    //界面赋值
    public UILabel nameLabel;
    public UILabel numLabel;

    public GameObject emptyRewardTipGo;		// 没有奖励时的“暂无”提示
    public GameObject rewardItemBlockBgsGo;		// 有奖励显示的阴影底板

    public UISprite rewardTitleSpr;		// title的底色
    public UILabel rewardTitleLabel;		// “通关掉落”文字

    // NGUI 暂时不支持多级特效阴影，无法实现扫描效果
    public Color rewardTitleNormalEffectColor;		// 正常状态下的文字阴影颜色
    public Color rewardTitleDisableEffectColor;		// 没有奖励状态下的文字阴影颜色

    public GameResourceItem costEnergyResItem;		// 体力消耗
    public UIGridPlusComp rewardContainer;		// “掉落”容器，


    public GameObject pveNpcItem_Prefab;      // 单个难度挑战界面，上边显示npcItem
    public GameObject pveNpcItemContainer;
    PVENpcItem mPveNpcItem;

    public StarValueItem starValueItem;

    public UIWidget scrollHelpWidget;     // 为了重新排列奖励的大小
    /// <summary>
    /// A value of -1 means the base height has not been captured yet. It is read once, so repeated
    /// refreshes always add to the original height instead of growing the widget further.
    /// </summary>
    int mScrollHelpBaseHeight = -1;

    public UIPrefabPool rewardPool;
    //界面系统
    PVESelectionItem[] selectionItems;	// 界面下部的各难度挑战界面

    //点击事件
    public PVESelectionItem.OnSelectionItemClick OnSelectionItemClickHandler;//刷新Item负责逻辑处理的事件残留
    List<GameSmallHeadItem> shItems = new List<GameSmallHeadItem>();

    public void SetData(PveNpc npc, int lastFightTime, List<GameSmallHeadItemVO> rewardsInfos, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        FreshNpcInfo(npc);
        FreshSelectionItems(npc, lastFightTime);
        FreshRewardItems(rewardsInfos, onSmallHeadItemClickHandler);
    }
    //刷新NPC挑战信息
    public void FreshNpcInfo(PveNpc npc)
    {
        // The NPC item is instantiated on the first call only and reused afterwards.
        if (null == mPveNpcItem)
        {
            GameObject npcObj = NGUITools.AddChild(pveNpcItemContainer, pveNpcItem_Prefab);
            mPveNpcItem = npcObj.GetComponent<PVENpcItem>();
        }
        mPveNpcItem.SetData(npc, npc.mLocked);


        nameLabel.text = npc.mName;
        starValueItem.SetData(npc.mLevels.Count, npc.GetNpcSatrCount());
        costEnergyResItem.SetData(npc.mCostEnergy);
        // 还有挑战次数
        numLabel.text = "[" + (npc.mMultiCount != 0 ? "ffffff" : "ef371e") + "]" + npc.mMultiCount + "[-]" + "/" + npc.GetMaxMutliCount();
    }

    //挑战列表
    public void FreshSelectionItems(PveNpc npc, int lastFightTime)
    {
        if (selectionItems == null)
        {
            selectionItems = GetComponentsInChildren<PVESelectionItem>();
        }
        int levelCount = npc.mLevels.Count;
        for (int i = 0, length = selectionItems.Length; i < length; i++)
        {
            if (i < levelCount)
            {
                selectionItems[i].OnSelectionClickHandler = OnSelectionItemClickHandler;
                selectionItems[i].SetData(npc.mLevels[i], npc.mMultiCount, lastFightTime);
            }
            else
            {
                selectionItems[i].SetData(null);
            }
        }
    }

    public void FreshRewardItems(List<GameSmallHeadItemVO> infos, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        int count = infos.Count;
        NGUITools.SetActive(emptyRewardTipGo, count <= 0);
        NGUITools.SetActive(rewardItemBlockBgsGo, count > 0);
        rewardTitleSpr.spriteName = count <= 0 ? "title-blue-bg-1-disable" : "title-blue-bg-1";
        rewardTitleLabel.effectColor = count <= 0 ? rewardTitleDisableEffectColor : rewardTitleNormalEffectColor;

        // Makes shItems hold count pooled items, which the loop below indexes from 0 to count - 1.
        rewardPool.SetSpawnCount(count, ref shItems);
        for (int i = 0; i < count; i++)
        {
            GameSmallHeadItem item = shItems[i];
            item.SetData(infos[i], onSmallHeadItemClickHandler);
            // A drag component is added only when the pooled item does not have one yet.
            if (item.GetComponent<UIDragScrollView>() == null)
                item.gameObject.AddComponent<UIDragScrollView>();
        }
        // More than six rewards need a second row, so the scroll helper is 98 taller than its
        // original height.
        if (mScrollHelpBaseHeight < 0)
            mScrollHelpBaseHeight = scrollHelpWidget.height;
        scrollHelpWidget.height = count > 6 ? mScrollHelpBaseHeight + 98 : mScrollHelpBaseHeight;

        // Makes the grid lay out its children again with the new item count.
        rewardContainer.repositionNow = true;
    }


    public void Dispose(GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        // Refills shItems with every item the pool has spawned, so each one is disposed with the
        // handler.
        rewardPool.GetAllSpawnList(ref shItems);
        for (int i = 0, length = shItems.Count; i < length; i++)
        {
            shItems[i].Dispose(onSmallHeadItemClickHandler);
        }
    }
}
