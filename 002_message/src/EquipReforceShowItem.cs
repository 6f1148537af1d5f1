/*
 * Strengthen panel for one equipment item. It shows either a normal or a level-capped state, with
 * costs supplied by onGetShowAttriHandler, and forwards its two button clicks. After a strengthen
 * reply, UpdateReforceCallback starts the FlotageCharacter coroutine, which plays a card effect, a
 * sound, a label and attribute pop-ups for each result, 0.8 seconds apart. It then refreshes the
 * card and the panel. In auto mode a collider is shown, and a click on it stops the coroutine and
 * runs the same final refresh. Manual runs are wrapped in lockUI and unLockUI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ArtSharedDll;
using UnityEngine;

public class EquipReforceShowItem : UIStyleStateItem
{
	public NormalContainer normalContainer;
	public LimitContainer limitContainer;
	public GameResourceItem resItem;
	public GameAnimationShowAttr animShowAttr;
	public OnGetReforeceShowAttributesHandler onGetShowAttriHandler;
	
	public UIRichText levelUpLabel;

	public UIButton reforceBtn;
	public UIButton autoReforceBtn;
    public GameObject flotageCharacterCollider;
	/// <summary>
	/// Guards one-time binding of the button and collider handlers in SetData.
	/// </summary>
	bool init = false;
	
	public OnClickBtnHandler onReforceBtnHandler;
	public OnClickBtnHandler onAutoReforceBtnHandler;
    public OnClickBtnHandler lockUI;
    public OnClickBtnHandler unLockUI;

    public delegate void OnClickBtnHandler();
	/// <summary>
	/// Returns the attribute rows and writes the cost and the amount of money held.
	/// </summary>
	public delegate List<EquipShowAttrValue> OnGetReforeceShowAttributesHandler(Equip equip, out int cost, out int realMoney);
	
	Equip mEquip = null;
	/// <summary>
	/// Stored so the coroutine knows at start whether to lock and at the end whether to unlock or
	/// hide the overlays.
	/// </summary>
	bool mIsAutoReforce;
	public FlotageCharacterHandler updateCardInfoItem;
	public FlotageCharacterLelvelUpHandler onRefreshLeftUpHandler;
	public EquipCardPlayEffect onEquipCardPlayEffect;

	public delegate void FlotageCharacterHandler();
	public delegate void FlotageCharacterLelvelUpHandler(int addLevel, List<AttrShowAddValue> mAddAttr);
	public delegate void EquipCardPlayEffect(bool isPlay);
	public void SetData(Equip equip)
	{
		mEquip = equip;


		if(init == false)
		{
			EventDelegate.Set(reforceBtn.onClick, OnClickReforceBtn);
			EventDelegate.Set(autoReforceBtn.onClick, OnClickAutoReforceBtn);

			// This collider is active only during auto runs.
			UIEventListener.Get(flotageCharacterCollider).onClick = OnClickFlotageCharacterCollider;

			init = true;
		}
		
		UpdateReforceChangeItems();
		
	}

	void OnClickReforceBtn()
	{
		if(onReforceBtnHandler != null)
			onReforceBtnHandler();
	}

	void OnClickAutoReforceBtn()
	{
		if(onAutoReforceBtnHandler != null)
			onAutoReforceBtnHandler();
	}

	void OnClickFlotageCharacterCollider(GameObject go) {
		LogWrapper.LogInfo("停止协同程序");

		// Stopping by name works because the coroutine is started with the string form. unLockUI
		// is not needed here since auto runs never call lockUI.
		StopCoroutine("FlotageCharacter");

		if(updateCardInfoItem != null)
		{
			updateCardInfoItem();
		}
		if(onEquipCardPlayEffect != null)
		{
			onEquipCardPlayEffect(false);
		}

		UpdateReforceChangeItems();

		NGUITools.SetActive(go, false);

		NGUITools.SetActive(animShowAttr.gameObject, false);
	}

	/// <summary>
	/// 更新强化显示
	/// </summary>
	public void UpdateReforceChangeItems()
	{
		int cost = 0;
		int realMoney = 0;
		// Level at or above the limit shows the capped state. Example: limit 40 and level 40 give
		// limit, with the cost shown as 0 and both buttons disabled. The handler is still called
		// to get the rows and money, so it and mEquip must be set.
		if(mEquip.GetLimitLevel() <= mEquip.mLevel)
		{
			List<EquipShowAttrValue> list =  onGetShowAttriHandler(mEquip, out cost, out realMoney);
			limitContainer.SetData(list, mEquip.mLevel);
			resItem.SetData(0, realMoney);
			// The enum name is the state string the base class matches, with stateType naming the
			// enum.
			styleState = ReforceState.limit.ToString();
			reforceBtn.isEnabled = false;
			autoReforceBtn.isEnabled = false;
		}else
		{
			List<EquipShowAttrValue> list =  onGetShowAttriHandler(mEquip, out cost, out realMoney);
			normalContainer.SetData(list, mEquip.mLevel);
			resItem.SetData(cost, realMoney);
			styleState = ReforceState.normal.ToString();
			reforceBtn.isEnabled = true;
			autoReforceBtn.isEnabled = true;
		}
	}

	public void UpdateReforceCallback(List<EquipStrengthResult> result,bool isAutoReforce)
	{
		LogWrapper.LogInfo("调用协同程序");
		int count = result.Count;
		// An empty result list shows nothing and never locks the UI.
		if(count == 0)
			return;

		mIsAutoReforce = isAutoReforce;

		NGUITools.SetActive(flotageCharacterCollider, isAutoReforce);


		NGUITools.SetActive(animShowAttr.gameObject, true);

		StartCoroutine("FlotageCharacter", result);
	}

	IEnumerator FlotageCharacter(List<EquipStrengthResult> result)
	{
		if(!mIsAutoReforce)
			lockUI();

		for(int i = 0, count = result.Count; i < count; i++)
		{
            LogWrapper.LogInfo("播放特效");
			//主页面播放特效
			int upCount = result[i].mMultiCount;
			if(onEquipCardPlayEffect != null)
			{
				// Switching the effect off then on restarts it for every result.
				onEquipCardPlayEffect(false);
				onEquipCardPlayEffect(true);
				
				// A multiplier above 1 plays the critical sound. The label below likewise shows
				// the strike text with the count, for example 3; 0 or 1 shows plain success.
				if(upCount > 1) 
				{
					SoundManager.PlayUISound(UISound.Trigger_QiangHuaBaoJi);		
				}
				else
				{
					SoundManager.PlayUISound(UISound.Trigger_QiangHua);					   
				}
			}
			animShowAttr.Reset();
			if(upCount == 0 || upCount == 1)
			{
				levelUpLabel.text = LanguageMgr.languageData.equip_refourceSuccess;
			}
			else
			{
                levelUpLabel.text = string.Format(LanguageMgr.languageData.equip_refourceStrike, upCount);
			}
			animShowAttr.AddOtherShow(levelUpLabel.transform, GameAnimationShowAttr.ShowInListPosition.back, false);
			
			animShowAttr.AddAttrShow(result[i].mAddAttr, true);

			// Step-by-step card and attribute updates only happen when there are several results;
			// a single result relies on the final refresh after the loop.
			if(count > 1)
			{
				if(onRefreshLeftUpHandler != null)
					onRefreshLeftUpHandler(upCount, result[i].mAddAttr);
				normalContainer.RefreshAttrValue(upCount, result[i].mAddAttr);
			}

			yield return new WaitForSeconds(0.8f);
		}

		// Runs after the last result, matching what a collider click does when it cuts the run
		// short.
		if(updateCardInfoItem != null)
			updateCardInfoItem();

		UpdateReforceChangeItems();

		if(mIsAutoReforce == false)
			unLockUI();

		else
		{
			NGUITools.SetActive(flotageCharacterCollider, false);
			NGUITools.SetActive(animShowAttr.gameObject, false);
		}
	}

	#region implemented abstract members of UIStyleStateItem
	
	/// <summary>
	/// Tells UIStyleStateItem which enum the styleState strings come from.
	/// </summary>
	protected override Type stateType {
		get {
			return typeof(ReforceState);
		}
	}
	
	#endregion
	
	public enum ReforceState
	{
		normal,
		limit
	}
	
}
