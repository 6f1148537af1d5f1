/*
 * Drives the victory screen's widgets. SetData animates money and honor from 0, and shows or hides
 * the opponent-only buttons by target type. It also fills the versus panel and experience bar, and
 * spawns one reward icon when a reward was earned. SetRewardData marks one card as selected on the
 * perflop items and disables their colliders. When the selected card's animation ends,
 * OnAnimationFinishHandler flips the others, and each other card that finishes re-enables the
 * screen's buttons.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Arena normal win window.
/// </summary>
public class ArenaNormalWinWindow : UIBasePane
{
    public PlayerVsInfosItem playerVsInfosItem;
    public GameResourceItem moneyRes;
    public GameResourceItem honorRes;
    public UIButton targetInfoBt;
    public UIButton sendInfoBt;
    public UIButton damageInfoBtn;
    public UIButton backBt;
    public UIPrefabPool rewardPool;
    public UILabel sendinfoLable;
    public UIGridPlusComp btnCrid;
    int mSelectIndex;
    /// <summary>
    /// SetRewardData indexes this list by position, so it must hold at least as many items as the
    /// view objects passed in.
    /// </summary>
    List<PerflopItem> perflopItems = new List<PerflopItem>();
    public ExpGrowAniProgressBar myCardExpPreviewItem;
    public ExpGrowAniProgressBar.OnGetCurrentLevelUpExpHandler onGetCurrentLevelUpExpHandler;
    UITweenValue moneyResItemTweenValue;
	UITweenValue soulResItemTweenValue;

    public void SetData(int level, int addExp, int money, int honor, string name, int power, string targetName, int targetPower, int rewardCount, int curExp, int selfStar, int targerStar, ArenaTargetType targetT, ResourceRewardInfo mget_rewards, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        LogWrapper.LogInfo("addexp : " + addExp + "curExp  :" + curExp);
        // Tweens from 0 to the amount; the callback ignores the interpolated value and writes the
        // final amount each time it fires.
        moneyResItemTweenValue = UITweenValue.Begin(moneyRes.gameObject, 2, 0, money, delegate(float value) {
            moneyRes.SetData(money, -1);
        });
		soulResItemTweenValue = UITweenValue.Begin(honorRes.gameObject, 2, 0, honor, delegate(float value) {
			honorRes.SetData(honor, -1);
		});
        // Robot opponents hide the target-info and send buttons and widen grid cells from 208 to
        // 420.
        if (targetT == ArenaTargetType.ATT_Robot) {
            NGUITools.SetActive(sendInfoBt.gameObject, false);
            NGUITools.SetActive(targetInfoBt.gameObject, false);
            btnCrid.cellWidth = 420;
        } else {
            NGUITools.SetActive(sendInfoBt.gameObject, true);
            NGUITools.SetActive(targetInfoBt.gameObject, true);
            btnCrid.cellWidth = 208;
        }
        btnCrid.repositionNow = true;

        playerVsInfosItem.SetData(name, power, targetName, targetPower, selfStar, targerStar, true);
        myCardExpPreviewItem.onGetCurLevUpExpHandler = onGetCurrentLevelUpExpHandler;
        myCardExpPreviewItem.SetData(level, curExp, addExp);
        // The earned reward gets one icon from rewardPool, using its own mCount and the caller's
        // click handler. With no reward, nothing is spawned.
        if (mget_rewards != null) {
            GameSmallHeadItemVO vo = GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(mget_rewards, mget_rewards.mCount);
            GameSmallHeadItem rewardItem = rewardPool.SetSpawnCount<GameSmallHeadItem>();
            rewardItem.SetData(vo, onSmallHeadItemClickHandler,true);
        }
    }

    public void SetRewardData(List<GameSmallHeadItemVO> voList, int index)
    {

        // Clamps the selection to the last card. With 4 items, index 3 or 5 gives mSelectIndex 3,
        // while index 1 stays 1.
        if (index + 1 >= voList.Count)
        {
            LogWrapper.LogInfo("index is "+index+" 你选择的奖品为null ");
            mSelectIndex = voList.Count - 1;
            LogWrapper.LogInfo("mSelectIndex is" + mSelectIndex);           
        }
        else
        {
            mSelectIndex = index;
        }

        for (int i = 0; i < voList.Count; i++)
        {
            PerflopItem item = perflopItems[i];
            item.onPerflopItemAnimationFinishHandler = OnAnimationFinishHandler;
            // Only the card whose position equals mSelectIndex is marked as selected.
            item.SetData(voList[i], mSelectIndex == i);
            if (null != item.collider)
            {
                // Colliders are turned off so the cards cannot be clicked during or after the
                // reveal.
                item.collider.enabled = false;
            }
        }
        LogWrapper.LogInfo("SetRewardData end ");
    }

    public void SetSendInfoButtonState()
    {
        sendInfoBt.isEnabled = false;
        sendinfoLable.text = LanguageMgr.languageData.arena_SendInfoLable;
    }

    /// <summary>
    /// Compares against mSelectIndex. When the selected card finishes, every other card, matched by
    /// its own itemIndex, plays with false. Each non-selected card that finishes calls
    /// SetButtonState(true), so this runs once per such card.
    /// </summary>
    void OnAnimationFinishHandler(int index)
    {
        if (mSelectIndex == index)
        {
            int length = perflopItems.Count;
            for (int i = 0; i < length; i++)
            {
                PerflopItem item = perflopItems[i];
                if (item.itemIndex != index)
                {
                    item.Play(false);
                }
            }
        }
        else
        {
            LogWrapper.LogInfo("全部卡翻完！");
            SetButtonState(true);
        }
    }

    /// <summary>
    /// Enables or disables the four action buttons together.
    /// </summary>
    void SetButtonState(bool isEnabled)
    {
        targetInfoBt.isEnabled = isEnabled;
        sendInfoBt.isEnabled = isEnabled;
        damageInfoBtn.isEnabled = isEnabled;
        backBt.isEnabled = isEnabled;
    }

}
