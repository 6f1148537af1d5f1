/*
 * Keeps the client's copy of four kinds of welfare activities (login, charge, gold consumption and
 * quest) in four lists, and exchanges query and take-reward messages with the server for them.
 * FreshWelfStatus and SetWelfareOpenInfo reconcile the lists against server-sent activity lists by
 * activity id, adding, updating and removing entries. Each SendXxx method sends a request. The
 * handler registered for it in Start then finds the matching entry, rebuilds or updates its
 * progress and invokes an optional callback. Each response handler looks its activity up with Find
 * and uses the result directly, so the activity must already be in its list before its reply
 * arrives.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;


/// <summary>
/// Game module that implements IWelfare and relies on GameModule for module lookup, message
/// registration and request sending.
/// </summary>
public class WelfareModule : GameModule,IWelfare
{
    /// <summary>
    /// Resolved in Start. Used only after a successful take-reward reply, to apply the rewards the
    /// server granted.
    /// </summary>
    private IUser mUserModule;
    /// <summary>
    /// Creates all four lists empty here, so the reconcile methods and the response handlers always
    /// have a list to search and never see null.
    /// </summary>
    public WelfareModule(GameModuleManager modmgr)
		: base(modmgr)
	{
        mConsumeWelfare = new List<WelfareConsume>();
        mChargeWelfare = new List<WelfareCharge>();
        mLoginWelfare = new List<WelfareLogin>();
        mQuestWelfare = new List<WelfareQuest>();
	}

	/// <summary>
	/// Does nothing each update. All state changes come from the reconcile calls and the server
	/// replies.
	/// </summary>
	public override void UpdateModule()
	{
		
	}

	/// <summary>
	/// Must run before any request is sent. Each RegisterMessage pairs a request type with its
	/// response type and route string, and names the handler that receives the decoded reply.
	/// </summary>
	public override void Start()
	{
        this.mUserModule = GetModule<IUser>();
        //注册协议
        RegisterMessage(typeof(message.Welfare_GetChargeInfoRequest), typeof(message.Welfare_GetChargeInfoResponse), "Welfare.getChargeWelfare", ProcessQueryWelfareChargeResponse);
        RegisterMessage(typeof(message.Welfare_GetLoginInfoRequest), typeof(message.Welfare_GetLoginInfoResponse), "Welfare.getLoginWelfare", ProcessQueryWelfareLoginResponse);
        RegisterMessage(typeof(message.Welfare_GetConsumeGoldInfoRequest), typeof(message.Welfare_GetConsumeGoldInfoResponse), "Welfare.getConsumeWelfare", ProcessQueryWelfareConmuseResponse);
        RegisterMessage(typeof(message.Welfare_GetQuestInfoRequest), typeof(message.Welfare_GetQuestInfoResponse), "Welfare.getQuestWelfare", ProcessQueryWelfareQuestResponse);
        RegisterMessage(typeof(message.Welfare_TakeRewardRequest), typeof(message.Welfare_TakeRewardResponse), "Welfare.takeWelfareReward", ProcessTakeWelfareRewardResponse);
    }

    /// <summary>
    /// Reconciles each list the same way. A null argument empties that list. Otherwise entries
    /// whose id is not in the argument are removed, entries still present get the new status, and
    /// unknown ids are added with only id and status set. For example, local ids {1,2} with
    /// incoming {2:1, 3:0} removes 1, sets 2 to status 1 and adds 3. If an id appears twice, the
    /// second occurrence finds the entry created by the first, so the last status wins.
    /// </summary>
    public void FreshWelfStatus(List<message.Common_ActStatus> loginStatus, List<message.Common_ActStatus> chargeStatus, List<message.Common_ActStatus> consumeStatus, List<message.Common_ActStatus> questStatus)
    {
        WelfareLogin login = null;
        if(loginStatus != null)
        {
            // Removes stale entries before the update loop, so the loop's Find only sees entries
            // that survive. Each Exists is a linear scan of the incoming list.
            mLoginWelfare.RemoveAll(p => { return !loginStatus.Exists(k => { return k.act_id == p.activityId; }); });
            foreach (var l in loginStatus)
            {
                login = mLoginWelfare.Find(p => { return p.activityId == l.act_id; });
                if (login != null)
                {
                    // The raw integer status becomes the show status through its numeric value in
                    // WelfareShowStatus.
                    login.mStatus = (WelfareShowStatus)l.status;
                }
                else
                {
                    login = new WelfareLogin();
                    login.activityId = l.act_id;
                    login.mStatus = (WelfareShowStatus)l.status;
                    mLoginWelfare.Add(login);
                }
            }
        }
        else
        {
            mLoginWelfare.Clear();
        }
        // Charge list, reconciled by the same rules as the login list.
        WelfareCharge charge = null;
        if(chargeStatus != null)
        {
            mChargeWelfare.RemoveAll(p => { return !chargeStatus.Exists(k => { return k.act_id == p.activityId; }); });
            foreach (var l in chargeStatus)
            {
                charge = mChargeWelfare.Find(p => { return p.activityId == l.act_id; });
                if (charge != null)
                {
                    charge.mStatus = (WelfareShowStatus)l.status;
                }
                else
                {
                    charge = new WelfareCharge();
                    charge.mStatus = (WelfareShowStatus)l.status;
                    charge.activityId = l.act_id;
                    mChargeWelfare.Add(charge);
                }
            }
        }
        else
        {
            mChargeWelfare.Clear();
        }
        // Gold-consumption list, reconciled by the same rules.
        WelfareConsume consume = null;
        if(consumeStatus != null)
        {
            mConsumeWelfare.RemoveAll(p => { return !consumeStatus.Exists(k => { return k.act_id == p.activityId; }); });
            foreach (var l in consumeStatus)
            {
                consume = mConsumeWelfare.Find(p => { return p.activityId == l.act_id; });
                if (consume != null)
                {
                    consume.mStatus = (WelfareShowStatus)l.status;
                }
                else
                {
                    consume = new WelfareConsume();
                    consume.mStatus = (WelfareShowStatus)l.status;
                    consume.activityId = l.act_id;
                    mConsumeWelfare.Add(consume);
                }
            }
        }
        else
        {
            mConsumeWelfare.Clear();
        }
        // Quest list, reconciled by the same rules.
        WelfareQuest quest = null;
        if(questStatus != null)
        {
            mQuestWelfare.RemoveAll(p => { return !questStatus.Exists(k => { return k.act_id == p.activityId; }); });
            foreach (var l in questStatus)
            {
                quest = mQuestWelfare.Find(p => { return p.activityId == l.act_id; });
                if (quest != null)
                {
                    quest.mStatus = (WelfareShowStatus)l.status;
                }
                else
                {
                    quest = new WelfareQuest();
                    quest.mStatus = (WelfareShowStatus)l.status;
                    quest.activityId = l.act_id;
                    mQuestWelfare.Add(quest);
                }
            }
        }
        else
        {
            mQuestWelfare.Clear();
        }
    }

    /// <summary>
    /// Same reconcile rules as FreshWelfStatus, but fed from the open-info records. Besides the
    /// status it also stores each activity's start and end time, on both existing and new entries.
    /// A null list still clears that kind of welfare entirely. Progress data already held on an
    /// existing entry is kept, because only these fields are overwritten.
    /// </summary>
    public void SetWelfareOpenInfo(List<message.LimitRefresh_welfare> login, List<message.LimitRefresh_welfare> charge, List<message.LimitRefresh_welfare> consume, List<message.LimitRefresh_welfare> quest)
    {
        WelfareLogin wlog = null;
        if (login == null)
        {
            mLoginWelfare.Clear();
        }
        else
        {
            mLoginWelfare.RemoveAll(p => { return !login.Exists(k => { return k.activity_id == p.activityId; }); });
            foreach(var l in login)
            {
                wlog = mLoginWelfare.Find(p => { return p.activityId == l.activity_id; });
                if (wlog != null)
                {
                    //存在
                    wlog.mBeginTime = l.start_time;
                    wlog.mEndTime = l.end_time;
                    // The has_reward value is cast by number into WelfareShowStatus and used as
                    // the show status.
                    wlog.mStatus = (WelfareShowStatus)l.has_reward;
                }
                else
                {
                    wlog = new WelfareLogin();
                    wlog.activityId = l.activity_id;
                    wlog.mBeginTime = l.start_time;
                    wlog.mEndTime = l.end_time;
                    wlog.mStatus = (WelfareShowStatus)l.has_reward;
                    mLoginWelfare.Add(wlog);
                }
            }
        }
        // Charge list, with start and end times handled as for the login list.
        WelfareCharge wcharg = null;
        if (charge == null)
        {
            mChargeWelfare.Clear();
        }
        else
        {
            mChargeWelfare.RemoveAll(p => { return !charge.Exists(k => { return k.activity_id == p.activityId; }); });
            foreach (var l in charge)
            {
                wcharg = mChargeWelfare.Find(p => { return p.activityId == l.activity_id; });
                if (wcharg != null)
                {
                    //存在
                    wcharg.mBeginTime = l.start_time;
                    wcharg.mEndTime = l.end_time;
                    wcharg.mStatus = (WelfareShowStatus)l.has_reward;
                    
                }
                else
                {
                    wcharg = new WelfareCharge();
                    wcharg.mStatus = (WelfareShowStatus)l.has_reward;
                    wcharg.activityId = l.activity_id;
                    wcharg.mBeginTime = l.start_time;
                    wcharg.mEndTime = l.end_time;
                    mChargeWelfare.Add(wcharg);
                }
            }
        }
        // Gold-consumption list, with the same time and status updates.
        WelfareConsume wconsume = null;
        if (consume == null)
        {
            mConsumeWelfare.Clear();
        }
        else
        {
            mConsumeWelfare.RemoveAll(p => { return !consume.Exists(k => { return k.activity_id == p.activityId; }); });
            foreach (var l in consume)
            {
                wconsume = mConsumeWelfare.Find(p => { return p.activityId == l.activity_id; });
                if (wconsume != null)
                {
                    //存在
                    wconsume.mBeginTime = l.start_time;
                    wconsume.mEndTime = l.end_time;
                    wconsume.mStatus = (WelfareShowStatus)l.has_reward;
                }
                else
                {
                    wconsume = new WelfareConsume();
                    wconsume.mStatus = (WelfareShowStatus)l.has_reward;
                    wconsume.activityId = l.activity_id;
                    wconsume.mBeginTime = l.start_time;
                    wconsume.mEndTime = l.end_time;
                    mConsumeWelfare.Add(wconsume);
                }
            }
        }
        // Quest list, with the same time and status updates.
        WelfareQuest wquest = null;
        if (quest == null)
        {
            mQuestWelfare.Clear();
        }
        else
        {
            mQuestWelfare.RemoveAll(p => { return !quest.Exists(k => { return k.activity_id == p.activityId; }); });
            foreach (var l in quest)
            {
                wquest = mQuestWelfare.Find(p => { return p.activityId == l.activity_id; });
                if (wquest != null)
                {
                    //存在
                    wquest.mBeginTime = l.start_time;
                    wquest.mEndTime = l.end_time;
                    wquest.mStatus = (WelfareShowStatus)l.has_reward;
                }
                else
                {
                    wquest = new WelfareQuest();
                    wquest.mStatus = (WelfareShowStatus)l.has_reward;
                    wquest.activityId = l.activity_id;
                    wquest.mBeginTime = l.start_time;
                    wquest.mEndTime = l.end_time;
                    mQuestWelfare.Add(wquest);
                }
            }
        }
    }

    /// <summary>
    /// The setter is private, so callers can read and change the list contents but cannot replace
    /// the list the module keeps reconciling.
    /// </summary>
    public List<WelfareConsume> mConsumeWelfare
    {
        get;
        private set;
    }

    public List<WelfareCharge> mChargeWelfare
    {
        get;
        private set;
    }

    public List<WelfareLogin> mLoginWelfare
    {
        get;
        private set;
    }

    public List<WelfareQuest> mQuestWelfare
    {
        get;
        private set;
    }

    /// <summary>
    /// The reply is routed to ProcessQueryWelfareLoginResponse through the registration made in
    /// Start.
    /// </summary>
    public void SendQueryWelfareLoginRequest(long activityId)
    {
        message.Welfare_GetLoginInfoRequest msgReq = new message.Welfare_GetLoginInfoRequest();
        msgReq.activity_id = activityId;
        LogWrapper.LogInfo("send login "+ activityId);
        SendRequest(msgReq);
    }

    /// <summary>
    /// When ret is 0, stores the login-day count and rebuilds the stage list from the reply. Any
    /// other ret sets the entry to WSS_NotShow. The callback runs in both cases with ret and the
    /// activity id, so the UI can tell success from failure.
    /// </summary>
    private void ProcessQueryWelfareLoginResponse(int retCode, IExtensible retMsg)
    {
        message.Welfare_GetLoginInfoResponse res = retMsg as message.Welfare_GetLoginInfoResponse;
        if (res.ret == 0)
        {
            // Find returns null when no entry has this id, so the activity must already have been
            // added by one of the reconcile methods.
            WelfareLogin login = mLoginWelfare.Find(p => { return p.activityId == res.activity_id; });
            login.mHasLoginDay = res.login_days;
            // Clears the stages before adding the new ones, so repeating a query replaces the
            // stages instead of doubling them.
            login.mLoginProcess.Clear();
            foreach (var p in res.processes)
            {
                WelfareProcessBaseInfo process = CreateWelfareProcessBaseInfo(p);
                // Every stage shares the one login-day total as its progress. For example, with 3
                // login days, a stage needing 5 shows 3 of 5.
                process.mCurProcess = login.mHasLoginDay;
                login.mLoginProcess.Add(process);
            }

        }
        else
        {
            WelfareLogin login = mLoginWelfare.Find(p => { return p.activityId == res.activity_id; });
            login.mStatus = WelfareShowStatus.WSS_NotShow;
        }
        if (mOnQueryWelfareLoginCb != null)
        {
            mOnQueryWelfareLoginCb(res.ret, res.activity_id);
        }
    }

    /// <summary>
    /// Converts one server progress record into a stage with its id, requirement and rewards. Only
    /// taken == 1 marks the stage received. Any other value leaves the status the constructor set.
    /// </summary>
    private WelfareProcessBaseInfo CreateWelfareProcessBaseInfo(message.Welfare_Normal_Progress info)
    {
        List<DailyQuestResourceReward> rewards = CreateShowReward(info.rewards as List<message.Common_RewardShowInfo>);
        WelfareProcessBaseInfo process = new WelfareProcessBaseInfo(info.process_id, info.need_process, rewards);
        if(info.taken == 1)
        {
            process.mStatus = WelfareStatus.WS_HasRecived;
        }
        return process;
    }

    /// <summary>
    /// Maps each reward entry's type, id and count into a display reward, in the input order. The
    /// type integer is cast by number to ResourceType. An empty input gives an empty list.
    /// </summary>
    private List<DailyQuestResourceReward> CreateShowReward(List<message.Common_RewardShowInfo> infos)
    {
        List<DailyQuestResourceReward> rewards = new List<DailyQuestResourceReward>();
        foreach (var r in infos)
        {
            DailyQuestResourceReward item = new DailyQuestResourceReward();
            item.mRewardType = (ResourceType)r.type;
            item.mRewardId = r.id;
            item.mRewardCount = r.count;
            rewards.Add(item);
        }
        return rewards;
    }

    /// <summary>
    /// Invoked after each login query reply. When null, no one is notified.
    /// </summary>
    public OnQueryWelfareLoginCb mOnQueryWelfareLoginCb
    {
        get;
        set;
    }

    /// <summary>
    /// The reply is routed to ProcessQueryWelfareChargeResponse.
    /// </summary>
    public void SendQueryWelfareChargeRequest(long activityId)
	{
		message.Welfare_GetChargeInfoRequest msgReq = new message.Welfare_GetChargeInfoRequest();
		msgReq.activity_id = activityId;
		
		SendRequest(msgReq);
	}
	
	/// <summary>
	/// Same flow as the login reply, but the shared progress is the charged amount. Each stage's
	/// mCurProcess is set to that amount, so every stage compares one total against its own
	/// requirement.
	/// </summary>
	private void ProcessQueryWelfareChargeResponse(int retCode, IExtensible retMsg)
	{
        message.Welfare_GetChargeInfoResponse res = retMsg as message.Welfare_GetChargeInfoResponse;
        if (res.ret == 0)
        {
            WelfareCharge charge = mChargeWelfare.Find(p => { return p.activityId == res.activity_id; });
            charge.mHasCharge = res.charge;
            charge.mChargeProcess.Clear();
            foreach (var p in res.processes)
            {
                WelfareProcessBaseInfo process = CreateWelfareProcessBaseInfo(p);
                process.mCurProcess = charge.mHasCharge;
                charge.mChargeProcess.Add(process);
            }
        }
        else
        {
            WelfareCharge charge = mChargeWelfare.Find(p => { return p.activityId == res.activity_id; });
            charge.mStatus = WelfareShowStatus.WSS_NotShow;
        }
        if (mOnQueryWelfareChargeCb != null)
        {
            mOnQueryWelfareChargeCb(res.ret, res.activity_id);
        }
	}

    /// <summary>
    /// Invoked after each charge query reply. When null, no one is notified.
    /// </summary>
    public OnQueryWelfareChargeCb mOnQueryWelfareChargeCb
    {
        get;
        set;
    }

    /// <summary>
    /// The reply is routed to ProcessQueryWelfareConmuseResponse.
    /// </summary>
    public void SendQueryWelfareConmuseRequest(long activityId)
    {
        message.Welfare_GetConsumeGoldInfoRequest msgReq = new message.Welfare_GetConsumeGoldInfoRequest();
        msgReq.activity_id = activityId;

        SendRequest(msgReq);
    }

    /// <summary>
    /// Same flow as the charge reply, with the gold consumed as the shared progress copied into
    /// every stage.
    /// </summary>
    private void ProcessQueryWelfareConmuseResponse(int retCode, IExtensible retMsg)
    {
        message.Welfare_GetConsumeGoldInfoResponse res = retMsg as message.Welfare_GetConsumeGoldInfoResponse;
        if (res.ret == 0)
        {
            WelfareConsume consume = mConsumeWelfare.Find(p => { return p.activityId == res.activity_id; });
            consume.mHasConsume = res.consume_gold;
            consume.mConsumeProcess.Clear();
            foreach (var p in res.processes)
            {
                WelfareProcessBaseInfo process = CreateWelfareProcessBaseInfo(p);
                process.mCurProcess = consume.mHasConsume;
                consume.mConsumeProcess.Add(process);
            }
        }
        else
        {
            WelfareConsume consume = mConsumeWelfare.Find(p => { return p.activityId == res.activity_id; });
            consume.mStatus = WelfareShowStatus.WSS_NotShow;
        }
        if (mOnQueryWelfareConmuseCb != null)
        {
            mOnQueryWelfareConmuseCb(res.ret, res.activity_id);
        }
    }

    /// <summary>
    /// Invoked after each gold-consumption query reply. When null, no one is notified.
    /// </summary>
    public OnQueryWelfareConmuseCb mOnQueryWelfareConmuseCb
    {
        get;
        set;
    }

    /// <summary>
    /// The reply is routed to ProcessQueryWelfareQuestResponse.
    /// </summary>
    public void SendQueryWelfareQuestRequest(long activityId)
    {
        message.Welfare_GetQuestInfoRequest msgReq = new message.Welfare_GetQuestInfoRequest();
        msgReq.activity_id = activityId;

        SendRequest(msgReq);
    }

    /// <summary>
    /// Rebuilds the quest list on success. Unlike the other three kinds, each quest carries its own
    /// progress from the reply rather than one shared total. A failed reply hides the activity, and
    /// the callback runs either way.
    /// </summary>
    private void ProcessQueryWelfareQuestResponse(int retCode, IExtensible retMsg)
    {
        message.Welfare_GetQuestInfoResponse res = retMsg as message.Welfare_GetQuestInfoResponse;
        if (res.ret == 0)
        {
            WelfareQuest quest = mQuestWelfare.Find(p => { return p.activityId == res.activity_id; });
            quest.mQuests.Clear();
            foreach (var p in res.processes)
            {
                WelfareQuestProcess process = CreateWelfareQuestProcess(p);
                quest.mQuests.Add(process);
            }
        }
        else
        {
            WelfareQuest quest = mQuestWelfare.Find(p => { return p.activityId == res.activity_id; });
            quest.mStatus = WelfareShowStatus.WSS_NotShow;
        }
        if (mOnQueryWelfareQuestCb != null)
        {
            mOnQueryWelfareQuestCb(res.ret, res.activity_id);
        }
    }

    /// <summary>
    /// Builds a quest entry with its id, requirement, rewards, quest type cast by number, and
    /// condition. A taken value of 1 marks it received, and its current progress comes from that
    /// quest's own process field.
    /// </summary>
    private WelfareQuestProcess CreateWelfareQuestProcess(message.Welfare_Quest_Progress info)
    {
        List<DailyQuestResourceReward> rewards = CreateShowReward(info.rewards as List<message.Common_RewardShowInfo>);
        WelfareQuestProcess process = new WelfareQuestProcess(info.quest_id, info.need_process, rewards, (WelfareQuestType)info.quest_type, info.quest_cond);
        if (info.taken == 1)
        {
            process.mStatus = WelfareStatus.WS_HasRecived;
        }
        process.mCurProcess = info.process;
        return process;
    }

    /// <summary>
    /// Invoked after each quest query reply. When null, no one is notified.
    /// </summary>
    public OnQueryWelfareQuestCb mOnQueryWelfareQuestCb
    {
        get;
        set;
    }

    /// <summary>
    /// The category is the enum's numeric value. The id names the stage or quest inside the
    /// activity. The reply's category tells the handler which list to update.
    /// </summary>
    public void SendTakeWelfareRewardRequest(WelfareRewardType type,long activityId, int id)
    {
        message.Welfare_TakeRewardRequest msgReq = new message.Welfare_TakeRewardRequest();
        msgReq.category = (int)type;
        msgReq.activity_id = activityId;
        msgReq.id = id;

        SendRequest(msgReq);
    }

    /// <summary>
    /// Routes by the reply's category. On success it marks the stage or quest received, recomputes
    /// the activity's show status from what remains, and passes the granted rewards to the user
    /// module. The callback always receives ret and the category, whether or not the take
    /// succeeded.
    /// </summary>
    private void ProcessTakeWelfareRewardResponse(int retCode, IExtensible retMsg)
    {
        message.Welfare_TakeRewardResponse res = retMsg as message.Welfare_TakeRewardResponse;
        WelfareRewardType type = (WelfareRewardType)res.category;
        if (res.ret == 0)
        {
            // Each branch looks the activity up with Find, so the entry must exist in the list for
            // that category.
            if(type == WelfareRewardType.WRT__CONSUME)
            {
                WelfareConsume welf = mConsumeWelfare.Find(p => { return p.activityId == res.activity_id; });
                SetWelfareHasTake(welf.mConsumeProcess, res.id);
                welf.mStatus = CheckTakeStatus(welf.mConsumeProcess);
            }
            else if(type == WelfareRewardType.WRT__LOGIN)
            {
                WelfareLogin welc = mLoginWelfare.Find(p => { return p.activityId == res.activity_id; });
                SetWelfareHasTake(welc.mLoginProcess, res.id);
                welc.mStatus = CheckTakeStatus(welc.mLoginProcess);
            }
            else if (type == WelfareRewardType.WRT_CHARGE)
            {
                WelfareCharge welc = mChargeWelfare.Find(p => { return p.activityId == res.activity_id; });
                SetWelfareHasTake(welc.mChargeProcess, res.id);
                welc.mStatus = CheckTakeStatus(welc.mChargeProcess);
            }
            else
            {
                WelfareQuest welc = mQuestWelfare.Find(p => { return p.activityId == res.activity_id; });
                foreach(var q in welc.mQuests)
                {
                    // Stops at the first quest with this id. If none matches, nothing is marked,
                    // but the status is still recomputed.
                    if(q.mId == res.id)
                    {
                        q.mStatus = WelfareStatus.WS_HasRecived;
                        break;
                    }
                }
                welc.mStatus = CheckQuestStatus(welc.mQuests);
            }

            // Rewards are forwarded only when ret is 0. The null second argument is passed as is.
            mUserModule.ProceeRewardInfo(res.rewards, null);
        }

        if (mOnTakeWelfareRewardCb != null)
        {
            mOnTakeWelfareRewardCb(res.ret, type);
        }
    }

    /// <summary>
    /// Marks the first stage whose id matches as received and returns. With no match, the list is
    /// left unchanged.
    /// </summary>
    private void SetWelfareHasTake(List<WelfareProcessBaseInfo> infos, int id)
    {
        foreach(var p in infos)
        {
            if(p.mId == id)
            {
                p.mStatus = WelfareStatus.WS_HasRecived;
                return;
            }
        }
    }

    /// <summary>
    /// Works through three cases in order. Any quest still claimable returns WSS_HasCanReciveReward
    /// at once. Otherwise, any quest not yet reachable gives WSS_NotFinish. Otherwise the result is
    /// WSS_NotShow, which covers all quests received and an empty list. For example, [received,
    /// cannot, can] returns HasCanReciveReward at the third item, and [received, cannot] gives
    /// NotFinish.
    /// </summary>
    private WelfareShowStatus CheckQuestStatus(List<WelfareQuestProcess> infos)
    {
        bool hasnone = false;
        foreach (var p in infos)
        {
            if(p.mStatus == WelfareStatus.WS_CanRecive)
            {
                return WelfareShowStatus.WSS_HasCanReciveReward;
            }
            else if(p.mStatus == WelfareStatus.WS_CannotRecive)
            {
                hasnone = true;
            }
        }
        if (hasnone)
        {
            return WelfareShowStatus.WSS_NotFinish;
        }
        return WelfareShowStatus.WSS_NotShow;
    }

    /// <summary>
    /// Applies the same rule as CheckQuestStatus to login, charge and consume stages. A claimable
    /// stage anywhere wins, even after unreachable ones. If every stage is received, the activity
    /// is hidden.
    /// </summary>
    private WelfareShowStatus CheckTakeStatus(List<WelfareProcessBaseInfo> infos)
    {
        bool hasnone = false;
        foreach (var p in infos)
        {
            if (p.mStatus == WelfareStatus.WS_CanRecive)
            {
                return WelfareShowStatus.WSS_HasCanReciveReward;
            }
            else if (p.mStatus == WelfareStatus.WS_CannotRecive)
            {
                hasnone = true;
            }
        }
        if (hasnone)
        {
            return WelfareShowStatus.WSS_NotFinish;
        }
        return WelfareShowStatus.WSS_NotShow;
    }

    /// <summary>
    /// Invoked after every take-reward reply with ret and the category. When null, no one is
    /// notified.
    /// </summary>
    public OnTakeWelfareRewardCb mOnTakeWelfareRewardCb
    {
        get;
        set;
    }
}
