/*
 * Summary window after a multi-run PVE fight. SetData fills the NPC name, the run count and the
 * reward icons, tweens the silver and soul totals up from 0, and animates the exp bar. DoAnimation
 * either shows the window as it is or, when aniSwipe is set, locks the UI and plays the swipe
 * clip, at once with an end callback or a frame later without one. The start and end handlers
 * release the lock the same way as in PVEMultResultInfoWindow.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PVEMultResultWindow : UIBasePane
{
	public delegate void OnAnimationCompleteHandler();

	public delegate void OnLockUIHanlder(bool lockedUI);

	public UILabel npcNameLabel;

	public UIRichText multNumLabel;

	public GameResourceItem moneyAddResItem;

	public GameResourceItem soulAddResItem;

	public UIScrollView scrollView;

	public UIGridPlusComp rewardItemContainer;

	public UIPrefabPool rewardPrefabPool;

	public UIButton infosBt;

	public UIButton backBt;

	public ExpGrowAniProgressBar expGrowAniProgressBar;

	public Animation animation;

	public GameObject titleEffect;

	public GameObject aniObje;

	/// <summary>
	/// Tweens that count the silver and soul labels upward in SetData.
	/// </summary>
	private UITweenValue moneyResItemTweenValue;

	private UITweenValue soulResItemTweenValue;

	public GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler;

	public ExpGrowAniProgressBar.OnGetCurrentLevelUpExpHandler onGetCurrentLevelUpExpHandler;

	private PVEMultResultWindow.OnAnimationCompleteHandler mOnAnimationEndHandler;

	public PVEMultResultWindow.OnLockUIHanlder onLockUIHandler;

	private List<GameSmallHeadItem> shItems = new List<GameSmallHeadItem>();

	public void SetData(int numMoney, int numSoul, string npcName, List<GameSmallHeadItemVO> rewards, int count, int preLevel, int maddExp, int needLevelUpExp, int curExp)
	{
		this.npcNameLabel.text = npcName;
		this.multNumLabel.text = string.Format(LanguageMgr.languageData.pveMultResult_multFightCount, count);
		this.CreatRewardItem(rewards);
		// Counts from 0 to numMoney over 2 seconds and truncates each step to int. For example,
		// 1000 shows rising values that end at 1000.
		this.moneyResItemTweenValue = UITweenValue.Begin(this.moneyAddResItem.gameObject, 2f, 0f, (float)numMoney, delegate(float value)
		{
			this.moneyAddResItem.SetData((int)value, -1);
		});
		this.soulResItemTweenValue = UITweenValue.Begin(this.soulAddResItem.gameObject, 2f, 0f, (float)numSoul, delegate(float value)
		{
			this.soulAddResItem.SetData((int)value, -1);
		});
		// The handler is assigned before SetData, so the bar can ask for the exp per level while
		// it animates.
		this.expGrowAniProgressBar.onGetCurLevUpExpHandler = this.onGetCurrentLevelUpExpHandler;
		this.expGrowAniProgressBar.SetData(preLevel, curExp, maddExp);
	}

	private void CreatRewardItem(List<GameSmallHeadItemVO> itemRewards)
	{
		int count = itemRewards.Count;
		this.rewardPrefabPool.SetSpawnCount<GameSmallHeadItem>(count, ref this.shItems);
		for (int i = 0; i < count; i++)
		{
			GameSmallHeadItem gameSmallHeadItem = this.shItems[i];
			gameSmallHeadItem.SetData(itemRewards[i], this.onSmallHeadItemClickHandler, true);
			UIDragScrollView uIDragScrollView = gameSmallHeadItem.GetComponent<UIDragScrollView>();
			if (null == uIDragScrollView)
			{
				gameSmallHeadItem.gameObject.AddComponent<UIDragScrollView>();
			}
		}
		// Asks the grid to lay out again after the reward count changed.
		this.rewardItemContainer.repositionNow = true;
	}

	public void DoAnimation(PVEMultResultWindow.OnAnimationCompleteHandler onAnimationEndHandler, bool forward = false, bool aniSwipe = false)
	{
		// Without aniSwipe the window appears at once at rotation 0 with its buttons visible, and
		// no lock or animation happens.
		if (!aniSwipe)
		{
			this.aniObje.transform.localRotation = Quaternion.Euler(Vector3.zero);
			NGUITools.SetActive(this.titleEffect, true);
			NGUITools.SetActive(this.backBt.gameObject, true);
			NGUITools.SetActive(this.infosBt.gameObject, true);
		}
		else
		{
			if (this.onLockUIHandler != null)
			{
				this.onLockUIHandler(true);
			}
			if (forward)
			{
				// Inside this branch forward is true, so the window is turned 90 degrees about Y
				// before the clip runs.
				this.aniObje.transform.localRotation = ((!forward) ? Quaternion.Euler(Vector3.zero) : Quaternion.Euler(new Vector3(0f, 90f)));
			}
			this.mOnAnimationEndHandler = onAnimationEndHandler;
			if (this.mOnAnimationEndHandler != null)
			{
				this.BeginPlay(forward);
			}
			else
			{
				base.StartCoroutine(this.StartPlayAni(forward));
			}
		}
	}

	private IEnumerator StartPlayAni(bool forward)
	{
		// Yielding a plain value waits one frame before the clip starts.
		yield return 20;
		this.BeginPlay(forward);
		yield break;
	}

	private void BeginPlay(bool forward)
	{
		this.animation.Play();
		AnimationState animationState = this.animation["windowSwipeAni"];
		// The direction is the reverse of the info window's. When forward is true the clip plays
		// backward from its end at speed -1. When false it plays forward from 0.
		animationState.time = ((!forward) ? 0f : animationState.length);
		animationState.speed = ((!forward) ? 1f : -1f);
		LogWrapper.LogInfo(string.Concat(new object[]
		{
			forward,
			"aniObje.transform.localRotation",
			this.aniObje.transform.localRotation
		}));
		// The title effect and both buttons stay hidden while the swipe plays.
		NGUITools.SetActive(this.titleEffect, false);
		NGUITools.SetActive(this.backBt.gameObject, false);
		NGUITools.SetActive(this.infosBt.gameObject, false);
	}

	public void OnAnimationEndHandler()
	{
		LogWrapper.LogInfo("..End");
		// Only a play with an end callback unlocks the UI here and then calls the callback.
		if (this.mOnAnimationEndHandler != null)
		{
			if (this.onLockUIHandler != null)
			{
				this.onLockUIHandler(false);
			}
			this.mOnAnimationEndHandler();
		}
		// Cleared after each end, so the callback runs at most once.
		this.mOnAnimationEndHandler = null;
	}

	public void OnAnimationStartHandler()
	{
		LogWrapper.LogInfo("start");
		// Only a play with no end callback unlocks the UI here and shows the buttons again.
		if (this.mOnAnimationEndHandler == null)
		{
			if (this.onLockUIHandler != null)
			{
				this.onLockUIHandler(false);
			}
			NGUITools.SetActive(this.titleEffect, true);
			NGUITools.SetActive(this.backBt.gameObject, true);
			NGUITools.SetActive(this.infosBt.gameObject, true);
		}
	}
}
