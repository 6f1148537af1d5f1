/*
 * Fills the info block of the faction visit screen from the faction info: the building level and
 * points, the upgrade cost, the leader-only upgrade button, and three reward tiles for the current
 * respect level taken from the matching reward template.
 */
using System.Collections.Generic;
using UnityEngine;

public class FactionVisitInfoPanel :MonoBehaviour
{
    public UIButton upgradeBtn;

    public UILabel buildingLevel;
    public UILabel buildingValue;
    public UIRichText needBuildingValue;
    public UILabel UpgradeMaxLevelTips;

    public UIPrefabPool awardsPool;
    public UIGridPlusComp awardsGrid;
    private List<GameSmallHeadItem> items = new List<GameSmallHeadItem>();//奖励
    public UIRichText openTime;

    public void SetData(MyFactionInfo myFactionInfo)
    {
        // Three tiles, for energy, silver and honour. If no template matches the current level,
        // the pool shrinks to zero and the loop is skipped, so the null template is never read.
        int rewardItemLength=3;
        // The button needs enough building points and a respect level below 20, and only the
        // leader sees it. With a cost of 300, 250 points hides it.
        bool showUpgradeBtn = myFactionInfo.mRespect.mUpgradeNeedBuild <= myFactionInfo.mFactionbuilding && myFactionInfo.mRespectLevel < 20;
        NGUITools.SetActive(upgradeBtn.gameObject, (myFactionInfo.mPosition == FactionPosition.FP_Leader) && showUpgradeBtn);
        buildingLevel.text = "Lv." + myFactionInfo.mRespectLevel;
        buildingValue.text = myFactionInfo.mFactionbuilding.ToString();
        needBuildingValue.text = string.Format("<font name='Arial' size='22'>{0}</font>", myFactionInfo.mRespect.mUpgradeNeedBuild) + LanguageMgr.languageData.faction_construct;
        FactionRespectRewardTemplate curLevelRespectTemplate = GetRespectRewardByLevel(myFactionInfo.mRespectLevel, myFactionInfo.mRespect.mRespectRewards);
        if(curLevelRespectTemplate==null)
        {
            rewardItemLength = 0;
        }
        awardsPool.SetSpawnCount<GameSmallHeadItem>(rewardItemLength, ref items);
        for (int i = 0; i < rewardItemLength;i++)
        {
            ResourceRewardInfo info = new ResourceRewardInfo();
            if(i==0)
            {
                info.mResourceType = ResourceType.RT_Energy;
                info.mCount = curLevelRespectTemplate.mRewardEnergy;
            }
            else if(i==1)
            {
                info.mResourceType = ResourceType.RT_Silver;
                info.mCount = curLevelRespectTemplate.mRewardSilver;
            }
            else
            {
                info.mResourceType = ResourceType.RT_HONER;
                info.mCount = curLevelRespectTemplate.mRewardPrestige;
            }
            items[i].SetData(GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(info), null);
        }
        // Repositions the grid because the tile count may have changed.
        awardsGrid.repositionNow = true;

        // Level 20 or above replaces the cost row with the max level tip.
        if (myFactionInfo.mRespectLevel >= 20)
        {
            NGUITools.SetActive(UpgradeMaxLevelTips.gameObject, true);
            NGUITools.SetActive(needBuildingValue.transform.parent.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(UpgradeMaxLevelTips.gameObject, false);
            NGUITools.SetActive(needBuildingValue.transform.parent.gameObject, true);
        }
    }

    /// <summary>
    /// 通过等级获取该等级对应的拜访奖励信息
    /// </summary>
    /// <param name="level"></param>
    /// <param name="respectRewards"></param>
    /// <returns></returns>
    private FactionRespectRewardTemplate GetRespectRewardByLevel(int level, List<FactionRespectRewardTemplate> respectRewards)
    {
        // Returns the first template whose level matches, or null.
        for(int i = 0; i < respectRewards.Count; i++)
        {
            if(respectRewards[i].mLevel==level)
            {
                return respectRewards[i];
            }
        }
        return null;
    }
}
