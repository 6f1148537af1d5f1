/*
 * Renders a recharge-reward activity with one pooled reward row per sorted tier, the date range, a
 * days-plus-countdown timer, the amount charged and a segmented progress bar with one marker per
 * tier. The bar position comes from three helpers: CreatCompareArr builds the threshold array,
 * GetChargeLevel finds the current tier index and GetLevelGapValue gives the distance to the next
 * threshold. The controller supplies reward VOs and the claim callback through the two delegate
 * fields, which must be set before SetData runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PayRewardsWindow:UIBasePane
{
	public UIPrefabPool rewardsItemPool;

	public UIGridPlusComp grid;

	public UIScrollView scrollView;

	public UILabel acitivityTimeLable;

	public UILabel dayLabel;

	public UITimeCountDownLabel timeLable;

	public UIButton payMoneyBt;

	public UILabel payValueLabel;

	public UIPrefabPool progresPool;

	public UIGridPlusComp pgrid;

	public UIProgressBar progressBar;

	public UIWidget helpWidget;

	List<ActivityRewardsItem> aItems = new List<ActivityRewardsItem>();
	List<ProgressValueItem> pItems = new List<ProgressValueItem>();

	/// <summary>
	/// Guards the one-time onChange registration in SetData.
	/// </summary>
	bool init = false;

	public delegate List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<DailyQuestResourceReward> rInfos);
	public OnGetRewardsVoListHandler onGetRewardsVoListHandler;

	public ActivityRewardsItem.OnReceiveRewardBtnHandler mOnRewardBtnHandler;

	public void SetData(WelfareCharge wcData,List<WelfareProcessBaseInfo> sortList,GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
	{
		int pCount = wcData.mChargeProcess.Count;
		// Sizes the pool to the tier count so aItems[i] exists for each i below pCount.
		rewardsItemPool.SetSpawnCount(pCount,ref aItems);
		// With four or more tiers the help widget grows to fit every row plus 27; otherwise it
		// takes the scroll panel's view height.
		helpWidget.height = (int)(pCount >= 4 ? grid.cellHeight * pCount + 27 : scrollView.panel.GetViewSize().y);
		int i;
		WelfareProcessBaseInfo wItem;
		for (i = 0; i < pCount; i++) {
			wItem = sortList[i];
			aItems[i].SetData(wItem,onGetRewardsVoListHandler(wItem.mRewards),scrollView,
			                  onSmallHeadItemClickHandler,mOnRewardBtnHandler, ActivityRewardsItem.WelffareState.pay);
		}
		grid.repositionNow = true;
		
		LogWrapper.LogInfo(wcData.mBeginTime +"时间" + wcData.mEndTime);
		
		acitivityTimeLable.text = string.Format("{0:yyyy.MM.dd}~{1:yyyy.MM.dd}",
		                                        TimeUtil.ConvertIntDateTime(wcData.mBeginTime), 
		                                        TimeUtil.ConvertIntDateTime(wcData.mEndTime));



		DateTime endTime = TimeUtil.ConvertIntDateTime(wcData.mEndTime - TimeUtil.GetNowUnixTicks());
		// Whole days to the end, truncated toward zero; the label stays empty once less than one
		// day remains.
		int day = (int)(TimeUtil.ConvertIntDateTime(wcData.mEndTime) - DateTime.Now).TotalDays;
		LogWrapper.LogInfo("day"+day);
		dayLabel.text = day <= 0 ? string.Empty : day + LanguageMgr.languageData.activityreward_dayname;

		// The countdown shows only the remainder below whole days. Example: 2 days 5 hours left
		// gives day 2 and a 5-hour countdown.
		timeLable.SetValue(wcData.mEndTime - TimeUtil.GetNowUnixTicks() - day * 24 * 3600, true);
		
		payValueLabel.text = wcData.mHasCharge.ToString();
		
		
		progresPool.SetSpawnCount(pCount,ref pItems);
		// Each marker cell spans an equal share of the bar's background width.
		pgrid.cellWidth = progressBar.backgroundWidget.width / pCount;
		
		//判断档位
		List<int> levelArr = CreatCompareArr(wcData.mChargeProcess);
		int cLevel = GetChargeLevel(wcData.mHasCharge,levelArr);
		int minV = levelArr[cLevel];
		int minVGapValue = GetLevelGapValue(cLevel,levelArr);
		// Each tier owns 1/pCount of the bar, filled in proportion within the current gap.
		// Example: needs 100, 300 and 600 give levelArr 0, 100, 300, 600, so 200 charged gives
		// level 1, gap 200 and a value of 1/3 + 1/3 × 100/200 = 0.5. At or above 600 the gap is 0
		// and the value is 1.
		progressBar.value = cLevel * 1f / pCount + (1f/pCount) * ((minVGapValue != 0?((wcData.mHasCharge - minV)*1f/minVGapValue):0));//充值增加的进度比例
		
		
		// Hides the bar foreground whenever nothing has been charged.
		if (!init) {
			EventDelegate.Set(progressBar.onChange,()=>{
				NGUITools.SetActive(progressBar.foregroundWidget.gameObject,wcData.mHasCharge != 0);
			});
			init = true;
		}


		/***进度圈数据绑定***/


		
		int i2;
		for (i2 = 0; i2 < pCount; i2++) {
			// Markers follow the module's tier order rather than sortList, and the last marker
			// hides its gap sprite.
			pItems[i2].SetData(wcData.mChargeProcess[i2].mNeedProcess.ToString(),i2 != pCount - 1);
		}
		pgrid.repositionNow = true;
	} 


	/// <summary>
	/// Returns the index of the last threshold not above value. A value below the first threshold
	/// gives -1, and one at or above every threshold gives the last index.
	/// </summary>
	int GetChargeLevel(int value, List<int> infos) {
		int infoCount = infos.Count;
		for (int i = 0;i < infoCount;i++) {
			if (value < infos[i]) { 
				return i - 1;
			}
		}
		return infoCount - 1;
	}

	//构造比较数组
	List<int> CreatCompareArr(List<WelfareProcessBaseInfo> infos) {
		// Prepends 0 when the first tier needs more than zero, so any charge from zero falls into
		// level 0 rather than -1.
		List<int> rArr = new List<int>();
		int cCount = infos.Count;
		if (cCount > 0 && infos[0].mNeedProcess > 0) {
			rArr.Add(0);
		}
		for (int i = 0;i < cCount;i++) {
			rArr.Add(infos[i].mNeedProcess);
		}
		return rArr;
	}

	/// <summary>
	/// Returns the distance from this threshold to the next, or 0 at the top level so the bar adds
	/// no partial fill there.
	/// </summary>
	int GetLevelGapValue(int cLevel, List<int> infos) {
		
		if(cLevel == infos.Count - 1)
		{
			return 0;
		}
		return infos[cLevel + 1] - infos[cLevel];        // 当前差多少充值元宝
	}

}
