/*
 * Plays a fly-in animation: six effect objects are shown in a grid, then after one second each
 * tweens to one fixed point, hides itself on arrival and records that it landed. Once all six
 * flags in flysFinished are true, the blast object is shown. The end handler fires 0.5 seconds
 * after the tweens start, without waiting for their completion callbacks. effects must hold at
 * least six entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AwakeFlyEffect : MonoBehaviour
{
	public ControllerVoidDelegate mOnPlayEndHandler;

	public GameObject[] effects;

	public UIGridPlusComp grid;

	public GameObject effectBlast;

	/// <summary>
	/// One flag per effect slot. Each flag is set by that slot's tween callback and read by
	/// PlayJuJi.
	/// </summary>
	private bool[] flysFinished = new bool[6];

	private Vector3 targetVector3 = new Vector3(-166f, 187f, 0f);

	[ContextMenu("PlayFlyEffect")]
	public void Play()
	{
		NGUITools.SetActive(this.grid.gameObject, true);
		NGUITools.SetActive(this.effectBlast, false);
		for (int i = 0; i < 6; i++)
		{
			NGUITools.SetActive(this.effects[i], true);
		}
		// Requests a grid layout. The tweens begin only a second later, from wherever the grid has
		// placed each effect.
		this.grid.repositionNow = true;
		base.StartCoroutine(this.PlayEffect());
	}

	private IEnumerator PlayEffect()
	{
		yield return new WaitForSeconds(1f);
		EventDelegate.Set(TweenPosition.Begin(this.effects[0], 0.25f, this.targetVector3).onFinished, delegate
		{
			NGUITools.SetActive(this.effects[0], false);
			this.flysFinished[0] = true;
			this.PlayJuJi();
		});
		EventDelegate.Set(TweenPosition.Begin(this.effects[1], 0.25f, this.targetVector3).onFinished, delegate
		{
			NGUITools.SetActive(this.effects[1], false);
			this.flysFinished[1] = true;
			this.PlayJuJi();
		});
		EventDelegate.Set(TweenPosition.Begin(this.effects[2], 0.25f, this.targetVector3).onFinished, delegate
		{
			NGUITools.SetActive(this.effects[2], false);
			this.flysFinished[2] = true;
			this.PlayJuJi();
		});
		EventDelegate.Set(TweenPosition.Begin(this.effects[3], 0.25f, this.targetVector3).onFinished, delegate
		{
			NGUITools.SetActive(this.effects[3], false);
			this.flysFinished[3] = true;
			this.PlayJuJi();
		});
		EventDelegate.Set(TweenPosition.Begin(this.effects[4], 0.25f, this.targetVector3).onFinished, delegate
		{
			NGUITools.SetActive(this.effects[4], false);
			this.flysFinished[4] = true;
			this.PlayJuJi();
		});
		EventDelegate.Set(TweenPosition.Begin(this.effects[5], 0.25f, this.targetVector3).onFinished, delegate
		{
			NGUITools.SetActive(this.effects[5], false);
			this.flysFinished[5] = true;
			this.PlayJuJi();
		});
		yield return new WaitForSeconds(0.5f);
		if (this.mOnPlayEndHandler != null)
		{
			this.mOnPlayEndHandler();
		}
		yield break;
	}

	private void PlayJuJi()
	{
		bool flag = true;
		for (int i = 0; i < 6; i++)
		{
			// ANDs all six flags, so the blast shows only on the call made by the last tween to
			// finish.
			flag &= this.flysFinished[i];
		}
		if (flag)
		{
			NGUITools.SetActive(this.effectBlast, true);
		}
	}
}
