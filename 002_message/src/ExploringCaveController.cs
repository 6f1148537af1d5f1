/*
 * Runs the popup for one exploring cave. SetShowCaveData has to store the cave before the view
 * opens, because OnOpenView and every handler read mCave. Opening the view wires the window's
 * buttons and the IExploring reply callbacks to this controller, and closing it unhooks the
 * callbacks. The left button withdraws from the user's own cave or starts exploring another one.
 * The right button sends a CG request on the user's own cave or a rob request on someone else's.
 * Each server reply comes back through a callback that redraws the view with FreshData, reports an
 * error, or switches to the Loading state for a fight.
 */
using System.Collections.Generic;

public class ExploringCaveController : GameUIController
{
    private ExploringCave mCave;
    /// <summary>
    /// Call this before the view opens, because OnOpenView dereferences mCave without a null check.
    /// </summary>
    public void SetShowCaveData(ExploringCave c)
    {
        mCave = c;
    }

    #region override
    protected override void OnOpenView()
    {
        // The screen mask turned on here is turned off again by CoverMask(false) in OnCloseView.
        CoverMask(true);
        IExploring exploring = GetGameModule<IExploring>();
        IUser mUser = GetGameModule<IUser>();

        ExploringCaveWindow w = GameView<ExploringCaveWindow>();
        EventDelegate.Set(w.closeBt.onClick, OnClickCloseHandler);
        w.onClickItemHeadHandler = OnShowOwnerPlayerInfoHandler;
        w.mOnProtectCountCompleteHandler = OnProtectCountCompleteHandler;
        w.mOnExploringTimeCompleteHandler = OnExploringTimeCompleteHandler;
        // The last argument is the logged-in server id modulo 1000, so 2007 becomes 7. FreshData
        // passes the same six values, so a refresh draws the window the same way as the first
        // draw.
        w.SetData(mCave, mCave.ownerId == mUser.mUserInfo.mId, exploring.IsNowAreaHaveFactionBuff(mCave.areaId), mUser.mUserInfo.mEnergy, mUser.mUserInfo.mDiamond, PluginMgr.GetLoginedServerId() % 1000);

        // These module callbacks are assigned with =, which replaces any earlier subscriber, so
        // replies go only to this popup while it is open.
        exploring.mOnStartFightCb = OnStartFightCallHandler;
        exploring.mOnStartRobFightCb = OnStartRobFightCallHandler;
        exploring.mOnSelfStopCaveCb = OnSelfStopHandler;
        exploring.mOnCgReturnCb = OnReplyHandler;
        exploring.mOnGetExploringPlayerInfoCb = OnSucQureryUserDetailInfoHandler;

        EventDelegate.Set(w.leftBt.onClick, OnClickLeftBtHandler);
        EventDelegate.Set(w.rightBt.onClick, OnClickRightBtHandler);
    }

    

    protected override void OnCloseView()
    {
        CoverMask(false);
        IExploring exploring = GetGameModule<IExploring>();
        ExploringCaveWindow w = GameView<ExploringCaveWindow>();
        EventDelegate.Remove(w.closeBt.onClick, OnClickCloseHandler);
        exploring.mOnStartFightCb -= OnStartFightCallHandler;
        exploring.mOnStartRobFightCb -= OnStartRobFightCallHandler;
        exploring.mOnSelfStopCaveCb -= OnSelfStopHandler;
        exploring.mOnCgReturnCb -= OnReplyHandler;
        w.mOnProtectCountCompleteHandler -= OnProtectCountCompleteHandler;
        w.mOnExploringTimeCompleteHandler -= OnExploringTimeCompleteHandler;
        exploring.mOnGetExploringPlayerInfoCb -= OnSucQureryUserDetailInfoHandler;
        w.onClickItemHeadHandler -= OnShowOwnerPlayerInfoHandler;
    }
    #endregion

#region click
    private void OnClickLeftBtHandler()
    {
        IExploring exploring = GetGameModule<IExploring>();
        if (mCave.ownerId == GetGameModule<IUser>().mUserInfo.mId)
        {//撤军
            ExploringCaveWindow w = GameView<ExploringCaveWindow>();
            // While the withdraw confirmation is shown, the window's countdown calls
            // UpdateStopConfirm to rewrite the box text. The hook is removed when the user cancels
            // or when OnSelfStopHandler gets the reply.
            w.SetExploringCountDownCbHandler(UpdateStopConfirm, exploring.IsNowAreaHaveFactionBuff(mCave.areaId));
            // The text first shows 0 and 0 until the countdown fills in real values.
            MessageBox(LanguageMgr.languageData.exploringCave_stopTitle,
                    string.Format(LanguageMgr.languageData.exploringCave_stopTips, 0, 0), () =>
                    {
                        GetGameModule<IExploring>().SendSelfStopCaveRequest(mCave);
                    }, true, () =>
                    {
                        CloseMessageBox();
                        w.DisposeExploringCountDownCbHandler(UpdateStopConfirm);
                    });
        } else
        {
            // The checks run in order: full exploring slots first, then protection time. The
            // request is sent only when neither applies.
            if (exploring.IsFullExploring())
            {//满员
                MessageBox(string.Empty, LanguageMgr.languageData.exploringCave_exploringCoutTip,
                    ()=> { CloseMessageBox(); });
            } else if (mCave.haveProtectTime > 0)
            {//保护中
                MessageBox(string.Empty, LanguageMgr.languageData.exploringCave_protectTip,
                    () => { CloseMessageBox(); });
            } else
            {
                exploring.SendStartExploringRequest(mCave);
            }
        }
        
    }

    /// <summary>
    /// Formats the remaining time and money into the stop-tips text and pushes it into the
    /// confirmation box that is already open.
    /// </summary>
    private void UpdateStopConfirm(string timeStr,int money)
    {

        string str = string.Format(LanguageMgr.languageData.exploringCave_stopTips, timeStr,money);
              
        GetController<ContainerConfirmBoxController>(GameViewTag.containerConfirmBox).UpDateContentString(str);
    }

    /// <summary>
    /// The countdown hook is removed, the popup hidden and the message box closed on both success
    /// and error. A retCode of 0 also redraws the data.
    /// </summary>
    private void OnSelfStopHandler(int retCode)
    {
        ExploringCaveWindow w = GameView<ExploringCaveWindow>();
        w.DisposeExploringCountDownCbHandler(UpdateStopConfirm);
        if (retCode == 0)
        {
            FreshData();
        } else
        {
            ProcessErrorCode(retCode);
        }
        SetViewActive(false);
        CloseMessageBox();
    }

    private void OnReplyHandler(int retCode)
    {
        if (retCode == 0)
        {
            FreshData();
            // On success the tip shows the cave's configured CG rate.
            ShowMessageTip(string.Format(LanguageMgr.languageData.exploringCave_cgTip,mCave.exploringConst.exploringCgRate));
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    private void OnClickRightBtHandler()
    {
        IUser mUser = GetGameModule<IUser>();
        IExploring exploring = GetGameModule<IExploring>();
        // A cave with ownerId 0 has no owner, and the right button does nothing for it. If the
        // user's own cave has reached exploringCgLimitCount, nothing is sent either.
        if (mCave.ownerId != 0)
        {
            if (mCave.ownerId == mUser.mUserInfo.mId)
            {//自己
                if (mCave.cGCount < mCave.exploringConst.exploringCgLimitCount)
                {
                    // Diamonds are checked on the client before the CG request is sent. When they
                    // fall short, code 2003 goes to the shared error handling.
                    if (mUser.mUserInfo.mDiamond < mCave.exploringConst.exploringCgCost)
                    {
                        ProcessErrorCode(2003);//钻石不足
                    } else
                    {
                        exploring.SendCGRequest(mCave);
                    }
                }
            } else
            {
                exploring.SendStartRobRequest(mCave);
            }
        }
    }

    private void OnClickCloseHandler()
    {
        SetViewActive(false);
    }
#endregion

    
#region call back
    

    /// <summary>
    /// A success with a null param does nothing. On an error the data is redrawn first, so stale
    /// cave state is replaced before the error is shown.
    /// </summary>
    private void OnStartFightCallHandler(int errorCode, MatchStateParam param)
    {
        if (errorCode == 0)
        {
            if (param != null)
            {
                LogWrapper.LogCritical("切换场景");
                GameApp.Inst.StateMgr.SwitchState(GameStateType.Loading, param);
            }
        }
        else
        {
            FreshData();
            ProcessErrorCode(errorCode);
        }
    }

    /// <summary>
    /// A successful rob either enters a fight, when param is set, or settles at once with rewards.
    /// Errors redraw the data and then report, the same as in OnStartFightCallHandler.
    /// </summary>
    private void OnStartRobFightCallHandler(int errorCode, MatchStateParam param,List<ResourceRewardInfo> rewards,string targetName,int targetQua)
    {
        if (errorCode == 0)
        {
            if (param != null)
            {
                LogWrapper.LogCritical("切换场景");
                GameApp.Inst.StateMgr.SwitchState(GameStateType.Loading, param);
            }
            else if (rewards != null)
            {
                SetViewActive(false);
                // Refreshes only the main exploring list, because this popup has just been hidden.
                OnProtectCountCompleteHandler();//刷新下保护时间
                LogWrapper.LogCritical("rewards.count"+rewards.Count);
                //奖励
                TreasureRewardController rewardController = GetController<TreasureRewardController>(GameViewTag.treasureReward);
                rewardController.Tittle = LanguageMgr.languageData.boss_reward;
                rewardController.Content = string.Format(LanguageMgr.languageData.exploringRob_content,
                    CardUtil.FormatColorForRichText(CardUtil.GetGeneralCardTextColor(targetQua)),
                    targetName,
                    "<font name='Arial' >" + mCave.exploringConst.exploringRobSubTime / 60 + "</font>" + LanguageMgr.languageData.limRG_min_all
                    );
                rewardController.rewardList = rewards;
                rewardController.SetViewActive(true);
            }
        }
        else
        {
            FreshData();
            ProcessErrorCode(errorCode);
        }
    }

    

    /// <summary>
    /// The protection countdown only refreshes the main exploring view and leaves this window as it
    /// is.
    /// </summary>
    private void OnProtectCountCompleteHandler()
    {
        GetController<ExploringController>(GameViewTag.exploring).FreshData();
    }

    private void OnExploringTimeCompleteHandler()
    {
        FreshData();
    }

    /// <summary>
    /// Every call here uses the default withMainUI = true, so the main exploring view is refreshed
    /// as well.
    /// </summary>
    private void FreshData(bool withMainUI = true)
    {
        ExploringCaveWindow w = GameView<ExploringCaveWindow>();
        IExploring exploring = GetGameModule<IExploring>();
        IUser user = GetGameModule<IUser>();
        w.SetData(mCave, mCave.ownerId == user.mUserInfo.mId, exploring.IsNowAreaHaveFactionBuff(mCave.areaId), user.mUserInfo.mEnergy, user.mUserInfo.mDiamond, PluginMgr.GetLoginedServerId() % 1000);
        if (withMainUI)
        {
            GetController<ExploringController>(GameViewTag.exploring).FreshData();
        }
        
    }

    private void OnShowOwnerPlayerInfoHandler(ExploringCave c)
    {
        // The reply arrives in OnSucQureryUserDetailInfoHandler, which was hooked in OnOpenView.
        GetGameModule<IExploring>().SendGetOwerInfoRequest(c.ownerId, c.serverId);
    }

    private void OnSucQureryUserDetailInfoHandler(int errorCode, PvpTargetUserInfo info)
    {
        if (errorCode == 0)
        {
            // On success, the player info view gets the returned data before it is made visible.
            PlayerInfoController controller = GetController<PlayerInfoController>(GameViewTag.playerInfo);
            controller.pvpTargetUserInfo = info;
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(errorCode);
        }
    }
#endregion
}
