/*
 * Shows fetter changes as a timed banner. SetData spawns one row per changed fetter across all
 * cards, then either plays at once or hides the banner. Play(true) fades in at the origin; when
 * that ends, a two-second value tween runs, and then Play(false) moves the banner up 150 and fades
 * it out.
 */
using UnityEngine;
using System.Collections.Generic;

public class GeneralFetterAniContainer : MonoBehaviour {

	private List<GeneralFetterAniItem> aniItems = new List<GeneralFetterAniItem>();
	public UIPanel panel;
	public UIPrefabPool prefabPool;
	public UIGridPlusComp gridPlus;

	private TweenAlpha ta;
	private UITweenValue tv;
	private TweenPosition tp;

	/// <summary>
	/// Rows are counted first so the pool is sized once, then filled in card order with a running
	/// index across the nested loops.
	/// </summary>
	public void SetData(List<GeneralFetterChangeInfo> fetterInfos,bool autoPlay = false) {
		var gNum = fetterInfos.Count;

		int totalNum = 0;
		{
			int i = 0;
			for (; i < gNum; i++)
			{
				totalNum += fetterInfos[i].mChangeFetterList.Count;
			}
		}

		prefabPool.SetSpawnCount(totalNum,ref aniItems);
		gridPlus.repositionNow = true;

		int index = 0;
		for (int i = 0; i < gNum; i++)
		{
			var lNum = fetterInfos[i].mChangeFetterList.Count;
			for (int j = 0; j < lNum; j++)
			{
				aniItems[index].SetData(fetterInfos[i].mCard,fetterInfos[i].mChangeFetterList[j].mFetterTemplate.mName,fetterInfos[i].mChangeFetterList[j].mOpen);
				index ++;
			}
		}

		if (autoPlay) {
			Play();
		}else {
			NGUITools.SetActive(this.gameObject,false);
		}
	}

	public void Play(bool enter = true) {
		NGUITools.SetActive(this.gameObject,true);
		// Disables tweens left from an earlier play before new ones start.
		if (null != ta) {
			ta.enabled = false;
		}
		if (null != tv) {
			tv.enabled = false;
		}
		if (null != tp) {
			tp.enabled = false;
		}
		if (enter) {
			panel.alpha = 0;
			ta = TweenAlpha.Begin(gameObject,0.5f,1);
			ta.AddOnFinished(new EventDelegate(OnShowFinish));
			transform.localPosition = Vector3.zero;
		}else {
			tp = TweenPosition.Begin(gameObject,0.5f,new Vector3(0,150));
			ta = 	TweenAlpha.Begin(gameObject,0.5f,0);
		}

	}

	private void OnShowFinish() {
		// Each callback removes itself once it fires, so a reused tween does not keep stacking
		// handlers.
		ta.RemoveOnFinished(new EventDelegate(OnShowFinish));
		// This tween has no value callback; it only times the two-second wait before the exit.
		tv = UITweenValue.Begin(gameObject,2,0,1);
		tv.AddOnFinished(new EventDelegate(ToWaitFinish));
	}

	private void ToWaitFinish() {
		tv.RemoveOnFinished(new EventDelegate(ToWaitFinish));

		Play(false);
	}
}
