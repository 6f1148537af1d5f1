/*
 * Fills a popup for one cave with its icon, name, countdowns, silver figures and boost text, then
 * picks buttons, cost and owner details by whether the cave is the player's own, unowned, or held
 * by someone else. SetData drives all of it and writes the chosen State name into the
 * ExploringCaveWindowState component so that component can switch to the matching style. Assign
 * the finish handlers to the public fields before calling SetData, because SetData copies them
 * onto the countdown labels. SetExploringCountDownCbHandler hooks the occupation countdown so that
 * each tick reports the time text and the expected silver to the caller.
 */
using UnityEngine;

public class ExploringCaveWindow : UIBasePane {

	/// <summary>
	/// Receives the occupation countdown text and the silver figure from GetPreReceiveMoney on
	/// every tick.
	/// </summary>
	public delegate void OnExploringTimeCountHandler (string timeStr,int money);

	public delegate void OnClickItemHeadHandler (ExploringCave cave);

	/// <summary>
	/// These names must match the style states, because SetData stores State.ToString() as the
	/// style name.
	/// </summary>
	public enum State{
		none,
		selfHaveExploring,
		targetHaveExploring
	}
	
	private ExploringCaveWindowState state;

    /// <summary>
    /// 固有图标
    /// </summary>
	public UISprite iconSpr;
    /// <summary>
    /// 固有名
    /// </summary>
	public UILabel caveName;
    /// <summary>
    /// 已占领倒计时
    /// </summary>
	public UITimeCountDownLabel exploringCountTime;
    /// <summary>
    /// 固有总获得银币
    /// </summary>
	public UIRichText exporingGetRes;
    /// <summary>
    /// 固有预计获得银币描述
    /// </summary>
	public UIRichText preExploringGetRes;
    /// <summary>
    /// 固有增幅描述
    /// </summary>
	public UIRichText gwDesRich;
    /// <summary>
    /// 保护罩倒计时
    /// </summary>
	public UITimeCountDownLabel proTectCountTime;
    /// <summary>
    /// 名字文本
    /// </summary>
	public UIRichText owerNameLabel;
    /// <summary>
    /// 主将预设体
    /// </summary>
	public UIPrefabPool headPrefabPool;
    /// <summary>
    /// 战力文本
    /// </summary>
	public UILabel powerLabel;
    /// <summary>
    /// 战力/圣盟名字GRID
    /// </summary>
	public UIGridPlusComp powerAndFacGrid;
    /// <summary>
    /// 圣盟文本
    /// </summary>
	public UIRichText factionNameLabel;
    /// <summary>
    /// 圣盟
    /// </summary>
	public GameObject factionObj;
    /// <summary>
    /// 圣盟buffget状态显示
    /// </summary>
	public UISprite factionGetSign;
    /// <summary>
    /// 圣盟获得说明
    /// </summary>
	public UIRichText buffGetRich;
    /// <summary>
    /// 消耗资源
    /// </summary>
	public GameResourceItem costEnergyRes;
    /// <summary>
    /// 消耗描述label
    /// </summary>
	public UILabel costLabel;
    /// <summary>
    /// 按钮1label
    /// </summary>
	public UILabel leftBtLabel;
    /// <summary>
    /// 按钮右label
    /// </summary>
	public UILabel rightBtLabel;
    /// <summary>
    /// 固有增幅底部描述label
    /// </summary>
	public UIRichText bottomGwDesRich;
    /// <summary>
    /// 固有增幅底部固镖次数
    /// </summary>
	public UIRichText bottomGwCountRich;
    /// <summary>
    /// 固镖消耗货币
    /// </summary>
	public GameResourceItem gwCostRes;
    /// <summary>
    /// 掠夺CD倒计时
    /// </summary>
	public UITimeCountDownLabel robCdCountTime;
    /// <summary>
    /// 掠夺CDgameobject
    /// </summary>
	public GameObject countTimeObje;
    /// <summary>
    /// 关闭按钮
    /// </summary>
	public UIButton closeBt;
    /// <summary>
    /// 按钮左
    /// </summary>
	public UIButton leftBt;
    /// <summary>
    /// 按钮右
    /// </summary>
	public UIButton rightBt;
	

	/// <summary>
	/// Chosen in SetData; decides which buttons, costs and owner fields are filled.
	/// </summary>
	ExploringCaveWindow.State mState;

	ExploringCave mC;

	private Vector2 haveGwPos = new Vector2 (-45, 1);

	private Vector2 noGwPos = new Vector2 (-45, 1);

	/// <summary>
	/// Right button label offsets: haveRobCdLabelVec is used when a timer shares the button and in
	/// the own-cave layout, noRobCdLabelVec otherwise.
	/// </summary>
	private Vector2 haveRobCdLabelVec = new Vector2 (60, 0);

	private Vector2 noRobCdLabelVec = Vector2.zero;

	bool mHavefactionBuff;

	public UITimeCountDownLabel.OnTimeCountFinishHandler mOnProtectCountCompleteHandler;

	public UITimeCountDownLabel.OnTimeCountFinishHandler mOnExploringTimeCompleteHandler;

	public OnClickItemHeadHandler onClickItemHeadHandler;

	/// <summary>
	/// Set by SetExploringCountDownCbHandler and called from OnUpdateCountDownHandler; while it is
	/// null, ticks are ignored.
	/// </summary>
	ExploringCaveWindow.OnExploringTimeCountHandler mOnExploringTimeCountHandler;

	/// <summary>
	/// Ownership comes first: isSelfExploringCave true gives selfHaveExploring even when ownerId is
	/// 0. Otherwise an ownerId of 0 gives none and any other id gives targetHaveExploring. The
	/// handler fields are read here, so a later reassignment reaches the labels only after SetData
	/// runs again.
	/// </summary>
	public void SetData (ExploringCave c,bool isSelfExploringCave,bool haveFactionBuff,int myEnergy,int myCash, int selfserId) {
		mC = c;
		state = gameObject.GetComponent<ExploringCaveWindowState> ();
		if (isSelfExploringCave) {
			mState = ExploringCaveWindow.State.selfHaveExploring;
		} else {
			if(c.ownerId == 0){
				mState = ExploringCaveWindow.State.none;
			}else{
				mState = ExploringCaveWindow.State.targetHaveExploring;
			}
		}
		// Passes the chosen state name to the style component, whose state type is
		// ExploringCaveWindow.State.
		state.styleState = mState.ToString();
		iconSpr.spriteName = CardUtil.GetExploringCaveIcon(c.caveTemplate.exploringCaveIconType);
		iconSpr.MakePixelPerfect ();
		iconSpr.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
		// Scales the pixel-perfect size to 60%, with height following width; for example, a
		// 200-wide sprite becomes 120.
		iconSpr.width = (int)(iconSpr.width * 0.6f);
		caveName.text = c.caveTemplate.name;
		exploringCountTime.SetValue (c.haveExploringTime,true);
		exploringCountTime.onCountFinishHandler = mOnExploringTimeCompleteHandler;
		// Multiplies the template's giveRewardSliver by 3600; for example, 5 becomes 18000.
		exporingGetRes.text = string.Format (LanguageMgr.languageData.exploringCave_GetRes,c.caveTemplate.giveRewardSliver * 3600);
		preExploringGetRes.text = string.Format (LanguageMgr.languageData.exploringCave_TotalGetRes, c.TotalReceiveMoney (haveFactionBuff));
		// With no boost count, a fixed-colour placeholder replaces the boost text. Otherwise the
		// rate is multiplied by the count; for example, rate 10 and count 2 give 20.
		if (c.cGCount == 0) {
			gwDesRich.text = string.Format ("<font color='#A17F76' size='22'>{0}</font>", LanguageMgr.languageData.login_MomentNoLabel);
			gwDesRich.transform.localPosition = noGwPos;
		} else {
			gwDesRich.text = string.Format (LanguageMgr.languageData.exploringCave_gwIngDes, c.exploringConst.exploringCgRate * c.cGCount);
			gwDesRich.transform.localPosition = haveGwPos;
		}
		switch (mState) {
		case ExploringCaveWindow.State.none:
			costLabel.text = LanguageMgr.languageData.factionLabel_coin;
			costEnergyRes.SetData (c.exploringConst.exploringCostEnegryOnce, myEnergy);
			leftBtLabel.text = LanguageMgr.languageData.exploringCave_exploring;
			break;
		case ExploringCaveWindow.State.selfHaveExploring:
			bottomGwDesRich.text = string.Format (
				LanguageMgr.languageData.exploringCave_cgRateDes,
				c.exploringConst.exploringCgRate);

			// Remaining boosts are the limit minus cGCount; for example, limit 3 and count 1 show
			// 2 of 3. The colour changes once none remain.
			string fontColor = (c.exploringConst.exploringCgLimitCount - c.cGCount) != 0 ? "#ffe4b4" : "#ff0000";
			bottomGwCountRich.text = string.Format (							                                    
				LanguageMgr.languageData.exploringCave_countDes,fontColor,(c.exploringConst.exploringCgLimitCount - c.cGCount),c.exploringConst.exploringCgLimitCount);
			gwCostRes.SetData(c.exploringConst.exploringCgCost,myCash);
			leftBtLabel.text = LanguageMgr.languageData.exploringCave_stopExploring;
			rightBtLabel.text = LanguageMgr.languageData.exploringCave_cg;
			// Boosting is allowed only while boosts remain and the protection countdown is still
			// above zero.
			rightBt.isEnabled = c.cGCount < c.exploringConst.exploringCgLimitCount && c.haveProtectTime > 0;
			// Own caves always use the cooldown label offset, although no rob timer is shown in
			// this state.
			SetRightButtonPos(true);
			SetOwnerInfo (c,selfserId);
			break;
		case ExploringCaveWindow.State.targetHaveExploring:
			costLabel.text = LanguageMgr.languageData.exploringCave_robCost;
			costEnergyRes.SetData(c.exploringConst.exploringCostEnegryOnce,myEnergy);
			leftBtLabel.text = LanguageMgr.languageData.exploringCave_getIn;
			rightBtLabel.text = LanguageMgr.languageData.exploringCave_rob;

			// A running rob cooldown shows its timer and disables robbing. Without one, robbing is
			// enabled only when the cave has at least one boost (cGCount > 0).
			if(c.haveRobCDTime > 0){
				robCdCountTime.SetValue (c.haveRobCDTime, true);
				NGUITools.SetActive (countTimeObje, true);
				rightBt.isEnabled = false;
				SetRightButtonPos(true);
			}else{
				NGUITools.SetActive (countTimeObje, false);
				rightBt.isEnabled = c.cGCount > 0;
				SetRightButtonPos(false);
			}
		
			SetOwnerInfo(c,selfserId);
			break;
		}
		buffGetRich.text = string.Format(LanguageMgr.languageData.exploringCave_buffGet,c.exploringConst.exploringFactionBuffRate);
		// The sprite name depends only on haveFactionBuff.
		factionGetSign.spriteName = haveFactionBuff ? "yihuode" : "weihuode";

		proTectCountTime.SetValue (c.haveProtectTime,true);
		proTectCountTime.onCountFinishHandler = mOnProtectCountCompleteHandler;
	}

	/// <summary>
	/// Stores haveFactionBuff so that every tick computes silver with the same buff flag. The tick
	/// handler reads mC, so SetData must have run before the first tick.
	/// </summary>
	public void SetExploringCountDownCbHandler (
		ExploringCaveWindow.OnExploringTimeCountHandler onExploringTimeCountHandler,
		bool haveFactionBuff) {
		mHavefactionBuff = haveFactionBuff;

		mOnExploringTimeCountHandler = onExploringTimeCountHandler;

		exploringCountTime.onTimeUpdateHandler = OnUpdateCountDownHandler;
	}

	/// <summary>
	/// The colour argument is not passed on.
	/// </summary>
	private void OnUpdateCountDownHandler (string timeString, Color color) {
		if (mOnExploringTimeCountHandler != null) {
			mOnExploringTimeCountHandler (timeString, mC.GetPreReceiveMoney (mHavefactionBuff));
		}
	}

	/// <summary>
	/// Unhooks this window's tick handler from the label; mOnExploringTimeCountHandler itself stays
	/// set.
	/// </summary>
	public void DisposeExploringCountDownCbHandler (
		ExploringCaveWindow.OnExploringTimeCountHandler onExploringTimeCountHandler
	) {
		exploringCountTime.onTimeUpdateHandler -= OnUpdateCountDownHandler;
	}

	/// <summary>
	/// Fills the owner name, head, power and faction; it is reached only for owned caves. A "·S"
	/// plus serverId suffix is added to the owner and faction names only when the cave's server
	/// differs from selfServerId; for example, server 3 seen from server 5 gives "·S3".
	/// </summary>
	void SetOwnerInfo (ExploringCave c,int selfServerId) {

		owerNameLabel.text = c.ownerName + "<font name='Arial' size='22' color='#ffffff'>" + (selfServerId != c.serverId ? "·S" + c.serverId : string.Empty) + "</font>";
		owerNameLabel.fontColor = CardUtil.GetGeneralCardTextColor(c.ownerMainGeneral.mQua);


		// The click listener is attached only if onClickItemHeadHandler is set at this point, and
		// a click passes the current mC.
		GeneralCardHeadItem showHead = headPrefabPool.SetSpawnCount<GeneralCardHeadItem>();
		showHead.SetData(c.ownerMainGeneral,c.ownerLevel,false,true,c.ownerVipLevel);
		if (onClickItemHeadHandler != null) {
			NGUITools.AddWidgetCollider (showHead.gameObject);
			UIEventListener.Get (showHead.gameObject).onClick = rego => {
				onClickItemHeadHandler(mC);
			};
		}
		powerLabel.text = UIUtil.GetBitmapNumberWithPrefix (c.ownerPower, "y");
		if (c.factionId != 0) {
			NGUITools.SetActive (factionObj, true);
			factionNameLabel.text = c.factionName + "<font name='Arial' size='18'>" + (selfServerId != c.serverId ? "·S" + c.serverId : string.Empty) + "</font>";
		} else {
			NGUITools.SetActive (factionObj, false);
		}
		// Asks the grid to lay out again, since factionObj may have just been shown or hidden.
		powerAndFacGrid.repositionNow = true;


	}

	/// <summary>
	/// true uses the (60, 0) offset, false the zero offset.
	/// </summary>
	void SetRightButtonPos (bool haveCd) {
		rightBtLabel.transform.localPosition = haveCd ? haveRobCdLabelVec : noRobCdLabelVec;
	}
}
