/*
 * Builds the star-reward popup. SetData sizes a pooled row list to the reward list, fills each row
 * and repositions the grid. SetBottom then sets the upgrade, refresh and one-key sections from the
 * reward level, the user's level and the remaining counts. Dispose passes the handlers back to
 * every row so each can remove them.
 */
using UnityEngine;
using System.Collections.Generic;

public class AstrologyRewardWindow : UIBasePane
{
  public UIButton                   closeBtn;

  public UIGridPlusComp             grid;
  public UIPrefabPool               prefabPool;

  public UILabel                    upgradeRewardLabel;
  public UIButton                   upgradeRewardBtn;

  public GameObject                 refreshRewardObj;
  public UIRichText                 refreshRewardRT;
  public UILabel                    refreshNeedGoldLabel;
  public UIButton                   refreshRewardBtn;

  public UIRichText                 oneKeyTakeRewardRT;
  public UIButton                   oneKeyTakeRewardBtn;

  private List<AstrologyRewardItem> rewardItems     = new List<AstrologyRewardItem>();

  /// <summary>
  /// normalCor is a pale peach and redColor is a strong red, used for the upgrade label when the
  /// level requirement is met or not.
  /// </summary>
  private Color normalCor   = new Color(1f, 0.8627451f, 0.7607843f);
  private Color redColor    = new Color(0.8392157f, 0.22745098f, 0.22745098f);

  public void SetData(List<AstrologyStarReward> rewardList, int curRewardLevel, int upgradeNeedLevel, int refreshRewardCount, int refreshNeedGold, int userMoneyCount, int curUserLevel, int oneKeyNeedLevel, int starStoneCount, AstrologyRewardItem.OnTakeAstrologyRewardRequest onTakeAstrologyRewardRequest, GameSmallHeadItem.OnGameSmallHeadItemClick onGameSmallHeadItemClick)
  {
    // The pool resizes rewardItems to the reward count, so the loop below can index both lists
    // together.
    prefabPool.SetSpawnCount(rewardList.Count, ref rewardItems);
    int i = 0;
    for (i = 0; i < rewardItems.Count; i++)
    {
      rewardItems[i].SetData(rewardList[i], onTakeAstrologyRewardRequest, onGameSmallHeadItemClick);
    }
    grid.Reposition();

    bool haveCanReceived = RewardListHaveCanReceived(rewardList);
    SetBottom(curRewardLevel, upgradeNeedLevel, refreshRewardCount, refreshNeedGold, userMoneyCount, curUserLevel, oneKeyNeedLevel, starStoneCount, haveCanReceived);
  }

  void SetBottom(int curRewardLevel, int upgradeNeedLevel, int refreshRewardCount, int refreshNeedGold, int userMoneyCount, int curUserLevel, int oneKeyNeedLevel, int starStoneCount, bool haveCanReceived)
  {
    // Levels 1 and 2 show the level needed to upgrade, in red with the button disabled while the
    // user is below it. Level 3 shows the highest-level text with the button always disabled. Any
    // other value leaves the label and button unchanged.
    switch (curRewardLevel)
    {
      case 1:
      case 2:
        {
          upgradeRewardLabel.text = string.Format(LanguageMgr.languageData.AstrologyReward_UpgradeRewardLevel, upgradeNeedLevel);
          upgradeRewardLabel.color = (curUserLevel < upgradeNeedLevel) ? redColor : normalCor;
          upgradeRewardBtn.isEnabled = curUserLevel >= upgradeNeedLevel;
        }
        break;
      case 3:
        {
          upgradeRewardLabel.text = LanguageMgr.languageData.AstrologyReward_UpgradeRewardHighestLevel;
          upgradeRewardLabel.color = redColor;
          upgradeRewardBtn.isEnabled = false;
        }
        break;
    }

    // The refresh section is hidden at reward level 1 and only filled at other levels.
    NGUITools.SetActive(refreshRewardObj, 1 != curRewardLevel);
    if (1 != curRewardLevel)
    {
      // A count of 0 or less is written in red and then opens a yellow font; a positive count is
      // written in yellow. The second format argument supplies the closing tag.
      refreshRewardRT.text = string.Format(LanguageMgr.languageData.AstrologyReward_RefreshRemainCount, ((refreshRewardCount <= 0) ? (" <font name='UI/Font/FZY3JW' size='18' color='#d63a3a'>" + refreshRewardCount + "</font><font name='UI/Font/FZY3JW' size='18' color='#ffce37'>") : (" <font name='UI/Font/FZY3JW' size='18' color='#ffce37'>" + refreshRewardCount)), "</font>");
      refreshNeedGoldLabel.text = refreshNeedGold + "";
      refreshRewardBtn.isEnabled = refreshRewardCount > 0;
    }

    oneKeyTakeRewardRT.text = string.Format(LanguageMgr.languageData.AstrologyReward_OneKeyTakeRewardRT, " <img name='zhanxing' basewidth = '0'></img><font name='UI/Font/FZY3JW' size='20' color='#ffce37'>" + starStoneCount, "</font>");
    // Below the required level the button is disabled and the text is replaced by the level
    // requirement. Otherwise the button is enabled only if some reward can be received.
    oneKeyTakeRewardBtn.isEnabled = (curUserLevel < oneKeyNeedLevel) ? false : haveCanReceived;
    if (curUserLevel < oneKeyNeedLevel)
    {
      oneKeyTakeRewardRT.text = "<font name='UI/Font/FZY3JW' size='20' color='#d63a3a'>" + string.Format(LanguageMgr.languageData.AstrologyReward_OneKeyTakeNeedLevel, oneKeyNeedLevel) + "</font>";
    }
  }

  /// <summary>
  /// Returns at the first reward whose status is ASRS_CanReceive; an empty list gives false.
  /// </summary>
  private bool RewardListHaveCanReceived(List<AstrologyStarReward> rewardList)
  {
    for (int i=0; i<rewardList.Count; i++)
    {
      if (AstrologyStarRewardStatus.ASRS_CanReceive == rewardList[i].mStatus)
      {
        return true;
      }
    }
    return false;
  }

  public void Dispose(AstrologyRewardItem.OnTakeAstrologyRewardRequest onTakeAstrologyRewardRequest, GameSmallHeadItem.OnGameSmallHeadItemClick onGameSmallHeadItemClick)
  {
    for (int i = 0; i < rewardItems.Count; i++)
    {
      rewardItems[i].Dispose(onTakeAstrologyRewardRequest, onGameSmallHeadItemClick);
    }
  }
}
