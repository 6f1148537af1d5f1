/*
 * Client side of daily quests: quest and score-reward templates are read at construction, and
 * Start builds one runtime object per template, registers the query and take-reward requests and
 * fetches the user module. A query response resets everything and rebuilds progress, taken rewards
 * and total score from the server. Setting the total score re-evaluates which reward tiers can be
 * claimed and whether any remain. Taking a reward marks it received and hands its contents to the
 * user module, while sign-in can advance quests locally and add finished quests' scores to the
 * total.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

/// <summary>
/// 任务系统实现
/// </summary>
public class DailyQuestModule : GameModule,
                                IDailyQuest
{
    #region 回调

    public OnQueryDailyQuestInfoCb mOnQueryDailyQuestInfoCb { get; set; }
    public OnTakeScoreRewardCB mOnTakeScoreRewardCB { get; set; }

    #endregion

    /// <summary>
    /// 构造函数
    /// </summary>
    public DailyQuestModule(GameModuleManager modmgr, GameConfigData config)
        : base(modmgr)
    {
        ReadConfig(config);

        hasGetScore = false;
    }

    private void ReadConfig(GameConfigData config)
    {
        mConfig = new DailyQuestConfig();
        mConfig.Init(config);
    }

    public override void UpdateModule()
    {

    }

    public override void Start()
    {        
        // Builds mDailyQuests and mRewards, which the response handlers and OnSignReturn iterate;
        // both stay null until Start runs.
        InitByConfig();
        
        RegisterMessage(typeof(message.DailyQuest_GetDailyQuestInfoRequest), typeof(message.DailyQuest_GetDailyQuestInfoResponse), "DailyQuest.getDailyQuestInfo", 
            new ReplayCallback(ProcessQueryDailyQuestInfoResponse));
        RegisterMessage(typeof(message.DailyQuest_TakeDailyQuestRewardRequest), typeof(message.DailyQuest_TakeDailyQuestRewardResponse), "DailyQuest.takeDailyQuestReward", 
            new ReplayCallback(ProcessTakeScoreRewardResponse));
        mUserModule = GetModule<IUser>();
    }

    /// <summary>
    /// Total score before the latest successful query: the first query sets it to the server total,
    /// later ones to the previous local total, so callers can compare old and new scores.
    /// </summary>
    public int mLastOpenScore { get; private set; }

    private void InitByConfig()
    {
        mDailyQuests = new List<DailyQuest>();
        foreach (DailyQuestTemplate t in mConfig.mDailyQuests)
        {
            DailyQuest q = new DailyQuest(t);
            mDailyQuests.Add(q);
        }

        mRewards = new List<DailyQuestReward>();
        foreach (DailyQuestRewardTemplate t in mConfig.mDailyQuestRewards)
        {
            DailyQuestReward reward = new DailyQuestReward(t);
            mRewards.Add(reward);
        }
    }

    #region IDailyQuestModule

    /// <summary>
    /// 开放等级
    /// </summary>
    public int GetOpenLevel()
    {
        ConstConfig config = mUserModule.GetConstConfig(ConstType.CT_DailyQuestOpenLevel);
        if (config == null)
        {
            return 1;
        }
        return config.mValue;
    }

    /// <summary>
    /// 所有任务
    /// </summary>
    public List<DailyQuest> mDailyQuests
    {
        get;
        private set;
    }

    /// <summary>
    /// 日常任务积分奖励
    /// </summary>
    public List<DailyQuestReward> mRewards
    {
        get;
        private set;
    }

    public int mTotalScore
    {
        get
        {
            return totalScore;
        }
        // Setting the total first promotes tiers now within reach, then recomputes
        // mHasCanReceiveReward; the += in OnSignReturn also goes through this setter.
        set
        {
            totalScore = value;
            CheckCanReciveScoreReward();
            CheckCanRecive();
        }
    }

    /// <summary>
    /// 是否有可以领取的奖励
    /// </summary>
    public bool mHasCanReceiveReward
    {
        get;
        set;
    }

    /// <summary>
    /// 向服务器查询
    /// </summary>
    public void SendQueryDailyQuestInfoRequest()
    {
        message.DailyQuest_GetDailyQuestInfoRequest req = new message.DailyQuest_GetDailyQuestInfoRequest();
        SendRequest(req);
    }
    /// <summary>
    /// 处理服务器返回的信息
    /// </summary>
    private void ProcessQueryDailyQuestInfoResponse(int retCode, global::ProtoBuf.IExtensible retMsg)
    {
        message.DailyQuest_GetDailyQuestInfoResponse res = retMsg as message.DailyQuest_GetDailyQuestInfoResponse;
        if (res.ret == 0)
        {
            // Resetting first means any quest or tier the server leaves out ends up open at 0
            // progress or unclaimable before re-evaluation.
            ResetDailyQuest();
            foreach (message.DailyQuest_ProgessInfo info in res.progress)
            {
                DailyQuest q = GetQuest(info.quest_id);
                if (q == null)
                {
                    LogWrapper.LogError("server send clieng don't exist daily quest : " + info.quest_id);
                    continue;
                }
                q.mProgress = info.progress;
            }
            // Taken tiers are marked received before the total is set below, so the promotion
            // check, which only touches unclaimable tiers, leaves them alone. Example: tiers 30,
            // 60 and 90 with taken [30] and total 65 end up received, claimable and unclaimable.
            foreach (int r in res.taken_reward)
            {
                DailyQuestReward re = GetScoreReward(r);
                if (re == null)
                {
                    LogWrapper.LogError("server send clieng don't exist daily quest score reward: " + r);
                    continue;
                }
                re.mStatus = DailyQuestRewardStatus.DQRS_Recived;
            }
            if (!hasGetScore)
            {
                mLastOpenScore = res.total_score;
                hasGetScore = true;
            }
            else
            {
                mLastOpenScore = mTotalScore;
            }
            mTotalScore = res.total_score;
        }
        // Runs on failure too, with only the return code; local state is untouched when ret is
        // nonzero.
        if (mOnQueryDailyQuestInfoCb != null)
        {
            mOnQueryDailyQuestInfoCb(res.ret);
        }
    }

    /// <summary>
    /// 发送领取奖励的请求
    /// </summary>
    /// <param name="score">要领取的积分档</param>
    public void SendTakeScoreRewardRequest(int score)
    {
        message.DailyQuest_TakeDailyQuestRewardRequest req = new message.DailyQuest_TakeDailyQuestRewardRequest();
        req.take_reward_score = score;
        SendRequest(req);
    }

    /// <summary>
    /// 处理领取积分奖励的返回
    /// </summary>
    private void ProcessTakeScoreRewardResponse(int retCode, global::ProtoBuf.IExtensible retMsg)
    {
        message.DailyQuest_TakeDailyQuestRewardResponse res = retMsg as message.DailyQuest_TakeDailyQuestRewardResponse;
        // Stays -1 when the server rejects the request, so the callback sees that no tier was
        // taken.
        int score = -1;
        if (res.ret == 0)
        {
            score = res.take_reward_score;
            DailyQuestReward reward = GetScoreReward(res.take_reward_score);
            if (reward == null)
            {
                LogWrapper.LogError("server send clieng don't exist daily quest score reward: " + res.take_reward_score);
            }
            else
            {
                reward.mStatus = DailyQuestRewardStatus.DQRS_Recived;
            }

            mUserModule.ProceeRewardInfo(res.rewards, null);

            // Only the claimable flag is recomputed; the total is unchanged, so no tier is
            // promoted here.
            CheckCanRecive();
        }

        if (mOnTakeScoreRewardCB != null)
        {
            mOnTakeScoreRewardCB(res.ret, score);
        }
    }

    /// <summary>
    /// 如果有签到回归界面就会调用此函数
    /// </summary>
    public void OnSignReturn()
    {
        // Does nothing below the open level; the user's level is cast to int for the comparison.
        if (((int)mUserModule.mUserInfo.mLevel) < GetOpenLevel())
        {
            return;
        }

        foreach(DailyQuest q in mDailyQuests)
        {
            if (q.mTargetType == QuestTargetType.QTT_Sign)
            {
                if (q.mStatus == DailyQuestStatus.DQS_Open)
                {
                    // Only open sign quests advance. Example: with target 1, progress 0 becomes 1,
                    // the status turns finished and the quest's reward score is added to the total
                    // once.
                    q.mProgress++;
                    if (q.mStatus == DailyQuestStatus.DQS_Finish)
                    {
                        mTotalScore += q.mRewardScore;
                    }
                }
            }
        }
    }

    #endregion

    #region 辅助函数

    /// <summary>
    /// 重置所有任务
    /// </summary>
    private void ResetDailyQuest()
    {
        foreach (DailyQuest quest in mDailyQuests)
        { 
            quest.Init();
        }
        foreach (DailyQuestReward re in mRewards)
        {
            re.mStatus = DailyQuestRewardStatus.DQRS_CanntRecive;
        }
    }

    /// <summary>
    /// 通过任务ID获得任务
    /// </summary>
    private DailyQuest GetQuest(int id)
    {
        // Returns the first quest with the id, or null, which the query handler logs and skips.
        foreach (DailyQuest q in mDailyQuests)
        {
            if (q.mQuestId == id)
            {
                return q;
            }
        }
        return null;
    }

    /// <summary>
    /// 获得对应积分的奖励
    /// </summary>
    private DailyQuestReward GetScoreReward(int score)
    {
        // Tiers are keyed by their required score; returns null when none matches, which callers
        // log.
        foreach (DailyQuestReward reward in mRewards)
        {
            if (reward.mNeedScore == score)
            {
                return reward;
            }
        }
        return null;
    }

    /// <summary>
    /// 检查是否有积分可以领取
    /// </summary>
    private void CheckCanReciveScoreReward()
    {
        // A tier moves from unclaimable to claimable once the total reaches its threshold;
        // received and already claimable tiers are not changed here.
        foreach (DailyQuestReward reward in mRewards)
        {
            if (reward.mStatus == DailyQuestRewardStatus.DQRS_CanntRecive
                && mTotalScore >= reward.mNeedScore)
            { 
                reward.mStatus = DailyQuestRewardStatus.DQRS_CanRecive;
            }
        }
    }

    /// <summary>
    /// 检查是否还有可以领取的奖励
    /// </summary>
    private void CheckCanRecive()
    {
        // True as soon as one tier is claimable; false when none is, including when mRewards is
        // empty.
        foreach (DailyQuestReward reward in mRewards)
        {
            if (reward.mStatus == DailyQuestRewardStatus.DQRS_CanRecive)
            {
                mHasCanReceiveReward = true;
                return;
            }
        }
        mHasCanReceiveReward = false;
    }

    #endregion

    #region 内部数据

    /// <summary>
    /// False until the first successful query, which decides how mLastOpenScore is set.
    /// </summary>
    private bool hasGetScore = false; 

    //当前的总计积分
    private int totalScore;

    /// <summary>
    /// 任务配置
    /// </summary>
    private
        DailyQuestConfig mConfig;

    private IUser mUserModule;

    #endregion
}
