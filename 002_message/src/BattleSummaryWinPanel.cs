/*
 * Fills a post-battle win panel. SetData puts the enemy name and a localized difficulty on labels
 * and passes star and experience values to child widgets. It starts two-second tweens that count
 * the money and soul rewards up from 0, then builds the reward heads. FreshRewardItems does that
 * last step and can also be called on its own to rebuild the reward row from a new list.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleSummaryWinPanel : UIBasePane
{
    public UILabel enemyName;

    public UILabel difficulty;
   
    public GameResourceItem moneyResItem;

    public GameResourceItem soulResItem;

    public UIButton againBtn;

    public UIButton shareBtn;

    public UIButton backBtn;
    /// <summary>
    ///震懾星星值
    /// </summary>
    public StarValueWithEffectItem starValueItem;
    /// <summary>
    /// 奖励物品的代理对象
    /// </summary>
    public UIGridPlusComp rewardContainer;

    public UIPrefabPool rewardPool;
   
    /// <summary>
    /// 经验预览
    /// </summary>
    public ExpGrowAniProgressBar myCardExpPreviewItem;

    UITweenValue moneyResItemTweenValue;
    UITweenValue soulResItemTweenValue;
    List<GameSmallHeadItem> shItems = new List<GameSmallHeadItem>();
    /// <summary>
    /// 构造响应战斗面板需要的数据，这个数据包括滚动条面临的数据，同时包括当前人物昨晚那个晋升的数据，以及下次晋升前晋级
    /// 经验进度条，
    /// </summary>
    public void SetData(string enemyname, PveLevelDiffType type,int maxStar, int npcStar,
        int userLevel, int maddExp, int curExp, int rewardMoney, int rewardSoul, List<GameSmallHeadItemVO> rewards, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        enemyName.text = enemyname;
        // A difficulty type other than these three leaves the label showing its previous text.
        if (type == PveLevelDiffType.PLDT_Easy)
        {
            difficulty.text = LanguageMgr.languageData.pveLevelEasy;
        }
        else if(type == PveLevelDiffType.PLDT_Normal)
        {
            difficulty.text = LanguageMgr.languageData.pveLevelNormal;
        }else if(type == PveLevelDiffType.PLDT_Hard)
        {
            difficulty.text = LanguageMgr.languageData.pveLevelHard;
        }
        starValueItem.SetData(maxStar,npcStar);
        // The tween reports float values from 0 to rewardMoney over 2 seconds, and each one is
        // truncated to int, so 249.7 shows as 249.
        moneyResItemTweenValue = UITweenValue.Begin(moneyResItem.gameObject, 2.0f, 0, rewardMoney,
          (value) =>
          {
              moneyResItem.SetData((int)value);
          }
        );
        soulResItemTweenValue = UITweenValue.Begin(soulResItem.gameObject, 2.0f, 0, rewardSoul,
          (value) =>
          {
              soulResItem.SetData((int)value);
          }
        );
        myCardExpPreviewItem.SetData(userLevel, curExp, maddExp);
        // With a null list the reward row is not touched and keeps the items from an earlier call.
        if (rewards != null)
        {
            FreshRewardItems(rewards, onSmallHeadItemClickHandler);
        }
    }

    public void FreshRewardItems(List<GameSmallHeadItemVO> infos, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        int itemCount = infos.Count;
        // The loop below indexes shItems up to itemCount, so it relies on this call leaving at
        // least that many pooled items in the list.
        rewardPool.SetSpawnCount(itemCount, ref shItems);
        for (int i = 0; i < itemCount; ++i)
        {
            shItems[i].SetData(infos[i],onSmallHeadItemClickHandler);
        }
        // Asks the grid to lay out its children again, since the number of items may have changed.
        rewardContainer.repositionNow = true;
    }
}
