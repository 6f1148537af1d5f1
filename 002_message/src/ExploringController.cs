/*
 * Runs the exploring area screen. Opening wires the window's cave, report and rule buttons and the
 * module's result callbacks, and closing removes them. Switching tabs and clicking a cave both
 * send an init-data query for the selected area. The reply redraws the window through FreshData
 * and, if a cave click is pending, opens the cave view with that cave. mSelectIndex must be a
 * valid index into exploringAreaList, because FreshData reads that entry directly.
 */
using System.Collections.Generic;

public class ExploringController : GameUIController
{
	/// <summary>
	/// Index into exploringAreaList, used for queries, the tab menu and FreshData.
	/// </summary>
	int mSelectIndex;

	/// <summary>
	/// Passed to the window as its last SetData argument. It is true on open and after
	/// SetSelectIndex, and false after a tab switch.
	/// </summary>
	bool mSelectPos;

	/// <summary>
	/// A cave click is waiting for the init-data reply. It is cleared when the cave opens, when the
	/// reply fails, or when the view closes.
	/// </summary>
	bool mPreOpenCave;

	ExploringCave mPreOpenExploringCave;

    /// <summary>
    /// Converts an area into its list index; null leaves the current index unchanged.
    /// </summary>
    public ExploringArea selectArea
    {
        set
        {
            if (value != null)
            {
                mSelectIndex = this.GetGameModule<IExploring>().exploringAreaList.IndexOf(value);
            }
        }
    }

    /// <summary>
    /// When this is true at open, the report is requested straight away.
    /// </summary>
    public bool showReport { get; set; }

    public int selectIndex { set { mSelectIndex = value; } }

    protected override void OnOpenView()
    {
        ShowMenu(true, CloseThis);

        var mExploringModule = this.GetGameModule<IExploring>();

        var exploringWindow = this.GameView<ExploringWindow>();

        exploringWindow.onClickExploringCaveHandler = OnClickExploringCaveHandler;

		mSelectPos = true;

        exploringWindow.onClikcMyCaveHandler = OnClickExploringCaveHandler;

        exploringWindow.onMyCaveTimeFinishHandler = OnFinishMyExploringHandler;

        EventDelegate.Set(exploringWindow.exploringReportBt.onClick, OnClickExploringReportHandler);

        EventDelegate.Set(exploringWindow.rulebt.onClick, OnOpenRuleHandler);

        // Plain assignment replaces any other module callbacks; OnCloseView removes these again.
        mExploringModule.mOnQueryInitDataCb = OnQueryInitDataHandler;
        mExploringModule.mOnSelfStopCaveCb = OnSelfStopExploringCaveHandler;
        mExploringModule.mOnGetReportDataCb = OnGetExploringReportHandler;

        if (showReport)
        {
            OnClickExploringReportHandler();
        }

        // Draws the window before the tab index and tab handler are set.
        FreshData();

        exploringWindow.tabSelectMenu.selectIndex = mSelectIndex;
        exploringWindow.tabSelectMenu.onSeletItemTriggerHandler = OnSelectTabAreaHandler;
    }

    protected override void OnCloseView()
    {
        var mExploringModule = this.GetGameModule<IExploring>();

        var exploringWindow = this.GameView<ExploringWindow>();

        exploringWindow.onClikcMyCaveHandler -= OnClickExploringCaveHandler;

        mExploringModule.mOnQueryInitDataCb -= OnQueryInitDataHandler;

        exploringWindow.onMyCaveTimeFinishHandler -= OnFinishMyExploringHandler;
        mExploringModule.mOnSelfStopCaveCb -= OnSelfStopExploringCaveHandler;
        mExploringModule.mOnGetReportDataCb -= OnGetExploringReportHandler;

        exploringWindow.onClickExploringCaveHandler -= OnClickExploringCaveHandler;

        EventDelegate.Remove(exploringWindow.exploringReportBt.onClick, OnClickExploringReportHandler);

        EventDelegate.Remove(exploringWindow.rulebt.onClick, OnOpenRuleHandler);

        mPreOpenExploringCave = null;
        mPreOpenCave = false;
    }

    void OnOpenRuleHandler () {
        RuleController controller = GetController<RuleController> (GameViewTag.rule);
        controller.title = LanguageMgr.languageData.exploring_ruleTitle;
        controller.content = LanguageMgr.languageData.exploring_rule;
        controller.SetViewActive (true);
    }

    void OnClickExploringReportHandler()
    {
        this.GetGameModule<IExploring>().SendGetExploringReportRequest();
    }

    void OnGetExploringReportHandler(int reCode)
    {
        if (reCode == 0)
        {
            var controller = GetController<ExploringReportController>(GameViewTag.exploringReport);
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(reCode, GameUIController.ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// Stops the finished cave through the module, then redraws the window.
    /// </summary>
    void OnFinishMyExploringHandler(ExploringCave c)
    {
        var mExploringModule = this.GetGameModule<IExploring>();

        mExploringModule.AutoStopCaveHandler(c);

        LogWrapper.LogCritical("完成我的占领");

        FreshData();
    }

    void OnSelfStopExploringCaveHandler(int errCode)
    {
        if (errCode == 0)
        {
            FreshData();
        }
        else
        {
            ProcessErrorCode(errCode, GameUIController.ShowMessageType.messageTip);
        }
    }

	/// <summary>
	/// Queries the current area again, then sets mSelectPos back to true after the tab handler has
	/// cleared it.
	/// </summary>
	public void SetSelectIndex ()
    {
		OnSelectTabAreaHandler (mSelectIndex);
		mSelectPos = true;
	}


	void OnSelectTabAreaHandler (int index)
    {
		mSelectIndex = index;
		mSelectPos = false;
		var mExploringModule = this.GetGameModule<IExploring>();
		mExploringModule.SendQueryInitDataRequest (mSelectIndex);
	}

	/// <summary>
	/// Opening is delayed: the cave is stored and fresh data for the current area is requested
	/// first, so the cave view opens only after a successful reply.
	/// </summary>
	void OnClickExploringCaveHandler (ExploringCave c) {
		mPreOpenCave = true;
		mPreOpenExploringCave = c;
		var mExploringModule = this.GetGameModule<IExploring>();
		mExploringModule.SendQueryInitDataRequest (mSelectIndex);
	}

	void OnOpenExploringCaveHandler (ExploringCave c) {
		var mExploringModule = this.GetGameModule<IExploring>();
		var cController = GetController<ExploringCaveController>(GameViewTag.exploringCave);
		cController.SetShowCaveData(c);
		cController.SetViewActive(true);
		mPreOpenExploringCave = null;
		mPreOpenCave = false;
	}

    /// <summary>
    /// On success, the tab menu is brought back in line and the window redrawn before any pending
    /// cave opens. On failure, a pending cave is dropped and the error is shown.
    /// </summary>
    void OnQueryInitDataHandler(int errCode)
    {
        if (errCode == 0)
        {
            var window = this.GameView<ExploringWindow>();
            window.tabSelectMenu.selectIndex = mSelectIndex;
            FreshData();
			if(mPreOpenCave){
				OnOpenExploringCaveHandler(mPreOpenExploringCave);
			}
        }
        else
        {
			if(mPreOpenCave){
				mPreOpenExploringCave = null;
				mPreOpenCave = false;
			}
            ProcessErrorCode(errCode, GameUIController.ShowMessageType.messageTip);
        }
    }

    public void FreshData()
    {
        var exploringModule = this.GetGameModule<IExploring>();

        var exploringWindow = this.GameView<ExploringWindow>();

		// The server id is reduced modulo 1000; for example, 12005 becomes 5.
		exploringWindow.SetData(exploringModule.exploringAreaList, exploringModule.selfExploringCaveDic,
			exploringModule.IsNowAreaHaveFactionBuff(exploringModule.exploringAreaList [mSelectIndex].exploringAreaTemplate.exploringTemplateId), exploringModule.GetExploringConst.exploringFactionBuffRate,
			this.GetGameModule<IUser> ().mUserInfo.mId,PluginMgr.GetLoginedServerId() % 1000,
			mSelectIndex,mSelectPos);
    }

    void CloseThis()
    {
        SetViewActive(false);
        GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
    }

	/// <summary>
	/// Shows the reward popup with one silver entry of the given amount and the supplied text.
	/// </summary>
	public void ShowRobSliverView (int sliver,string exploringRobString) {
		TreasureRewardController temp = GetController<TreasureRewardController>(GameViewTag.treasureReward);
		temp.Tittle = LanguageMgr.languageData.boss_reward;
		temp.Content = exploringRobString;
		List<ResourceRewardInfo> tempList = new List<ResourceRewardInfo>();
		ResourceRewardInfo tempInfo = new ResourceRewardInfo();
		tempInfo.mResourceType = ResourceType.RT_Silver;
		tempInfo.mCount = sliver;
		tempList.Add(tempInfo);
		temp.rewardList = tempList;
		temp.SetViewActive(true);
	}

}
