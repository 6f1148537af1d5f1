/*
 * Fills the replay result pane with both players' names and power and shows either the win effect
 * or the loss effect.
 */
using UnityEngine;

public class ArenaReplayResultWindow : UIBasePane {
	
	public PlayerVsInfosItem playerVsItem;
	
	public UIButton replayBt;
	public UIButton backBt;
	
	public GameObject winEffectObj;
	public GameObject failEffectObj;
	
	public void SetData(bool win,string selfName,int selfPower,string targetName,int targetPower,
		int selfStar=0,int targetStar=0)
	{
		// When both star values are left at 0, the versus item gets only names and power;
		// otherwise the stars are passed as well.
		if(selfStar==0 && targetStar==0)
		{
			playerVsItem.SetData(selfName,selfPower,targetName,targetPower);
		}else
		{
			playerVsItem.SetData(selfName,selfPower,targetName,targetPower,selfStar,targetStar,true);
		}
		
		NGUITools.SetActive(winEffectObj,win);
		NGUITools.SetActive(failEffectObj,!win);
	}
}
