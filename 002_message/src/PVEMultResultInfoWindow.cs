/*
 * Detail window that builds one PVEMultResultInfoItem per run and plays a swipe animation.
 * DoAnimation stores an optional end callback, locks the UI and plays the clip. With a callback it
 * plays at once; without one it waits a frame in a coroutine. OnAnimationStartHandler and
 * OnAnimationEndHandler release the lock. With no callback, the start handler also shows the title
 * effect and buttons. With a callback, the end handler calls it and then clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PVEMultResultInfoWindow : UIBasePane
{
	public delegate void OnAnimationCompleteHandler();

	public delegate List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<ResourceRewardInfo> rInfos);

	public delegate void OnLockUIHanlder(bool lockedUI);

	public UIButton closeBt;

	public UIButton backBt;

	public UIRichText numCountRichText;

	public UILabel nameLabel;

	public UITable rewardItemContainer;

	public UIPrefabPool rewardPrefabPool;

	public Animation animation;

	public GameObject titleEffect;

	public GameObject aniObje;

	public UIPanel bgPanel;

	public ExpGrowAniProgressBar.OnGetCurrentLevelUpExpHandler onGetLevelUpNeedExpHandler;

	public PVEMultResultInfoWindow.OnGetRewardsVoListHandler onGetRewardsVoListHandler;

	/// <summary>
	/// A null value here marks a play that reveals the window. A non-null value marks one that
	/// leads elsewhere when it ends.
	/// </summary>
	private PVEMultResultInfoWindow.OnAnimationCompleteHandler mOnAnimationEndHandler;

	public PVEMultResultInfoWindow.OnLockUIHanlder onLockUIHandler;

	private List<PVEMultResultInfoItem> shItems = new List<PVEMultResultInfoItem>();

	public void SetData(string name, List<MultiOnceGetInfo> itemRewards, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
	{
		this.CreatRewardItem(itemRewards, onSmallHeadItemClickHandler);
		// Shows the number of runs.
		this.numCountRichText.text = string.Format(LanguageMgr.languageData.pveMultResult_multFightCount, itemRewards.Count);
		this.nameLabel.text = name.ToString();
	}

	private void CreatRewardItem(List<MultiOnceGetInfo> itemRewards, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
	{
		int count = itemRewards.Count;
		this.rewardPrefabPool.SetSpawnCount<PVEMultResultInfoItem>(count, ref this.shItems);
		for (int i = 0; i < count; i++)
		{
			MultiOnceGetInfo multiOnceGetInfo = itemRewards[i];
			List<ResourceRewardInfo> mRewards = multiOnceGetInfo.mRewards;
			int allNumByType = this.GetAllNumByType(mRewards, ResourceType.RT_Silver);
			int allNumByType2 = this.GetAllNumByType(mRewards, ResourceType.RT_GENERAL_SOUL);
			// The exp handler is assigned before SetData, so the bar already has it when its data
			// arrives.
			this.shItems[i].expGrowAniProgressBar.onGetCurLevUpExpHandler = this.onGetLevelUpNeedExpHandler;
			// Rows are numbered from 1, so the first run's title shows 1.
			this.shItems[i].SetData(allNumByType, allNumByType2, this.onGetRewardsVoListHandler(mRewards), i + 1, multiOnceGetInfo.mAfterLev, multiOnceGetInfo.mAfterExp, multiOnceGetInfo.mAddExp, onSmallHeadItemClickHandler);
		}
		this.rewardItemContainer.repositionNow = true;
	}

	public void Dispose(GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
	{
		this.rewardPrefabPool.GetAllSpawnList<PVEMultResultInfoItem>(ref this.shItems);
		int count = this.shItems.Count;
		for (int i = 0; i < count; i++)
		{
			this.shItems[i].Dispose(onSmallHeadItemClickHandler);
		}
	}

	private int GetAllNumByType(List<ResourceRewardInfo> list, ResourceType type)
	{
		int count = list.Count;
		int num = 0;
		for (int i = 0; i < count; i++)
		{
			if (list[i].mResourceType == type)
			{
				num += list[i].mCount;
			}
		}
		return num;
	}

	public void DoAnimation(PVEMultResultInfoWindow.OnAnimationCompleteHandler onAnimationEndHandler, bool forward = false)
	{
		this.mOnAnimationEndHandler = onAnimationEndHandler;
		if (onAnimationEndHandler == null)
		{
			// Creates the background panel's draw calls at once when no end callback is given.
			NGUITools.ImmediatelyCreateDrawCalls(this.bgPanel.gameObject);
		}
		if (this.mOnAnimationEndHandler != null)
		{
			this.BeginPlay(forward);
		}
		else
		{
			base.StartCoroutine(this.StartPlayAni(forward));
		}
		if (this.onLockUIHandler != null)
		{
			this.onLockUIHandler(true);
		}
	}

	private IEnumerator StartPlayAni(bool forward)
	{
		// In a Unity coroutine, yielding a plain value waits one frame; the 20 is neither a frame
		// count nor seconds.
		yield return 20;
		this.BeginPlay(forward);
		yield break;
	}

	private void BeginPlay(bool forward)
	{
		this.animation.Play();
		// When forward is true, the clip starts at rotation 0 and plays forward from time 0. When
		// false, it starts turned 90 degrees about Y and plays backward from its end at speed -1.
		this.aniObje.transform.localRotation = ((!forward) ? Quaternion.Euler(new Vector3(0f, 90f)) : Quaternion.Euler(Vector3.zero));
		AnimationState animationState = this.animation["windowSwipeAni"];
		animationState.time = ((!forward) ? animationState.length : 0f);
		animationState.speed = ((!forward) ? -1f : 1f);
		// The title effect and both buttons stay hidden while the swipe plays.
		NGUITools.SetActive(this.titleEffect, false);
		NGUITools.SetActive(this.backBt.gameObject, false);
		NGUITools.SetActive(this.closeBt.gameObject, false);
	}

	public void OnAnimationStartHandler()
	{
		LogWrapper.LogInfo("start");
		// Only a revealing play with no end callback unlocks the UI here and shows the buttons
		// again.
		if (this.mOnAnimationEndHandler == null)
		{
			if (this.onLockUIHandler != null)
			{
				this.onLockUIHandler(false);
			}
			NGUITools.SetActive(this.titleEffect, true);
			NGUITools.SetActive(this.backBt.gameObject, true);
			NGUITools.SetActive(this.closeBt.gameObject, true);
		}
	}

	public void OnAnimationEndHandler()
	{
		LogWrapper.LogInfo("end" + this.mOnAnimationEndHandler);
		if (this.mOnAnimationEndHandler != null)
		{
			if (this.onLockUIHandler != null)
			{
				this.onLockUIHandler(false);
			}
			this.mOnAnimationEndHandler();
		}
		// Cleared after each end, so a later end does not run the callback again.
		this.mOnAnimationEndHandler = null;
	}
}
