/*
 * Builds the level gift list. SetData writes the title and the player's level, sizes the item pool
 * to one entry per level reward, and hands each item its reward and handlers. It then asks the
 * grid to lay out, and once layout finishes the scroll view moves to the first claimable reward.
 * Dispose passes the handlers back to every pooled item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ActivityLevelGiftWindow : UIBasePane
{
    public UIRichText tittleHintRichText;
    public UILabel levelLabel;
    public UIScrollView vertScrollView;
    public UIGridPlusComp grid;
    public UIPrefabPool prefabPool;

    List<LevelGiftBagItem> giftBagItems = new List<LevelGiftBagItem>();

    public void SetData(List<LevelReward> levelRewards, int playerLevel, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, LevelGiftBagItem.OnGetRewardsVoListHandler onGetRewardsVoListHandler, LevelGiftBagItem.ClickGetBtnSendRewardRequest clickGetBtnSendRewardRequest)
    { 
        tittleHintRichText.text = string.Format(LanguageMgr.languageData.activity_TittleHintRichText, "<font name='UI/Font/FZDHTJW' size='22' color='#ffffff'><effect style='outline' color='#773f0b' x='2' y='2'><gradient topColor='#fffce1' bottomColor='#eabc85'> " + LanguageMgr.languageData.activity_TittleHintLevel + " </gradient></effect></font>");
        levelLabel.text = "Lv." + playerLevel.ToString();
        // The loop below indexes giftBagItems by reward position, so after this call the list must
        // hold at least levelRewards.Count items.
        prefabPool.SetSpawnCount(levelRewards.Count, ref giftBagItems);

        for (int i = 0; i < levelRewards.Count; ++i)
        {
            giftBagItems[i].SetData(levelRewards[i], vertScrollView, onSmallHeadItemClickHandler, onGetRewardsVoListHandler, clickGetBtnSendRewardRequest);
        }
        grid.repositionNow = true;
        // Runs after the grid lays out and reads the statuses at that time. Example: received,
        // received, can-receive gives index 2. If no reward is claimable, index stays 0 and the
        // view is reset to its start.
        grid.onReposition = () =>
        {
            int index = 0;
            for (int i = 0; i < levelRewards.Count; ++i)
            {
                if (levelRewards[i].mStatus == LevelRewardStatus.LRS_CanRecive)
                {
                    index = i;
                    break;
                }
            }
            CardUtil.SetScrollDragAmount(vertScrollView, grid, index, 2, levelRewards.Count, false);
            if (index == 0)
            {
                vertScrollView.ResetPosition();
            }
        };
    }

    public void Dispose(GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, LevelGiftBagItem.ClickGetBtnSendRewardRequest clickGetBtnSendRewardRequest)
    {
        for (int i = 0; i < giftBagItems.Count; ++i)
        {
            giftBagItems[i].Dispose(onSmallHeadItemClickHandler, clickGetBtnSendRewardRequest);
        }
    }
}
