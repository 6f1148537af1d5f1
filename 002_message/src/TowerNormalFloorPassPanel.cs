/*
 * Renders the normal floor pass screen: a floor number title, the boss name, two animated currency
 * counters, an experience bar and one pooled pass-condition item.
 */
using System.Collections.Generic;
using UnityEngine;
using Spark;
using ArtSharedDll;

public class TowerNormalFloorPassPanel : UIBasePane
{
    /// <summary>
    /// 层数名字
    /// </summary>
    public UIRichText floorNumText;
    public UILabel floorName;
    public GameResourceItem moneyResItem;
    public GameResourceItem soulResItem;
    public UIButton shareBtn;
    public UIButton backBtn;
    public UIGridPlusComp rewardContainer;
    public UIPrefabPool rewardPool;
    public ExpGrowAniProgressBar myCardExpPreviewItem;
    private UITweenValue moneyResItemTweenValue;
    private UITweenValue soulResItemTweenValue;

    private List<PassConditionItem> shItems = new List<PassConditionItem>();
    /// <summary>
    /// The experience bar takes curExp before maddExp. floor.mBossTemplate must be non-null.
    /// </summary>
    public void SetData(TowerFloor floor, int userLevel, int maddExp, int curExp, int rewardMoney, int rewardSoul)
    {
        floorNumText.text = string.Format(LanguageMgr.languageData.tower_floorDesc2, FloorNumHtml(floor.mFloorId));
        floorName.text = floor.mBossTemplate.mName;
        // Tweened values are truncated to int for display, so 99.9 shows as 99.
        moneyResItemTweenValue = UITweenValue.Begin(moneyResItem.gameObject, 2.0f, 0, rewardMoney, value => moneyResItem.SetData((int)value, -1));
        soulResItemTweenValue = UITweenValue.Begin(soulResItem.gameObject, 2.0f, 0, rewardSoul, value => soulResItem.SetData((int)value, -1));
        myCardExpPreviewItem.SetData(userLevel, curExp, maddExp);
        FreshRewardItems(floor);
    }

    /// <summary>
    /// The floor number is the only text inside the font, outline and gradient tags.
    /// </summary>
    string FloorNumHtml(int floorNum)
    {
        return "<font name='Arial' size='25' color='#ffffff'><effect style='outline' color='#4b300a' x='1' y='1'><gradient topColor='#fffbc9' bottomColor='#f2bf76'>" + floorNum + "</gradient></effect></font>";
    }

    /// <summary>
    /// The count is fixed at 1, so the pool is asked for one PassConditionItem. It is filled with
    /// the floor's pass-condition text and true, and then the grid is flagged to reposition.
    /// </summary>
    private void FreshRewardItems(TowerFloor floor)
    {
        int count = 1;
        rewardPool.SetSpawnCount<PassConditionItem>(count, ref shItems);
        for (int i = 0; i < count; i++)
        {
            shItems[i].SetData(TowerUtil.GetPassConditionDesc(floor), true);
        }
        rewardContainer.repositionNow = true;
    }
}
