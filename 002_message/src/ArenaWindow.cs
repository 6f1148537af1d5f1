/*
 * Fills the arena screen. SetData stores the opponent list and the double-reward window, writes
 * the rank, honor and best-rank rich text, spawns one ArenaItem per opponent, and scrolls so the
 * player's own entry is in view once the grid repositions. SetSelectItem must run after SetData,
 * because it reads the stored list to show the chosen opponent's model, four head slots and fight
 * controls. Two countdowns keep running after that: one counts to the next 22:00 refresh and
 * re-arms itself each time it ends, and the other covers the double-reward period, split into
 * whole days and a remaining time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ArenaWindow : UIBasePane
{
	public UIScrollView scrollView;
	public UIPrefabPool arenaPool;
	public UIGridPlusComp arenaGrid;

	public CardModelContainer modelLoader;
	public UIPrefabPool targetCardsPool;
	public UIGridPlusComp targetCardsGrid;

	public UIButton ruleBtn;
	public UIButton formationBt;
	public UIButton rankBt;
	public UIButton arenaInfoBt;
	public UIButton honorShopBt;

	public UIButton fightBt;
	public GameObject consumeObj;//消耗令
	public GameObject effectObj;//特效

	public UILabel rankLabel;
	public UITimeCountDownLabel timeCountTimeLabel;
	public GameResourceItem honerResItem;
	public UIRichText highRankLevelRT;

	public UISelectOneComp arenaItemSelectOneComp;
	public UILabel onlyOneTipLabel;
	public UIGestureDirection gesture;
	public GameObject doubleLabelObj;
	public GameObject doubleSpriteObj;
	public UILabel dayLabel;
	public UITimeCountDownLabel doubleTimeLabel;

	/// <summary>
	/// Opponent list kept from SetData so that SetSelectItem can index into it.
	/// </summary>
	private List<ArenaUserPreShowInfo> mInfos;
	private int mBeginTime;
	private int mEndTime;
	/// <summary>
	/// Whole days left in the double-reward period; the countdown handlers use it to decide whether
	/// to count again or hide the markers.
	/// </summary>
	private int mDay;

	private List<ArenaItem> arenaItems = new List<ArenaItem>();
	private List<ArenaCardHeadItem> arenaCardHeadItems = new List<ArenaCardHeadItem>();

	public void SetData(List<ArenaUserPreShowInfo> infos, int rank,  int honer, int selfIndex, long curUserId,
		int highRank, int firstRank, int gold,int beginTime,int endTime)
	{
		mInfos = infos;
		mBeginTime = beginTime;
		mEndTime = endTime;
		rankLabel.text =  UIUtil.GetBitmapNumberWithPrefix(rank, "a");
		honerResItem.SetData(honer, -1);

		// A firstRank of -1 selects the template without the first-rank and gold parts; otherwise
		// five formatted fragments fill the template.
		if (firstRank == -1)
		{
			highRankLevelRT.text = string.Format(LanguageMgr.languageData.arena_HighRankRtNoFirst, " <font name='Arial' size='20' color='#ffffff'><effect style='outline' color='#4b300a' x='2' y='2'><gradient topColor='#fffbc9' bottomColor='#f2bf76'>" + "No." + highRank.ToString() + "</gradient></effect></font>");
		}
		else
		{
			highRankLevelRT.text = string.Format(LanguageMgr.languageData.arena_HighRankRT,
			" <font name='Arial' size='20' color='#ffffff'><effect style='outline' color='#4b300a' x='2' y='2'><gradient topColor='#fffbc9' bottomColor='#f2bf76'>" + "No." + highRank.ToString() + "</gradient></effect></font> ",
			"<font name='Arial' size='20' color='#48ff00'><effect style='shadow' color='#000000bf' x='1' y='1'>" + firstRank.ToString() + "</effect></font>",
			"<font name='UI/Font/FZY3JW' size='20' color='#ffffff'><effect style='outline' color='#4b300a' x='2' y='2'><gradient topColor='#fffbc9' bottomColor='#f2bf76'>",
			"</gradient></effect></font>",
			"<font name='Arial' size='20' color='#ffffff'><effect style='outline' color='#4b300a' x='2' y='2'><gradient topColor='#fffbc9' bottomColor='#f2bf76'><img name='cash' basewidth = '0'></img>" + gold.ToString() + "</gradient></effect></font>");
		}
	
		int count = infos.Count;

		LogWrapper.LogInfo("infos" + infos.Count);

		if (count == 1)
		{
			this.onlyOneTipLabel.text = LanguageMgr.languageData.area_onlyOneTipLabel;
		}

		// The tip shows only when exactly one entry is listed.
		NGUITools.SetActive(this.onlyOneTipLabel.gameObject, count == 1);

		// The pool brings arenaItems to count entries, which the loop below fills by index.
		arenaPool.SetSpawnCount(count, ref arenaItems);
		arenaGrid.repositionNow = true;
		// This is assigned rather than added, so each call replaces the previous scroll target;
		// scrolling waits for the reposition so that item positions are current.
		arenaGrid.onReposition = delegate ()
		{
			SetScrollDragAmount(selfIndex,3,false);
		};
		for (int j = 0; j < count; j++)
		{
			ArenaItem k = arenaItems[j];
			k.SetData(infos[j], curUserId);

		}

		SetTimeValue();
		SetDoubleRewardTimeValue();
	}

	private void SetTimeValue()
	{
		// Counts down to the next 22:00 refresh and sets itself as the finish handler, so a new
		// countdown starts each time one ends.
		int time = GetNowToNextTargetTime();
		if (time != 0)
		{
			timeCountTimeLabel.SetValue(time, true);
			timeCountTimeLabel.onCountFinishHandler = SetTimeValue;
		}
		else
		{
			SetTimeValue();
		}

	}

	/// <summary>
	/// 获取当前时间到距离下一个22点时间相差的秒数
	/// </summary>
	/// <returns></returns>
	private int GetNowToNextTargetTime()
	{
		//固定22 点整刷新
		int hour, min, sec;
		//小时
		hour = DateTime.Now.Hour;
		//分钟
		min = DateTime.Now.Minute;
		//秒
		sec = DateTime.Now.Second;
		int time = 0;
		if (hour < 22)
		{   //22点
			// The hour comes from DateTime.Now, but minutes and seconds come from DateTime.UtcNow.
			// Example: hour 20, minute 30, second 15 gives 1*3600 + 45 + 29*60 = 5385 seconds. The
			// 60 - second term is at least 1, so the result is never 0.
			time = (21 - hour) * 3600 + (60 - DateTime.UtcNow.Second) + (59 - DateTime.UtcNow.Minute) * 60;
		}
		else
		{  //次日22点
			// From 22:00 on, 24 hours are added so the target is the next day. Example: hour 23,
			// minute 30, second 15 gives 22*3600 + 45 + 1740 = 80985.
			time = (21 - hour + 24) * 3600 + (60 - DateTime.UtcNow.Second) + (59 - DateTime.UtcNow.Minute) * 60;
		}

		return time;
	}

	private void SetDoubleRewardTimeValue()
	{
		DateTime dtStart = TimeUtil.ConvertIntDateTime(mBeginTime);
		DateTime dtEnd = TimeUtil.ConvertIntDateTime(mEndTime);
		DateTime dtNow = System.DateTime.Now;
		if (dtNow >= dtStart && dtNow <= dtEnd)
		{
			NGUITools.SetActive(doubleLabelObj, true);
			NGUITools.SetActive(doubleSpriteObj, true);
			// Counts whole days until the end; the day label shows them, and the countdown below
			// covers only what remains after them. Example: with 2 days and 3 hours left, mDay is
			// 2 and the countdown gets the 3 hours.
			mDay = (dtEnd - dtNow).Days;
			// With zero whole days the day label is left empty.
			dayLabel.text = mDay <= 0 ? string.Empty : mDay + LanguageMgr.languageData.activityreward_dayname;
			doubleTimeLabel.SetValue(mEndTime - TimeUtil.GetNowUnixTicks() - mDay * 24 * 3600, true);
			doubleTimeLabel.onCountFinishHandler = DoubleTimeCountFinishaHandler;
			// While whole days remain, each tick sets the label back to normalColor.
			doubleTimeLabel.onTimeUpdateHandler = delegate (string timeStr, Color mColor)
			{
				if (mDay > 0)
				{
					doubleTimeLabel.GetComponent<UILabel>().color = doubleTimeLabel.normalColor;
				}
			};
		}
		else
		{
			NGUITools.SetActive(doubleLabelObj, false);
			NGUITools.SetActive(doubleSpriteObj, false);
		}
	}

	/// <summary>
	/// When the partial-day countdown ends with days still left, SetDoubleRewardTimeValue
	/// recomputes mDay and starts the next countdown; otherwise the period is over and both markers
	/// are hidden.
	/// </summary>
	private void DoubleTimeCountFinishaHandler()
	{
		if (mDay > 0)
		{
			SetDoubleRewardTimeValue();
		}
		else
		{
			NGUITools.SetActive(doubleLabelObj, false);
			NGUITools.SetActive(doubleSpriteObj, false);
		}
	}


	public void SetSelectItem(GeneralsTemplate template,int index,bool isSelf)
	{
		modelLoader.avatarPrevSettingIndex = ArtSharedDll.AvatarUIPrevSetting.PvP;
		modelLoader.SetData(template.mAppearanceData, false, false);

		
        // There are always four head slots; any slot past the opponent's general count is set
        // empty.
        targetCardsPool.SetSpawnCount<ArenaCardHeadItem>(4, ref arenaCardHeadItems);
        // index must be valid in the list stored by SetData.
        int targetCardCount = mInfos[index].mOtherGeneralTemplate.Count;
        for (int i = 0; i < 4; i++)
        {
            ArenaCardHeadItem headItem = arenaCardHeadItems[i];
			if (i < targetCardCount)
			{
				 GeneralsTemplate itemTemplate= mInfos[index].mOtherGeneralTemplate[i];
				headItem.SetData(itemTemplate.mStar, itemTemplate.mQua, itemTemplate.mHead);
			}
			else
			{
				headItem.SetEmptyData();
			}
			
        }

	
		NGUITools.SetActive(fightBt.gameObject, !isSelf);
		NGUITools.SetActive(consumeObj, !isSelf);
		if (isSelf)
		{
			NGUITools.SetActive(effectObj, false);
		}
		else
		{
			// Turning effectObj off before turning it on makes it re-enter the active state on
			// each selection of another player.
			NGUITools.SetActive(effectObj, false);
			NGUITools.SetActive(effectObj, true);
		}
		targetCardsGrid.repositionNow = true;
	}



	public void SetScrollDragAmount(int index, int position, bool updateScrollbars)
	{
		// The item count comes from arenaItems; index 0 also resets the scroll view to its start.
		CardUtil.SetScrollDragAmount(scrollView, arenaGrid, index, position, arenaItems.Count, updateScrollbars);
        if (index==0)
        {
			scrollView.ResetPosition();
		}
	}
}
