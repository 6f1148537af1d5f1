/*
 * Client side of the limited-time general refresh feature, which builds one LimitRefreshGeneral
 * per configured refresh, keyed by refresh id. It sends four kinds of request and applies their
 * responses. Refresh, buy and score responses find the matching LimitRefreshGeneral by the refresh
 * id they carry, overwrite its server-driven fields, and then invoke the UI callback with the
 * result code. The rank response is forwarded without touching local state. The user and generals
 * modules are also reachable through lazy getters, because ReadConfig runs in the constructor
 * before Start assigns them.
 */
using System.Collections.Generic;
using message;

/// <summary>
/// Each callback receives the server result code plus any data; the handlers treat ret 0 as
/// success.
/// </summary>
public delegate void OnSelfRefreshGeneralDetail(int ret, List<int> generals);
public delegate void OnGetRefreshRankDetailCb(int ret, List<PlayerRefreshRankInfo> rank);
public delegate void OnBuyRefreshNumberCb(int ret);
public delegate void OnScoreRefreshGeneralCb(int ret, List<int> generals);

public class LimitRefreshGeneralModule : GameModule, ILimitRefreshGeneral
{
    /// <summary>
    /// One entry per configured refresh id, filled in ReadConfig; the handlers only read it.
    /// </summary>
    Dictionary<int, LimitRefreshGeneral> mRefresh;
    /// <summary>
    /// Starts at 1; this module only stores and returns it.
    /// </summary>
    int mUnitLimitGenerals = 1;
    LimitRefreshGeneralConfig mConfig;
    IUser mUserModule;
    IGenerals mGeneralModule;
  
    public LimitRefreshGeneralModule(GameModuleManager modMgr, GameConfigData config) :
        base(modMgr)
    {
        ReadConfig(config);
    }

    /// <summary>
    /// Resolves each shown general id to a template and attaches the refresh's rank and score
    /// reward lists, which are null when the config has none. A repeated refresh id throws from
    /// Dictionary.Add.
    /// </summary>
    void ReadConfig(GameConfigData config)
    {
        mConfig = new LimitRefreshGeneralConfig();
        mConfig.Init(config);
        mRefresh = new Dictionary<int, LimitRefreshGeneral>();
        foreach (LimitRefreshGeneralTemplate t in mConfig.mLimitRefreshGenerals)
        {
            List<GeneralsTemplate> show = new List<GeneralsTemplate>();
            foreach (int i in t.mShowGenerals)
            {
                // Goes through the lazy getter because mGeneralModule is not assigned yet during
                // construction.
                show.Add(GetGeneralModule().GetGeneralsTemplate(i));
            }
            LimitRefreshGeneral l = new LimitRefreshGeneral(t, show, mConfig.GetLimitRefreshRankRewardTemplate(t.mRefreshId), mConfig.GetLimitRefreshScoreRewardTemplate(t.mRefreshId));
            mRefresh.Add(t.mRefreshId, l);
        }
    }

    public override void UpdateModule()
    {
    }

    public override void Start()
    {
        RegisterMessage(typeof(LimitRefresh_SelfRefreshGeneralsRequest), typeof(LimitRefresh_SelfRefreshGeneralsResponse), "LimitRefresh.SelfRefreshGenerals", ProcessSelfRefreshGeneralsResonse);
        RegisterMessage(typeof(LimitRefresh_BuyRefreshNumberRequest), typeof(LimitRefresh_BuyRefreshNumberResponse), "LimitRefresh.BuyRefreshNumber", ProcessBuyRefreshNumberResponse);
        RegisterMessage(typeof(LimitRefresh_GetRefreshRankRequest), typeof(LimitRefresh_GetRefreshRankResponse), "LimitRefresh.GetRefreshRank", ProcessGetRefreshRankResponse);
        RegisterMessage(typeof(LimitRefresh_ScoreRefreshGeneralsRequest), typeof(LimitRefresh_ScoreRefreshGeneralsResponse), "LimitRefresh.ScoreRefreshGenerals", ProcessScoreRefreshGeneralsResponse);
        mUserModule = GetModule<IUser>();
        mGeneralModule = GetModule<IGenerals>();
    }

    public OnSelfRefreshGeneralDetail mOnSelfRefreshCb
    {
        get;
        set;
    }

    public void SendSelfRefreshGeneralRequest(int refresh_id)
    {
        LimitRefresh_SelfRefreshGeneralsRequest request = new LimitRefresh_SelfRefreshGeneralsRequest();
        request.refresh_id = refresh_id;
        SendRequest(request);
    }

    /// <summary>
    /// On failure the callback gets an empty list; on success it gets the response's list itself.
    /// Rewards are passed to the user module, and a refresh id with no local entry is skipped.
    /// </summary>
    void ProcessSelfRefreshGeneralsResonse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        LimitRefresh_SelfRefreshGeneralsResponse response = retMsg as LimitRefresh_SelfRefreshGeneralsResponse;
        List<int> generals = new List<int>();
        List<ResourceRewardInfo> rewards = new List<ResourceRewardInfo>();
        if (response.ret == 0)
        {
            GetUserModule().ProceeRewardInfo(response.rewards, rewards);
            generals = response.new_choosed;

            LimitRefresh_OneRefreshGeneral t = response.refresh;
            LimitRefreshGeneral t_g = GetRefreshGeneralById(t.refresh_id);
            if (t_g != null)
            {
                t_g.mEndTime = t.next_refresh_time;
                t_g.mFreeTime = t.free_refresh_time;
                t_g.mNextHighGeneral = t.next_high_general;
            }
        }

        if (mOnSelfRefreshCb != null)
            mOnSelfRefreshCb(response.ret, generals);
    }

    public OnBuyRefreshNumberCb mOnBuyRefreshCb
    {
        get;
        set;
    }

    /// <summary>
    /// cost and procent are forwarded to the server unchanged.
    /// </summary>
    public void SendBuyRefreshNumberRequest(int refresh_id, int cost, int procent)
    {
        LimitRefresh_BuyRefreshNumberRequest request = new LimitRefresh_BuyRefreshNumberRequest();
        request.refresh_id = refresh_id;
        request.cost = cost;
        request.procent = procent;
        SendRequest(request);
    }

    /// <summary>
    /// Updates the same three timing fields as the free refresh handler, from the refresh entry in
    /// the response.
    /// </summary>
    void ProcessBuyRefreshNumberResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        LimitRefresh_BuyRefreshNumberResponse response = retMsg as LimitRefresh_BuyRefreshNumberResponse;
        if (response.ret == 0)
        {
            LimitRefresh_OneRefreshGeneral t = response.refresh;
            LimitRefreshGeneral t_g = GetRefreshGeneralById(t.refresh_id);
            if (t_g != null)
            {
                t_g.mEndTime = t.next_refresh_time;
                t_g.mFreeTime = t.free_refresh_time;
                t_g.mNextHighGeneral = t.next_high_general;
            }
        }

        if (mOnBuyRefreshCb != null)
            mOnBuyRefreshCb(response.ret);
    }

    public OnGetRefreshRankDetailCb mOnGetRankCb
    {
        get;
        set;
    }
    public void SendGetRefreshRankRequest(int refresh_id)
    {
        LimitRefresh_GetRefreshRankRequest request = new LimitRefresh_GetRefreshRankRequest();
        request.refresh_id = refresh_id;
        SendRequest(request);
    }

    /// <summary>
    /// Has no ret check: response.rank is forwarded whatever the result code.
    /// </summary>
    void ProcessGetRefreshRankResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        LimitRefresh_GetRefreshRankResponse response = retMsg as LimitRefresh_GetRefreshRankResponse;
        if (mOnGetRankCb != null)
            mOnGetRankCb(response.ret, response.rank);
    }

    public OnScoreRefreshGeneralCb mOnScoreRefreshCb
    {
        get;
        set;
    }

    /// <summary>
    /// The request carries no refresh id; the response names the refresh it applied to.
    /// </summary>
    public void SendScoreRefreshGeneralRequest()
    {
        LimitRefresh_ScoreRefreshGeneralsRequest request = new LimitRefresh_ScoreRefreshGeneralsRequest();
        SendRequest(request);
    }

    /// <summary>
    /// Only the score and the score refresh flag change here, whereas the other two updating
    /// handlers set timing fields.
    /// </summary>
    void ProcessScoreRefreshGeneralsResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        LimitRefresh_ScoreRefreshGeneralsResponse response = retMsg as LimitRefresh_ScoreRefreshGeneralsResponse;
        List<int> generals = new List<int>();
        if (response.ret == 0)
        {
            generals = response.new_choosed;

            LimitRefresh_OneRefreshGeneral t = response.refresh;
            LimitRefreshGeneral t_g = GetRefreshGeneralById(t.refresh_id);
            if (t_g != null)
            {
                t_g.mScore = t.score;
                t_g.mCanScoreRefresh = t.can_score_refresh;
            }
        }
        if (mOnScoreRefreshCb != null)
            mOnScoreRefreshCb(response.ret, generals);
    }

    public LimitRefreshGeneral GetRefreshGeneralById(int id)
    {
        if (mRefresh.ContainsKey(id))
        {
            return mRefresh[id];
        }
        return null;
    }

    /// <summary>
    /// Copies the values into a new list, so the caller can change that list without affecting the
    /// map; the order follows dictionary enumeration.
    /// </summary>
    public List<LimitRefreshGeneral> GetRefreshGeneral()
    {
        List<LimitRefreshGeneral> l = new List<LimitRefreshGeneral>();
        foreach (LimitRefreshGeneral t in mRefresh.Values)
        {
           l.Add(t);
        }
        return l;
    }

    public int GetUnitLimitGeneral()
    {
        return mUnitLimitGenerals;
    }

    public void SetUnitLimitGeneral(int unit)
    {
        mUnitLimitGenerals = unit;
    }

    /// <summary>
    /// Fetches the module on first call when Start has not yet set it, and returns the cached
    /// reference after that.
    /// </summary>
    public IUser GetUserModule()
    {
        if (mUserModule == null)
        {
            mUserModule = GetModule<IUser>();
        }
        return mUserModule;
    }

    public IGenerals GetGeneralModule()
    {
        if (mGeneralModule == null)
        {
            mGeneralModule = GetModule<IGenerals>();
        }
        return mGeneralModule;
    }
}
