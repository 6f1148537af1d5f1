/*
 * Renders the mystic floor win screen: a floor title, two animated currency counters, an
 * experience bar and a pooled grid of reward items. Its controller calls SetData once per result,
 * which fills each part in turn.
 */
using System.Collections.Generic;
using UnityEngine;
using Spark;

public class TowerMysticFloorWinPanel : UIBasePane
{
    /// <summary>
    /// 层数名字
    /// </summary>
    public UIRichText floorName;
    public UISprite floorTypeSpri;
    public GameResourceItem moneyResItem;
    public GameResourceItem soulResItem;
    public UIButton shareBtn;
    public UIButton backBtn;
    public UIGridPlusComp rewardContainer;
    public UIPrefabPool rewardPool;
    public ExpGrowAniProgressBar myCardExpPreviewItem;
    private UITweenValue moneyResItemTweenValue;
    private UITweenValue soulResItemTweenValue;

    private List<GameSmallHeadItem> shItems = new List<GameSmallHeadItem>();
    /// <summary>
    /// The experience bar receives curExp before maddExp, the reverse of this method's parameter
    /// order. Reward items are refreshed only when rewards is non-null.
    /// </summary>
    public void SetData(TowerMysticFloor mysticFloor, int userLevel, int maddExp, int curExp, int rewardMoney, int rewardSoul, List<GameSmallHeadItemVO> rewards, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        floorTypeSpri.spriteName = TowerUtil.GetFloorTypeSpriteName(mysticFloor.mType);
        floorName.text = string.Format(LanguageMgr.languageData.tower_mysticFloorDesc, TowerUtil.GetFloorTypeName(mysticFloor.mType), FloorNumHtml(mysticFloor.mFloorId));
        // Each tween reports float values that the callback truncates to int before display, so
        // 12.7 shows as 12. The tween object is kept in a field.
        moneyResItemTweenValue = UITweenValue.Begin(moneyResItem.gameObject, 2.0f, 0, rewardMoney, value => moneyResItem.SetData((int)value, -1));
        soulResItemTweenValue = UITweenValue.Begin(soulResItem.gameObject, 2.0f, 0, rewardSoul, value => soulResItem.SetData((int)value, -1));
        myCardExpPreviewItem.SetData(userLevel, curExp, maddExp);
        if (rewards != null)
            FreshRewardItems(rewards, onSmallHeadItemClickHandler);
    }

    /// <summary>
    /// Same markup as the failure panel: the floor number is the only text inside the font, outline
    /// and gradient tags.
    /// </summary>
    string FloorNumHtml(int floorNum)
    {
        return "<font name='Arial' size='25' color='#ffffff'><effect style='outline' color='#4b300a' x='1' y='1'><gradient topColor='#fffbc9' bottomColor='#f2bf76'>" + floorNum + "</gradient></effect></font>";
    }

    /// <summary>
    /// Asks the pool to make shItems hold count spawned items, then fills items 0 to count-1 with
    /// the matching view object and click handler. Finally it flags the grid to reposition. With an
    /// empty list nothing is filled, but the reposition still runs.
    /// </summary>
    private void FreshRewardItems(List<GameSmallHeadItemVO> infos,GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        int count = infos.Count;
        rewardPool.SetSpawnCount<GameSmallHeadItem>(count, ref shItems);
        for (int i = 0; i < count; i++)
        {
            shItems[i].SetData(infos[i],onSmallHeadItemClickHandler,true);
        }
        rewardContainer.repositionNow = true;
    }
}
