/*
 * Fills the reward box popup with the received mark, the needed star count as rich text, the
 * reward icons and one of two buttons. Reward icons come from a prefab pool that is sized to the
 * list. Dispose walks every spawned item to detach the click handler the controller supplied.
 */
using System.Collections.Generic;
using UnityEngine;

public class PVERewardBoxWindow : UIBasePane
{
    public UIRichText tipLabel;
    public UISprite getSignSpr;

    public UIGridPlusComp rewardContainer;

    public UIButton confirmBt;
    public UIButton getBt;

    public UIPrefabPool rewardPrefabPool;

    private List<GameSmallHeadItem> shItems = new List<GameSmallHeadItem>();

    public void SetData(PveSectionReward reward, int getStarNum, List<GameSmallHeadItemVO> rewardvos, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        NGUITools.SetActive(getSignSpr.gameObject, reward.mHasRecived);
        CreatRewardItem(rewardvos, onSmallHeadItemClickHandler);

        tipLabel.text = string.Format(LanguageMgr.languageData.pveRewardBox_Need, "<img name='xing'></img><font name='Arial' size='20'>" + reward.mNeedStar + "</font>");
        
        // Confirm shows when nothing can be claimed, because the reward was already received or
        // too few stars are earned; Get shows only when the star total meets the requirement.
        if (reward.mHasRecived || reward.mNeedStar > getStarNum)
        {
            NGUITools.SetActive(confirmBt.gameObject, true);
            NGUITools.SetActive(getBt.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(confirmBt.gameObject, false);
            NGUITools.SetActive(getBt.gameObject, true);
        }
    }

    private void CreatRewardItem(List<GameSmallHeadItemVO> itemRewards, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        int count = itemRewards.Count;
        // Sizes shItems through the pool to exactly count items, so the loop can index both lists
        // together.
        rewardPrefabPool.SetSpawnCount<GameSmallHeadItem>(count, ref shItems);

        for (int i = 0; i < count; i++)
        {
            NGUITools.AddMissingComponent<UIDragScrollView>(shItems[i].gameObject);
            shItems[i].SetData(itemRewards[i], onSmallHeadItemClickHandler);
        }

        //没有装满，往左靠
        rewardContainer.pivot = UIGridPlusComp.Pivot.TopLeft;
        rewardContainer.transform.localPosition = new Vector3(-173.2f, 0, 0);
        // With fewer than four rewards the grid is centred at the origin; with four or more it
        // aligns top-left from the fixed offset.
        if (count<4)
        {
            rewardContainer.pivot = UIGridPlusComp.Pivot.TopCenter;
            rewardContainer.transform.localPosition = Vector3.zero;
        }
        
        rewardContainer.repositionNow = true; //要调用reposition
    }

    public void Dispose(GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        // Refills shItems with every spawned item from the pool, not only the ones set by the last
        // SetData.
        rewardPrefabPool.GetAllSpawnList(ref shItems);
        int count = shItems.Count;
        for (int i = 0; i < count; i++)
        {
            shItems[i].Dispose(onSmallHeadItemClickHandler);
        }
    }
}
