/*
 * Counts a label down once per second starting at `from`, and fires the callback when the value
 * reaches `to` or goes below it. Ticks come from InvokeRepeating calling UpdateRemainTime. When
 * hasSource is set, each tick reads its value from updateSourceAction instead. While IsPause is
 * true, ticks are skipped without being cancelled.
 */
using UnityEngine;
using System;

public class CountDownControl : MonoBehaviour {
	public enum DisplayFormat
	{
		seconds=0,
		HHMMSS,
		MMSS,
	}
	public UILabel label;
	public string format="{0}";

	public int from = 60;

	public bool automatic;

	int mRemainTime;

	public bool hasSource;
	public Func<int> updateSourceAction = null;
	public DisplayFormat displayFormat;
	public int to;

	public UIEventListener.VoidDelegate callback{get;set;}

	public int remainTime
	{
		get{return mRemainTime;}
		set{
			mRemainTime = value;
			switch (displayFormat) {
				case DisplayFormat.HHMMSS:
					label.text = string.Format(format,UIUtil.SecondsToHHMMSS(mRemainTime));
					break;
				case DisplayFormat.MMSS:
					label.text = string.Format(format,UIUtil.SecondsToMMSS(mRemainTime));
					break;
				case DisplayFormat.seconds:label.text = string.Format(format,mRemainTime);break;
			}
			// This check runs on every set, so if StartCounting begins with `from` already at or
			// below `to`, the callback fires at once.
			if(mRemainTime<=to)
			{
				StopCounting();
				if(callback!=null)
				{
					callback(this.gameObject);
				}
			}
		}
	}

	/// <summary>
	/// Only redraws the label; it stores nothing, never stops the ticks and never fires the
	/// callback.
	/// </summary>
	public int remainTimeValue
	{
		set{
			switch (displayFormat) {
				case DisplayFormat.HHMMSS:
					label.text = string.Format(format,UIUtil.SecondsToHHMMSS(value));
					break;
				case DisplayFormat.MMSS:
					label.text = string.Format(format,UIUtil.SecondsToMMSS(value));
					break;
				case DisplayFormat.seconds:label.text = string.Format(format,value);break;
			}
		}
	}

	void OnEnable()
	{
		if(label==null)
		{
			label = this.gameObject.GetComponent<UILabel>();
		}
		if(automatic)
		{
			StartCounting();
		}
	}

	public void StartCounting()
	{
		StopCounting();
		remainTime = from;
		// A source-driven count keeps ticking even when `from` is at or below `to`, because the
		// source supplies its own values. The first tick comes one second after starting.
		if(hasSource || mRemainTime>to)
		{
			InvokeRepeating("UpdateRemainTime",1f,1f);
		}
	}

	public void StopCounting()
	{
		CancelInvoke ("UpdateRemainTime");
	}

	void UpdateSource()
	{
		if(updateSourceAction!=null)
		{
			int remainTime = updateSourceAction();
			switch (displayFormat) {
			case DisplayFormat.HHMMSS:
				label.text = string.Format(format,UIUtil.SecondsToHHMMSS(remainTime));
				break;
			case DisplayFormat.MMSS:
				label.text = string.Format(format,UIUtil.SecondsToMMSS(remainTime));
				break;
			case DisplayFormat.seconds:label.text = string.Format(format,remainTime);break;
			}
			if(remainTime<=to)
			{
				StopCounting();
				if(callback!=null)
				{
					callback(this.gameObject);
				}
			}
		}
	}

	void UpdateRemainTime()
	{
		if(IsPause)
		{
			return;
		}
		if(hasSource)
		{
			UpdateSource();
		}
		else
		{
			// With a negative `to`, reaching 0 does not stop the ticks, so the callback then runs
			// every second while the value stays at 0.
			if(remainTime>0)
			{
				remainTime-=1;
			}
			else
			{
				if(callback!=null)
				{
					callback(this.gameObject);
				}
			}
		}
	}

	void OnApplicationPause(bool pause)
	{


	}

	public bool IsPause{get;set;}
}
