/*
 * Runs a foldable menu bar with three states: normal (folded), transition and unfold. Its arrow
 * button toggles between the two resting states through a 0-to-1 value tween. Items tween in
 * position and alpha while it runs, and the tween's finish callback sets the resting state and
 * visuals. Clicks during transition are ignored. onChangeStateHandler reports the open side when
 * unfolding starts and the folded side when folding ends. CloseMenuBar and ForceOpenMenuBar skip
 * the animation and apply an end state directly.
 */
using System.Collections.Generic;
using UnityEngine;

public class MenuBarItem : MonoBehaviour
{
	// 按钮.
	public UIButton arrowBt;
	// 箭头Spr.
	public UISprite arrowChageSpr;
	// 箭头可打开的文字.
	public string arrowOpenStr;
	// 箭头可关闭的文字.
	public string arrowCloseStr;
	// 背景动画Spr.
	public UISprite bgSpr;
	// 列表动画管理界面.
	public UIGridPlusComp grid;

	public float aniDuration = 0.3f;
	public Vector3 iconUnShowVec = new Vector3(-30, 0);
	public UITweener.Method aniCur;

	/// <summary>
	/// The grid's direct children, filled once in SetData. Their positions are what the icon tweens
	/// move.
	/// </summary>
	private BetterList<Transform> animationList = new BetterList<Transform>();
	private UIWidget[] alphaItemList;

	// 当状态改变后回调给外部红点管理类.
	public OnChangeStateHandler onChangeStateHandler;

	private List<TweenAlpha> gridAlphas;
	private List<TweenPosition> gridPoss;
	private TweenAlpha bgAlpha;

	public GameObject[] redPoint;

	public enum MenuState
	{
		normal,
		transition,
		unfold,
	}

	private UITweenValue aniTv;

	/// <summary>
	/// Holds the target state only briefly: SetState immediately replaces it with transition until
	/// the finish callback writes the resting state.
	/// </summary>
	public MenuState mState;

	private MenuState State
	{
		set
		{
			mState = value;
			SetState();
		}
	}

	/// <summary>
	/// Starts the animation toward the state just written to mState. Only normal and unfold start
	/// one.
	/// </summary>
	private void SetState()
	{
		switch (mState)
		{
		case MenuState.normal:
			mState = MenuState.transition;
			// 创建数值递增动画

			aniTv = UITweenValue.Begin(this.gameObject, aniDuration, 0, 1);
			EventDelegate.Set(aniTv.onFinished, OnFinishTweenToNormal);
			PlayIconEffect(false);

			break;

		case MenuState.unfold:
			mState = MenuState.transition;
			// The background starts fully transparent and visible, and the icons are reset to the
			// origin, so the fade-in and slide-out begin from a known place.
			bgSpr.alpha = 0;
			NGUITools.SetActive(bgSpr.gameObject, true);
			ResetEffectListPos(false);
			if (onChangeStateHandler != null)
			{
				onChangeStateHandler(true);
			}
			// 创建数值递增动画
			aniTv = UITweenValue.Begin(this.gameObject, aniDuration, 0, 1);
			EventDelegate.Set(aniTv.onFinished, OnFinishTweenToUnfold);
			// 播放完成以后显示按钮.
			NGUITools.SetActive(grid.gameObject, true);
			// 播放图标动画
			PlayIconEffect(true);
			break;
		}
	}

	void OnFinishTweenToNormal()
	{
		// The finish handler is detached so the shared value tween does not call it again on a
		// later run.
		if (null != aniTv)
		{
			aniTv.RemoveOnFinished(new EventDelegate(OnFinishTweenToNormal));
		}

		// Ending at normal hides both the background and the grid and only then reports the closed
		// state.
		mState = MenuState.normal;
		arrowChageSpr.spriteName = arrowOpenStr;
		arrowChageSpr.MakePixelPerfect();
		NGUITools.SetActive(bgSpr.gameObject, false);
		NGUITools.SetActive(grid.gameObject, false);
		if (onChangeStateHandler != null)
		{
			onChangeStateHandler(false);
		}
	}

	void OnFinishTweenToUnfold()
	{
		if (null != aniTv)
		{
			aniTv.RemoveOnFinished(new EventDelegate(OnFinishTweenToUnfold));
		}

		this.mState = MenuState.unfold;
		if (null != this.bgAlpha)
		{
			this.bgAlpha.enabled = false;
		}
		bgSpr.alpha = 1;
		NGUITools.SetActive(bgSpr.gameObject, true);
		arrowChageSpr.spriteName = arrowCloseStr;
		arrowChageSpr.MakePixelPerfect();
	}

	// 初始化MenuBar.
	public void SetData(MenuState initState)
	{
		// The item lists are built once from the grid, so children added to the grid later are not
		// animated.
		if (animationList.size == 0)
		{
			GetAnimationItemList(ref animationList);
		}

		if (alphaItemList == null || alphaItemList.Length == 0)
		{
			GetAlphaItemList();
		}

		// Sets the state directly without SetState, so no animation plays and no visuals change
		// here.
		this.mState = initState;

		// EventDelegate.Set replaces any earlier click delegate, so calling SetData again does not
		// stack toggles.
		EventDelegate.Set(arrowBt.onClick, delegate()
			{
				if (mState == MenuState.transition)
				{
					return;
				}

				switch (mState)
				{
				case MenuState.normal:
					State = MenuState.unfold;

					break;

				case MenuState.unfold:
					State = MenuState.normal;
					break;
				}
			});
	}

	// 设置红点.
	public void SetRedPointActive(params bool[] args)
	{
		// All red points but the last follow the matching argument, and missing arguments turn
		// them off. The last one shows if any shown argument is true. With 4 points and args
		// (false, true), points 0–2 get false, true, false and the last shows.
		int len = redPoint.Length;
		bool hadNew = false;
		for (int i = 0; i < len - 1; i++)
		{
			if (i + 1 <= args.Length)
			{
				if (args[i])
				{
					hadNew = true;
				}

				NGUITools.SetActive(redPoint[i], args[i]);
			}
			else
			{
				NGUITools.SetActive(redPoint[i], false);
			}
		}

		if (redPoint.Length > 1 && null != redPoint[redPoint.Length - 1])
		{
			NGUITools.SetActive(redPoint[redPoint.Length - 1], hadNew);
		}
	}

	// 关闭MenuBar.
	public void CloseMenuBar(bool tween)
	{
		// An animated close waits out a running transition and only animates from unfold. Other
		// calls stop all tweens and apply the folded end state at once, which also reports the
		// closed state.
		if (tween && mState == MenuState.transition)
		{
			return;
		}

		if (tween && mState == MenuState.unfold)
		{
			State = MenuState.normal;
		}
		else
		{
			DisableEffectTween();
			OnFinishTweenToNormal();
		}
	}

	/// <summary>
	/// Opens without animation and without calling onChangeStateHandler.
	/// </summary>
	public void ForceOpenMenuBar()
	{
		NGUITools.SetActive(grid.gameObject, true);
		ResetEffectListPos(true);
		OnFinishTweenToUnfold();
	}

	// 动画效果
	void PlayIconEffect(bool forward)
	{
		int len = animationList.size;
		TweenPosition item = null;

		if (null == gridPoss)
		{
			gridPoss = new List<TweenPosition>();
		}

		for (int i = 0; i < len; i++)
		{
			if (forward)
			{
				if (grid.arrangement == UIGridPlusComp.Arrangement.Horizontal)
				{
					// Horizontal grids place item i at i times the cell width, so with width 100
					// item 2 goes to x 200. Vertical grids step down by the cell height.
					item = TweenPosition.Begin(animationList[i].gameObject, aniDuration, new Vector3(i * grid.cellWidth, 0));
				}
				else
				{
					item = TweenPosition.Begin(animationList[i].gameObject, aniDuration, new Vector3(0, -i * grid.cellHeight));
				}

				item.method = aniCur;
			}
			else
			{
				item = TweenPosition.Begin(animationList[i].gameObject, aniDuration, iconUnShowVec);
				item.method = aniCur;
			}

			// The cached tween lists are filled on the first run and, once their count matches the
			// item count, are not extended.
			if (gridPoss.Count != len)
			{
				gridPoss.Add(item);
			}
		}

		if (null == gridAlphas)
		{
			gridAlphas = new List<TweenAlpha>();
		}

		len = alphaItemList.Length;
		for (int i = 0; i < len; i++)
		{
			TweenAlpha t;
			if (forward)
			{
				t = TweenAlpha.Begin(alphaItemList[i].gameObject, aniDuration, 1);
				// The background tween is restarted once per alpha item, and bgAlpha keeps the
				// last one.
				bgAlpha = TweenAlpha.Begin(bgSpr.gameObject, aniDuration, 1);
			}
			else
			{
				t = TweenAlpha.Begin(alphaItemList[i].gameObject, aniDuration, 0);
				bgAlpha = TweenAlpha.Begin(bgSpr.gameObject, aniDuration, 0);
			}

			if (gridAlphas.Count != len)
			{
				gridAlphas.Add(t);
			}
		}
	}

	void DisableEffectTween()
	{
		if (null != gridPoss)
		{
			int len = gridPoss.Count;
			for (int i = 0; i < len; i++)
			{
				gridPoss[i].enabled = false;
			}
		}

		if (null != gridAlphas)
		{
			int len = gridAlphas.Count;
			for (int i = 0; i < len; i++)
			{
				gridAlphas[i].enabled = false;
			}
		}

		if (null != aniTv)
		{
			aniTv.enabled = false;
		}
	}

	/// <summary>
	/// 重置物体位置
	/// </summary>
	/// <param name="gridNormal">true则将物体重置到grid设置的位置，false则将物体重置到原点</param>
	void ResetEffectListPos(bool gridNormal)
	{
		// Running tweens are stopped first so they cannot overwrite the positions set below.
		DisableEffectTween();

		int len = animationList.size;
		Transform tmpTran;
		for (int i = 0; i < len; i++)
		{
			tmpTran = animationList[i];
			if (gridNormal)
			{
				if (grid.arrangement == UIGridPlusComp.Arrangement.Horizontal)
				{
					tmpTran.localPosition = new Vector3(grid.cellWidth * i, 0);
				}
				else
				{
					tmpTran.localPosition = new Vector3(0, -i * grid.cellHeight);
				}
			}
			else
			{
				animationList[i].localPosition = Vector3.zero;
			}
		}

		if (null == alphaItemList)
		{
			return;
		}

		len = alphaItemList.Length;
		for (int i = 0; i < len; i++)
		{
			if (gridNormal)
			{
				// Alpha is restored to 1 only for grid placement. Resetting to the origin leaves
				// alpha as the tweens left it.
				alphaItemList[i].alpha = 1.0f;
			}
		}

		if (null != gridAlphas)
		{
			len = gridAlphas.Count;
			for (int i = 0; i < len; i++)
			{
				gridAlphas[i].enabled = false;
			}
		}

		if (null != gridPoss)
		{
			len = gridPoss.Count;
			for (int i = 0; i < len; i++)
			{
				gridPoss[i].enabled = false;
			}
		}
	}

	// 获取菜单条按钮列表.
	private void GetAnimationItemList(ref BetterList<Transform> effList)
	{
		int len = grid.transform.childCount;
		for (int i = 0; i < len; i++)
		{
			effList.Add(grid.transform.GetChild(i));
		}
	}

	// 获得Alpha渐变UI组件
	private void GetAlphaItemList()
	{
		// Inactive children are included, so hidden items are faded as well.
		alphaItemList = grid.GetComponentsInChildren<UIWidget>(true);
	}

	#region Callback
	public delegate void OnChangeStateHandler(bool open);
	#endregion
}
