/*
 * Fills one row of a carnival or opening-server event list. The row holds a description, a
 * horizontal strip of reward heads, a progress line and a claim or buy button. Each of the three
 * SetData overloads handles one row kind: quest, welfare or half-price goods. Each overload first
 * hides every status object and rebuilds the reward heads from the pooled list. It then shows only
 * the widgets that fit the row's DayOpenStatus. The id and event type saved on the row are passed
 * to onClickButton when the button is pressed, and tapping an unfinished row passes its condition
 * type to the matching row handler.
 */
using UnityEngine;
using System.Collections.Generic;
public class CarnivalItem : MonoBehaviour {

	public UIButton getBtn;
	public UIGridPlusComp grid;
	public UIPrefabPool itemPool;
	public UILabel descLable;
	public UISprite completeSpr;
	public UISprite SoldOutSpr;
	public UIRichText progressLabel;
	public UILabel btnLabel;
	public GameObject TaskTipObj;
	/// <summary>
	/// Current price widget; the half-price overload fills it with the cost and a second amount.
	/// </summary>
	public GameResourceItem soldNum;
	/// <summary>
	/// Crossed-out price widget; the half-price overload fills it with the doubled price and -1 as
	/// its second amount.
	/// </summary>
	public GameResourceItem oldSoldNum;
	public UIScrollView horiScrollView;
    /// <summary>
    /// Lets the whole row receive taps; the row click handlers only act on unfinished rows.
    /// </summary>
    public BoxCollider itemCollider;

	private DayOpenServerType mDayOpenServerType;
	private DayOpenServerQuestCondType mCondType;
	private DayOpenStatus mStatus;
	/// <summary>
	/// Set by SetCommonInfo or the welfare overload and read by ClickEvent, so the button always
	/// reports the id from the latest SetData.
	/// </summary>
	private int mId;
	/// <summary>
	/// Reused between calls: the pool grows or shrinks this list to the reward count, so heads are
	/// recycled instead of recreated.
	/// </summary>
	private List<CarnivalItemHead> headItems = new List<CarnivalItemHead>();
    public CarnivalItemHead.SendSpecialRewardHandler onSendSpecialRewardHandler;

	public OnClickButtonHandeler onClickButton;  
	public OnClikcCarnivalWelfareItemHandler onClickWelfareItemHandler;
	public OnClikcCarnivalQuestItemHandler onClickQustItemHandler;

	/// <summary>
	/// Quest row. SetCommonInfo must run before the status switch because it hides every status
	/// widget, and the switch then turns on only the ones this status needs.
	/// </summary>
	public void SetData(DayOpenServerType type, int id, DayOpenStatus status, string desc,List<GameSmallHeadItemVO> awardsInfo, int curProcess, int process, int processParam,DayOpenServerQuestCondType condType, GameSmallHeadItem.OnGameSmallHeadItemClick mOnGameSmallHeadItemClickHandler, UIScrollView verScrollView = null)
	{
		horiScrollView.ResetPosition();

		mCondType = condType;
		mDayOpenServerType = type;
		mStatus = status;
		SetCommonInfo(id,status,desc,awardsInfo, mOnGameSmallHeadItemClickHandler, verScrollView);
		// Set on every call because the half-price overload changes the same label to a buy
		// caption on recycled rows.
		btnLabel.text = LanguageMgr.languageData.pveRewardBox_get;

		switch(status)
		{
		case DayOpenStatus.DOS_CanRecive:
			NGUITools.SetActive(getBtn.gameObject, true);
			getBtn.isEnabled = true;
			break;
		case DayOpenStatus.DOS_HasRecive:
			NGUITools.SetActive(completeSpr.gameObject, true);
			break;
		case  DayOpenStatus.DOS_NotFinish:
			// A power goal has no task to jump to, so the row shows a disabled claim button
			// instead of the task tip.
			if(condType == DayOpenServerQuestCondType.DOSQCT_ReachPower)
			{
				NGUITools.SetActive(TaskTipObj, false);
				NGUITools.SetActive(getBtn.gameObject, true);
				getBtn.isEnabled = false;
			}
			else
			{
				NGUITools.SetActive(TaskTipObj, true);
			}
            itemCollider.enabled = true;
			break;
		}
		
		NGUITools.SetActive(progressLabel.gameObject, true);
		switch (condType)
		{
		// Rank goals show the best rank reached (curProcess) rather than a count. A rank of 0
		// means none yet, so the line is hidden.
		case DayOpenServerQuestCondType.DOSQCT_ReachArenaRank:
		case DayOpenServerQuestCondType.DOSQCT_ReachMagicWeaponDuplicateRank:
			if(curProcess > 0)
			{
				progressLabel.text = string.Format("<effect style='outline' color='#2f1400' x='2' y='2'><gradient topColor='#ffe8ab' bottomColor='#a9713c'>" + LanguageMgr.languageData.op_histroyHighRank + "</gradient></effect>" + "<font name='Arial' size='20' color='#ffce37'>" + "<effect style='shadow' color='251a10' x='1' y='1'>{0}</effect>" + "</font>",  curProcess);
				NGUITools.SetActive(progressLabel.gameObject, true);
			}
			else
			{
				NGUITools.SetActive(progressLabel.gameObject, false);
			}
			break;
		case DayOpenServerQuestCondType.DOSQCT_PassPveNpc:
			NGUITools.SetActive(progressLabel.gameObject, false);
			break;
		default:
            // All other goals show "current/target". For example, curProcess 3 and process 10
            // display as 3/10.
            progressLabel.text = string.Format("<effect style='outline' color='#2f1400' x='2' y='2'><gradient topColor='#ffe8ab' bottomColor='#a9713c'>" + LanguageMgr.languageData.DailyQuest_Progress + "</gradient></effect>" + "<font name='Arial' size='20' color='#ffce37'>" + "<effect style='shadow' color='251a10' x='1' y='1'>{0}/{1}</effect>" + "</font>",  curProcess, process);
			break;
		}
		// The closure captures this call's status and condType. Re-calling SetData replaces the
		// listener, so a recycled row never keeps an old row's state.
		UIEventListener.Get(gameObject).onClick = delegate(GameObject go){
			if(onClickQustItemHandler != null && status == DayOpenStatus.DOS_NotFinish)
            {
				onClickQustItemHandler(condType);
			}
		};
	}

	/// <summary>
	/// Welfare row. Unlike the other overloads it fills the reward strip itself, because an
	/// optional special reward adds one extra head.
	/// </summary>
	public void SetData(DayOpenServerType type, int id, DayOpenStatus status, string desc, List<GameSmallHeadItemVO> awardsInfo,
                        int curProcess, int process,DayOpenServerWelfareType condType, OpenServerSpecialReward specialReward,
						GameSmallHeadItem.OnGameSmallHeadItemClick mOnGameSmallHeadItemClickHandler, UIScrollView verScrollView = null)
	{
		horiScrollView.ResetPosition();
		mDayOpenServerType = type;
		mStatus = status;
		mId = id;

		SetAllObjDisable();

		descLable.text = desc;

		// Example: 3 awards plus a special reward spawn 4 heads. The awards fill indices 0 to 2
		// and the special head takes index 3.
		int itemCount = awardsInfo.Count;
        if(specialReward != null)
		{
			itemCount++;
		}
		itemPool.SetSpawnCount<CarnivalItemHead>(itemCount, ref headItems);

        int spc = awardsInfo.Count;
        for (int i = 0; i < spc; i++)
		{
			headItems[i].SetData(false, awardsInfo[i], mOnGameSmallHeadItemClickHandler,null,null, horiScrollView, verScrollView);
		}
        if(specialReward != null)
		{
			// The special head goes last and gets the special-reward handler, which must already
			// be set on this row before SetData.
			headItems[itemCount - 1].SetData(true, null, null, onSendSpecialRewardHandler, specialReward, horiScrollView, verScrollView);
		}

		grid.repositionNow = true;

		btnLabel.text = LanguageMgr.languageData.pveRewardBox_get;
		EventDelegate.Set(getBtn.onClick, ClickEvent);
		switch (status)
		{
		case DayOpenStatus.DOS_CanRecive:
			NGUITools.SetActive(getBtn.gameObject, true);
			getBtn.isEnabled = true;
			break;
		case DayOpenStatus.DOS_HasRecive:
			NGUITools.SetActive(completeSpr.gameObject, true);
			break;
		case DayOpenStatus.DOS_NotFinish:
			// Gold-spending goals and goals with no condition show a disabled claim button in
			// place of the task tip.
			if(condType == DayOpenServerWelfareType.DOSWT_ConsumeGold || condType == DayOpenServerWelfareType.DOSWT_NoCond)
			{
				NGUITools.SetActive(TaskTipObj, false);
				NGUITools.SetActive(getBtn.gameObject, true);
				getBtn.isEnabled = false;
			}
			else
			{
				NGUITools.SetActive(TaskTipObj, true);
			}
            itemCollider.enabled = true;
			break;
		}

		// Goals with no condition have nothing to count, so their progress line stays hidden.
		if(condType != DayOpenServerWelfareType.DOSWT_NoCond)
		{
			NGUITools.SetActive(progressLabel.gameObject, true);
			//个数
            progressLabel.text = string.Format("<effect style='outline' color='#2f1400' x='2' y='2'><gradient topColor='#ffe8ab' bottomColor='#a9713c'>" + LanguageMgr.languageData.DailyQuest_Progress + "</gradient></effect>" + "<font name='Arial' size='20' color='#ffce37'>" + "<effect style='shadow' color='251a10' x='1' y='1'>{0}/{1}</effect>" + "</font>", curProcess, process);
		}
		else
		{
			NGUITools.SetActive(progressLabel.gameObject, false);
		}
		UIEventListener.Get(gameObject).onClick = delegate(GameObject go){
			if(onClickWelfareItemHandler != null && status == DayOpenStatus.DOS_NotFinish)
            {
				onClickWelfareItemHandler(condType);
			}
		};
	}

	/// <summary>
	/// Half-price goods row: the button reads as a buy button, and soldNum and oldSoldNum show the
	/// current price and the doubled price.
	/// </summary>
	public void SetData(DayOpenServerType type, int id, DayOpenStatus status, string desc,List<GameSmallHeadItemVO> awardsInfo,
						int needMoney, int doubleGold, GameSmallHeadItem.OnGameSmallHeadItemClick mOnGameSmallHeadItemClickHandler, UIScrollView verScrollView = null,int realMoney = 0)
	{
		horiScrollView.ResetPosition();
		mDayOpenServerType = type; 
		mStatus = status;
		btnLabel.text = LanguageMgr.languageData.text_propBuy_3;
		SetCommonInfo(id,status,desc,awardsInfo, mOnGameSmallHeadItemClickHandler, verScrollView);

		switch(status)
		{
		case DayOpenStatus.DOS_CanRecive:
			// Both price widgets and the enabled buy button appear only while the goods can still
			// be bought.
			NGUITools.SetActive(SoldOutSpr.gameObject, false);
			NGUITools.SetActive(soldNum.gameObject, true);
			NGUITools.SetActive(oldSoldNum.gameObject, true);
			NGUITools.SetActive(getBtn.gameObject, true);
			getBtn.isEnabled = true;
			break;
		case DayOpenStatus.DOS_HasRecive:
			//icon
			NGUITools.SetActive(SoldOutSpr.gameObject, true);
			NGUITools.SetActive(getBtn.gameObject, false);
			break;
		case DayOpenStatus.DOS_NotFinish:
            itemCollider.enabled = true;
			break;
		}
		grid.repositionNow = true;

		// realMoney is the player's actual diamond count and is passed next to the price.
		soldNum.SetData(needMoney, realMoney);//真实的钻石数量
		oldSoldNum.SetData(doubleGold,-1);
	}

	/// <summary>
	/// Brings a recycled row back to a blank state so widgets from its previous status or kind
	/// don't stay visible.
	/// </summary>
	private void SetAllObjDisable()
	{
		NGUITools.SetActive(getBtn.gameObject, false);
		NGUITools.SetActive(completeSpr.gameObject, false);
		NGUITools.SetActive(SoldOutSpr.gameObject, false);
		NGUITools.SetActive(soldNum.gameObject, false);
		NGUITools.SetActive(oldSoldNum.gameObject, false);
		NGUITools.SetActive(TaskTipObj, false);
		NGUITools.SetActive(progressLabel.gameObject, false);
	}

	/// <summary>
	/// Shared setup for the quest and half-price overloads: stores the id, hides status widgets,
	/// spawns one head per award and wires the button.
	/// </summary>
	private void SetCommonInfo(int id, DayOpenStatus status,string desc, List<GameSmallHeadItemVO> awardsInfo, GameSmallHeadItem.OnGameSmallHeadItemClick mOnGameSmallHeadItemClickHandler, UIScrollView verScrollView)
	{
		mId = id;
		SetAllObjDisable();
		descLable.text = desc;
		itemPool.SetSpawnCount<CarnivalItemHead>(awardsInfo.Count, ref headItems);
		int itemCount = awardsInfo.Count;
		for (int i = 0; i < itemCount; i++)
		{
			headItems[i].SetData(false, awardsInfo[i], mOnGameSmallHeadItemClickHandler,null,null, horiScrollView, verScrollView);
		}

		grid.repositionNow = true;

		// EventDelegate.Set replaces the previous listener instead of adding one, so repeated
		// SetData calls don't stack clicks.
		EventDelegate.Set(getBtn.onClick, ClickEvent);
	}

	private void ClickEvent()
	{
		if(onClickButton != null)
		{
			onClickButton(mId, mDayOpenServerType);
		}
	}

	public delegate void OnClickButtonHandeler(int id, DayOpenServerType condType);
	public delegate void OnClikcCarnivalQuestItemHandler(DayOpenServerQuestCondType condType);
	public delegate void OnClikcCarnivalWelfareItemHandler(DayOpenServerWelfareType condType);
}
