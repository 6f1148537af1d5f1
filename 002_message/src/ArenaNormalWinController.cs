/*
 * Runs the arena victory screen. On a successful win, OnFinishArenaHandler fetches the
 * arenaNormalWin controller and fills it through SetShowData. It then activates that view, and
 * opens the best-record and level-up views when the result calls for them. OnOpenView reads the
 * stored opponent, reward and experience fields into ArenaNormalWinWindow and binds four buttons,
 * which OnCloseView unbinds. OnSelectRewardHandler merges the earned reward into the shown reward
 * list at a chosen index and hands the result to the window for the card-flip display.
 */
using UnityEngine;

public class ArenaNormalWinController : GameUIController
{
    public ArenaNormalWinController()
    {
    }

    ArenaUserPreShowInfo mOpp;
    int mAddExp;
    int mAddMoney;
    int mAddHonor;
    int mCanUpLevel;
    int mPreExp;
    int mPreLv;
    int addRanking;
    long mReplayId;
    ArenaRobotTemplate mRobot;
    ArenaTargetType mType;
    ResourceRewardInfo mRewardInfo;
    System.Collections.Generic.List<ResourceRewardInfo> mShowRewards;

    protected override void OnOpenView()
    {
        CoverMask(true);

        IUser userMd = GetGameModule<IUser>();
        // Assignment replaces any other share callback; OnCloseView removes this one.
        GetGameModule<IChat>().mOnShareFightReplayCb = OnShareFightReplayCb;
        ArenaNormalWinWindow window = GameView<ArenaNormalWinWindow>();
        EventDelegate.Set(window.backBt.onClick, OnGoBackToArenaHandler);
        EventDelegate.Set(window.targetInfoBt.onClick, OnShowTargetInfoHandler);
        EventDelegate.Set(window.damageInfoBtn.onClick, OnClickDamageInfoBtnHandler);
        EventDelegate.Set(window.sendInfoBt.onClick, OnClickReportBtn);
        window.onGetCurrentLevelUpExpHandler = OnGetCurLevelUpHandler;
        
        if (mType == ArenaTargetType.ATT_User)
        {
            // The reward count is the shown rewards plus one for the earned reward; for example, 3
            // shown rewards give 4. mShowRewards and mOpp must be set by SetShowData first. User
            // opponents report power from mPvpInfo, others from mRobot.mShowPower.
            window.SetData(mPreLv,mAddExp, mAddMoney, mAddHonor, userMd.mUserInfo.mName, userMd.GetPower(), mOpp.mName, mOpp.mPvpInfo.GetPower(),mShowRewards.Count+1, mPreExp, userMd.mUserInfo.mMainGeneralsCard.mQua, mOpp.mMainCard.mQua,mType, mRewardInfo, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
        }
        else
        {
            window.SetData(mPreLv,mAddExp, mAddMoney, mAddHonor, userMd.mUserInfo.mName, userMd.GetPower(), mOpp.mName, mOpp.mRobot.mShowPower,mShowRewards.Count+1, mPreExp, userMd.mUserInfo.mMainGeneralsCard.mQua, mOpp.mMainCard.mQua,mType, mRewardInfo, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
        }
    }

    int OnGetCurLevelUpHandler(int lev)
    {
        return GetGameModule<IUser>().GetUserSpecialLevelUpgradeNeedExp(lev);
    }

    #region 定义协议

    /// <summary>
    /// 注册销毁回调函数
    /// </summary>
    public void RegistCallback()
    {
        IArena arenaMd = GetGameModule<IArena>();
        // Shares the same callback field as ArenaNormalFailedController.RegistCallback, so the
        // last controller to register receives the result.
        arenaMd.mOnFinishArenaChallengeCB = OnFinishArenaHandler;
    }

    /// <summary>
    /// 销毁回调函数
    /// </summary>
    public void UnRegistCallback()
    {
        IArena arenaMd = GetGameModule<IArena>();
        arenaMd.mOnFinishArenaChallengeCB -= OnFinishArenaHandler;
    }

    /// <summary>
    /// Acts only on a successful win. A successful loss does nothing here; a nonzero error code
    /// goes to ProcessErrorCode.
    /// </summary>
    void OnFinishArenaHandler(int error_code, ArenaUserPreShowInfo opp, bool win, int add_exp, int add_silver, int add_honor, ResourceRewardInfo get_rewards, System.Collections.Generic.List<ResourceRewardInfo> show_rewards, LevelUpShowInfo levInfo, int addRank,long shareReplayId, int maxRankReward)
    {
        if (error_code == 0)
        {
            if (win)
            {
                LogWrapper.LogInfo("弹出竞技场胜利！");
                ArenaNormalWinController controller = GetController<ArenaNormalWinController>(GameViewTag.arenaNormalWin);
                // The replay id is stored on this instance, while the display data goes to the
                // controller fetched by tag.
                mReplayId = shareReplayId;
                controller.SetShowData(opp, add_exp, add_silver, add_honor, get_rewards, show_rewards, levInfo.mPreLev, levInfo.mPreExp, addRank, opp.mTargetType);
                controller.SetViewActive(true);
                // A positive maxRankReward opens the best-record view, with addRank as its rank
                // value and maxRankReward as its reward.
                if (maxRankReward > 0)
                {
                    TheBestRecordContoller ctrl = GetController<TheBestRecordContoller>(GameViewTag.theBestRecord);

                    ctrl.MaxRand = addRank; ctrl.MaxRandReward = maxRankReward;
                    ctrl.SetViewActive(true);
                }
                // The level-up popup opens only when the level before and after the battle differ.
                if (levInfo.mPreLev != levInfo.mAfterLev)
                {
                    LevelUpController levelController = GetController<LevelUpController>(GameViewTag.levelUp);
                    levelController.SetLevelInfo(levInfo);
                    levelController.SetViewActive(true);
                }
            }
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    /// <summary>
    /// index is the chosen position for the earned reward. With 3 shown rewards, index 3 gives 3 +
    /// 1 &gt; 3, so the reward is appended; index 1 inserts it at position 1 and shifts the rest
    /// back. The list is modified in place, so each call adds mRewardInfo once more. With no earned
    /// reward the list stays unchanged.
    /// </summary>
    void OnSelectRewardHandler(int index)
    {
        LogWrapper.LogInfo("奖xxx励数量" + mShowRewards.Count);
        int count = mShowRewards.Count;
        if (mRewardInfo != null)
        {
            if (index + 1 > count)
            {
                mShowRewards.Add(mRewardInfo);
            }
            else
            {
                mShowRewards.Insert(index, mRewardInfo);
            }
        }
        else
        {
            LogWrapper.LogInfo("get_rewards is null");
        }
        LogWrapper.LogInfo("奖励数量" + mShowRewards.Count);
        ArenaNormalWinWindow window = GameView<ArenaNormalWinWindow>();
        System.Collections.Generic.List<GameSmallHeadItemVO> voList = new System.Collections.Generic.List<GameSmallHeadItemVO>();
        for (int i = 0; i < mShowRewards.Count; i++)
        {
            // Each reward becomes a view object using its own mCount as the displayed amount.
            voList.Add(GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(mShowRewards[i], mShowRewards[i].mCount));
        }
        // The window clamps index to the list and marks that card as selected.
        window.SetRewardData(voList, index);
    }
    #endregion

    #region 设置看UI的数据
    /// <summary>
    /// show_rewards is kept by reference, so OnSelectRewardHandler's inserts change the caller's
    /// list too.
    /// </summary>
    public void SetShowData(ArenaUserPreShowInfo opp, int add_exp, int add_silver, int add_honor, ResourceRewardInfo get_rewards, System.Collections.Generic.List<ResourceRewardInfo> show_rewards, int preLv, int pre_exp, int addR, ArenaTargetType type)
    {
        mOpp = opp;
        mAddExp = add_exp;
        mPreExp = pre_exp;
        mAddMoney = add_silver;
        mAddHonor = add_honor;
        mRewardInfo = get_rewards;
        mShowRewards = show_rewards;
        mPreLv = preLv;
        addRanking = addR;
        mType = type;
    }
    #endregion

    protected override void OnCloseView()
    {
        CoverMask(false);
        ArenaNormalWinWindow window = GameView<ArenaNormalWinWindow>();
        IChat chatMd = GetGameModule<IChat>();
        chatMd.mOnShareFightReplayCb -= OnShareFightReplayCb;
        window.onGetCurrentLevelUpExpHandler -= OnGetCurLevelUpHandler;
        EventDelegate.Remove(window.backBt.onClick, OnGoBackToArenaHandler);
        EventDelegate.Remove(window.targetInfoBt.onClick, OnShowTargetInfoHandler);
        EventDelegate.Remove(window.damageInfoBtn.onClick, OnClickDamageInfoBtnHandler);
        EventDelegate.Remove(window.sendInfoBt.onClick, OnClickReportBtn);

    }

    void OnClickReportBtn()
    {
        IChat chatMd = GetGameModule<IChat>();
        // Shares mReplayId to world chat; the reply arrives in OnShareFightReplayCb.
        chatMd.SendShareFightReplayeRequest(ChatChannel.CC_World, mReplayId, ReplayFromType.RFT_Arena, mOpp.mUserId);
    }
    /// <summary>
    /// A return of 0 shows the success tip and disables the send button; other values go to
    /// ProcessErrorCode.
    /// </summary>
    public void OnShareFightReplayCb(int ret)
    {
        if (ret == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.mail_sendMessageSuccess);
            GameView<ArenaNormalWinWindow>().SetSendInfoButtonState();
        }
        else
        {
            ProcessErrorCode(ret);
        }
    }
    #region 界面回调
    void OnShowTargetInfoHandler()
    {
        PlayerInfoController controller = GetController<PlayerInfoController>(GameViewTag.playerInfo);
        controller.pvpTargetUserInfo = mOpp.mPvpInfo;
        controller.SetViewActive(true);
    }
    void OnGoBackToArenaHandler()
    {
        LobbyStateParam param = new LobbyStateParam();
        param.ViewTag = GameViewTag.arena;
        // addRanking from the battle result is handed to the lobby as SectionId along with the
        // arena view tag.
        param.SectionId = addRanking;
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
    }
    void OnReplayHandler()
    {
        GetGameModule<IArena>().PlayReplay();
    }
    void OnClickDamageInfoBtnHandler()
    {
        BattleDamageStatsController controller = GetController<BattleDamageStatsController>(GameViewTag.damageStats);
        controller.SetViewActive(true);
    }

    #endregion
}
