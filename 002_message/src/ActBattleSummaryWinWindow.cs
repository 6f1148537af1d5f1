/*
 * Lays out the activity battle victory summary: the title, animated silver and general soul
 * counters, an experience bar and a pooled grid of reward icons. The controller sets
 * onGetCurrentLevelUpExpHandler before it calls SetData, and SetData copies that handler to the
 * bar.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActBattleSummaryWinWindow : UIBasePane
{
    public UILabel enemyName;
    public GameResourceItem moneyResItem;
    public GameResourceItem soulResItem;
    public UIButton shareBtn;
    public UIButton backBtn;
    public UIGridPlusComp rewardContainer;
    public UIPrefabPool rewardPool;
    public ExpGrowAniProgressBar myCardExpPreviewItem;
    public ExpGrowAniProgressBar.OnGetCurrentLevelUpExpHandler onGetCurrentLevelUpExpHandler;
    
    private UITweenValue moneyResItemTweenValue;
    private UITweenValue soulResItemTweenValue;
    private List<GameSmallHeadItem> shItems = new List<GameSmallHeadItem>();

    public void SetData(int rewardMoney, int rewardSoul, string name, int levelvalue, List<GameSmallHeadItemVO> rewards,
                                GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler,int maddExp,int curExp)
    {
        this.enemyName.text = name;

        // Both counters tween from 0 to their reward, and each tween's callback sets the item to
        // the full reward amount.
        this.moneyResItemTweenValue = UITweenValue.Begin(this.moneyResItem.gameObject, 2, 0, rewardMoney, (value) =>
        {
            this.moneyResItem.SetData(rewardMoney);
        });

        this.soulResItemTweenValue = UITweenValue.Begin(this.soulResItem.gameObject, 2, 0, rewardSoul, (value) =>
        {
            this.soulResItem.SetData(rewardSoul);
        });
        
        // The handler is set before the bar's SetData so the bar can ask how much experience each
        // level needs.
        this.myCardExpPreviewItem.onGetCurLevUpExpHandler = this.onGetCurrentLevelUpExpHandler;
        this.myCardExpPreviewItem.SetData(levelvalue, curExp, maddExp);

        // A null list skips the icon refresh and leaves the previous icons in the grid.
        if (rewards != null)
        {
            this.FreshRewardItems(rewards, onSmallHeadItemClickHandler);
        }
    }

    public void FreshRewardItems(List<GameSmallHeadItemVO> infos, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        int len = infos.Count;
        // The pool grows or shrinks shItems to exactly len items, so the indexing below stays in
        // range.
        this.rewardPool.SetSpawnCount<GameSmallHeadItem>(len, ref this.shItems);
        for (int i = 0; i < len; i++)
        {
            this.shItems[i].SetData(infos[i], onSmallHeadItemClickHandler, true);
        }

        this.rewardContainer.repositionNow = true;
    }
}
