/*
 * Shows text on a bubble and restarts its position and multi-alpha tweens together. It then
 * deactivates the object once the longer of the two delay-plus-duration spans has passed.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public class BubbleTextControl : MonoBehaviour {

	public UILabel label;

	void Start () 
	{
		if(label!=null)
		{
			label.maxLineCount = 900;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	public void Show(string text,float wantDuration,bool atlterNumColor=false)
	{
		positionControl.duration = wantDuration;
		mutiAlphaControl.duration = wantDuration;
		Show(text,atlterNumColor);
	}
	public void Show(string text,bool alterNumColor)
	{
		if(alterNumColor)
		{
			Regex regex=new Regex(@"[0-9]+");
			MatchCollection mc = regex.Matches(text);
			for(int i=0;i<mc.Count;i++)
			{
				
			}
		}
		// Cancelling the previous hide coroutine stops an earlier Show's timer from hiding this
		// newer bubble too soon.
		StopAllCoroutines();
		label.text = text;

		// Widgets are collected again on every call, inactive children included, so the alpha
		// tween covers the label after its text changes.
		mutiAlphaControl.widgets = GetComponentsInChildren<UIWidget>(true);
		
		positionControl.Stop();
		mutiAlphaControl.Stop();
		NGUITools.SetActive(gameObject,true);
		positionControl.Play();
		mutiAlphaControl.Play();
		// For example, a position delay of 0.5 and duration of 2 gives 2.5, and an alpha delay of
		// 1 and duration of 2 gives 3, so the bubble hides after 3 seconds.
		duration = positionControl.delay+positionControl.duration;
		if(duration<mutiAlphaControl.delay+mutiAlphaControl.duration)
		{
			duration = mutiAlphaControl.delay+mutiAlphaControl.duration;
		}
		StartCoroutine(DelayHide());
	}

	System.Collections.IEnumerator DelayHide()
	{
		yield return new WaitForSeconds(duration);
		NGUITools.SetActive(gameObject,false);
	}

	public PositionCtrl positionControl;
	public MultiAlphaControl mutiAlphaControl;
	float duration;
}
