/*
 * Client module for the open-server event. It builds a day-by-day model of discount items, quests
 * and welfares from configuration, asks the server for current progress, and claims rewards
 * through two registered request/response pairs. Start must run before any request, because it
 * resolves the sibling modules, builds the model and registers the handlers. Query responses open
 * the reached days and copy status and progress into the shared id map. Reward responses mark the
 * claimed entry and feed each granted reward into quest progress, and both responses report their
 * return code to the UI through settable callbacks.
 */
using UnityEngine;
using message;
using System.Collections.Generic;

public class OpenServerModule: GameModule,IOpenServer
{
    /// <summary>
    /// One map for all three entry kinds, keyed by template id. Ids must be unique across the whole
    /// event, because Dictionary.Add throws on a duplicate key.
    /// </summary>
    private Dictionary<int,IBaseDayOpenServerInfo> mAllInfos;
    private OpenServerConfig mConfig;
    private IUser mUserModule;
    private IGenerals mGeneralModule;
    private IFightSpirit mFightSpiritModule;
    private ITreasure mTreasureModule;
    private IEquip mEquipModule;
    
    public OpenServerModule(GameModuleManager modmgr,GameConfigData config):base(modmgr)
    {
        //添加配置文件
        InitConfig(config);
    }
    
    public override void UpdateModule()
    {

    }
    
    public override void Start()
    {
        // The sibling modules are resolved before InitByConfig, because building welfare special
        // rewards needs the generals module and reward handling needs the others.
        mUserModule = GetModule<IUser>();
        mGeneralModule = GetModule<IGenerals>();
        mFightSpiritModule = GetModule<IFightSpirit>();
        mTreasureModule = GetModule<ITreasure>();
        mEquipModule = GetModule<IEquip>();
        InitByConfig();

        RegisterMessage (typeof(Open_GetInfoRequest), typeof(Open_GetInfoResponse), "OpenServer.getOpenServerInfo", new ReplayCallback (ProcessQueryInfoResponse));
        RegisterMessage (typeof(Open_TakeRewardRequest), typeof(Open_TakeRewardResponse), "OpenServer.takeOpenServerReward", new ReplayCallback (ProcessTakeRewardResponse));
    }

    private void InitConfig(GameConfigData config)
    {
        mConfig = new OpenServerConfig();
        mConfig.Init(config);
    }
    
    /// <summary>
    /// Rebuilds the day list and id map from scratch. Each entry object is added both to its day's
    /// list and to mAllInfos, so later updates through either path reach the same instance.
    /// </summary>
    private void InitByConfig()
    {
        mDayInfos = new List<DayOpenServer>();
        mAllInfos = new Dictionary<int, IBaseDayOpenServerInfo>();
        foreach(DayOpenServerTemplate t in mConfig.mInfos)
        {
            DayOpenServer dayInfo = new DayOpenServer(t);
            //商品
            foreach(DayOpenServerHalfCommodityTemplate temp in t.mHalfCommoditys)
            {
                DayOpenServerHalfCommodity info = new DayOpenServerHalfCommodity(temp);
                dayInfo.mHalfCommoditys.Add(info);
                mAllInfos.Add(info.mId,info);
            }
            //任务
            foreach(DayOpenServerQuestTemplate temp in t.mQuests)
            {
                DayOpenServerQuest info = new DayOpenServerQuest(temp);
                dayInfo.mQuests.Add(info);
                mAllInfos.Add(info.mId,info);
            }
            //福利
            foreach(DayOpenServerWelfareTemplate temp in t.mWelfares)
            {
                OpenServerSpecialReward special  = null;
                // A special reward is created only when at least one listed id resolves to a
                // generals template.
                if(temp.mRandTemplates.Count >0)
                {
                    List<GeneralsTemplate> temps = new List<GeneralsTemplate>();
                    foreach(int id in temp.mRandTemplates)
                    {
                        GeneralsTemplate gt = mGeneralModule.GetGeneralsTemplate(id);
                        if(gt != null)
                        {
                            temps.Add(gt);
                        }
                    }
                    if(temps.Count >0)
                    {
                        special = new OpenServerSpecialReward(temps);
                    }
                }
                DayOpenServerWelfare info = new DayOpenServerWelfare(temp,special);
                dayInfo.mWelfares.Add(info);
                mAllInfos.Add(info.mId,info);
            }
            mDayInfos.Add(dayInfo);
        }
    }

    /// <summary>
    /// Seconds left in the event. It takes the last opened day in list order, falling back to the
    /// first entry when none is open. Example: 7 days with day 3 the last opened gives (7 - 3) *
    /// 86400 plus today's remaining seconds. The list must not be empty.
    /// </summary>
    public int mEndSeconds
    {
        get
        {
            DayOpenServer lastInfo = mDayInfos[0];
            foreach(DayOpenServer d in mDayInfos)
            {
                if(d.mHasOpen)
                {
                    lastInfo = d;
                }
            }
            int remainDay = mDayInfos.Count -lastInfo.mDay ;
            return remainDay*3600*24 +TimeUtil.GetTodayRemainSeconds();
        }
    }
   
    public List<DayOpenServer> mDayInfos{get;private set;}


    public OpenServerStatus mStatus{get;set;}
    public void SendQueryInfoRequest()
    {
        Open_GetInfoRequest req = new Open_GetInfoRequest ();
        SendRequest (req);
    }

    private void ProcessQueryInfoResponse (int retCode,ProtoBuf.IExtensible retMsg)
    {
        Open_GetInfoResponse retInfo = retMsg as Open_GetInfoResponse;
        // The model is updated only on return code 0, but the UI callback below fires for every
        // code.
        if(retInfo.ret ==0)
        {
            //解析内容
            //先开启相应的天数
            SetDay(retInfo.open_day);
            foreach(Open_Progress progress in retInfo.processes)
            {
                IBaseDayOpenServerInfo info = GetDayInfo(progress.id);
                if(info == null)
                {
                    continue;
                }
                // DOS_HasRecive is set before progress is assigned, so the progress setters keep
                // the received status instead of changing it to claimable.
                if(progress.taken ==1)
                {
                    info.mStatus = DayOpenStatus.DOS_HasRecive;
                }
                if(info.mType == DayOpenServerType.DOST_Quest)
                {
                    DayOpenServerQuest questinfo= info as DayOpenServerQuest;
                    questinfo.mCurProcess = progress.process;
                }
                else if(info.mType == DayOpenServerType.DOST_Welfares)
                {
                    DayOpenServerWelfare welfareinfo = info as DayOpenServerWelfare;
                    welfareinfo.mCurProcess = progress.process;
                }
            }
        }
        //通知ui,并带上返回码
        if (mOnQueryInfoCb != null) {
            mOnQueryInfoCb (retInfo.ret);
        }
    }

    public OnQueryInfoCb mOnQueryInfoCb{get;set;}


    /// <summary>
    /// Returns null and logs an error for ids the server sends that are absent from the
    /// configuration. The query handler skips such entries.
    /// </summary>
    private IBaseDayOpenServerInfo GetDayInfo(int id)
    {
        if (mAllInfos.ContainsKey(id)) {
            return mAllInfos[id];
        }
        LogWrapper.LogError("server send client don't exist open server id : " + id);
        return null;
    }
    /// <summary>
    /// Every day numbered at or below the given day is opened and every later day is closed.
    /// Example: day 3 opens days 1 to 3.
    /// </summary>
    private void SetDay(int day)
    {
        foreach (DayOpenServer d in mDayInfos) {
            if (d.mDay <= day) {
                d.mHasOpen = true;
            } else {
                d.mHasOpen = false;
            }
        }
    }

    public void SendTakeRewardRequest(int id)
    {
        Open_TakeRewardRequest req = new Open_TakeRewardRequest ();
        req.id = id;
        SendRequest (req);
    }

    /// <summary>
    /// On success, the claimed entry becomes received. Each reward the user module converts is
    /// passed to quest progress, and the last general among them is returned to the callback, which
    /// otherwise receives null.
    /// </summary>
    private void ProcessTakeRewardResponse (int retCode,ProtoBuf.IExtensible retMsg)
    {
        Open_TakeRewardResponse retInfo = retMsg as Open_TakeRewardResponse;
        ResourceRewardInfo rewardInfo = null;
        if (retInfo.ret == 0)
        {
            IBaseDayOpenServerInfo info = GetDayInfo(retInfo.id);
            info.mStatus = DayOpenStatus.DOS_HasRecive;

            foreach (var r in retInfo.rewards)
            {
                ResourceRewardInfo info2 = mUserModule.ProceeOneRewardInfo(r);
                if (info2 != null)
                {
                    if (info2.mResourceType == ResourceType.RT_General)
                    {
                        rewardInfo = info2;
                    }
                    ProcessQuestStatus(info2);
                }            
            }           

            // For a discount-item purchase, the diamond balance is replaced with the server's
            // remaining amount rather than adjusted locally.
            if (info.mType == DayOpenServerType.DOST_HalfCommodity) {
                mUserModule.SetCurrency (CurrencyType.CT_Diamond, retInfo.left_gold);
            }
        }
        
        if (mOnTakeRewardCb != null) {
            mOnTakeRewardCb (retInfo.ret,rewardInfo);
        }
    }

    /// <summary>
    /// Only battle souls, treasures and equipment advance quests. For each not-finished quest on an
    /// opened day whose condition matches the reward kind, the item is looked up by id, and
    /// progress rises by one if its star level reaches mProcessParam. The increment goes through
    /// the quest setter, so it can make the quest claimable.
    /// </summary>
    private void ProcessQuestStatus(ResourceRewardInfo info)
    {
        if(info.mResourceType == ResourceType.RT_BATTLE_SOUL || info.mResourceType == ResourceType.RT_Terasure || info.mResourceType == ResourceType.RT_Equip)
        {
            foreach(DayOpenServer d in mDayInfos)
            {
                if(d.mHasOpen)
                {
                    foreach(DayOpenServerQuest q in d.mQuests)
                    {
                        if(q.mStatus== DayOpenStatus.DOS_NotFinish)
                        {
                            if(q.mCondType == DayOpenServerQuestCondType.DOSQCT_GetStarFightSpirit && info.mResourceType == ResourceType.RT_BATTLE_SOUL)
                            {
                                FightSpirit tempFight = mFightSpiritModule.GetFightSpiritById(info.mId);
                                if(tempFight != null && tempFight.mStar >= q.mProcessParam)
                                {
                                    q.mCurProcess ++;
                                }
                            }
                            else if(q.mCondType == DayOpenServerQuestCondType.DOSQCT_GetStarTreasure && info.mResourceType == ResourceType.RT_Terasure)
                            {
                                Treasure tempTreasure = mTreasureModule.GetTreasureById(info.mId);
                                if(tempTreasure!= null && tempTreasure.mStar >= q.mProcessParam)
                                {
                                    q.mCurProcess ++;
                                }
                            }
                            else if(q.mCondType == DayOpenServerQuestCondType.DOSQCT_GetStarEquip && info.mResourceType == ResourceType.RT_Equip)
                            {
                                Equip tempEquip = mEquipModule.GetEquipById(info.mId);
                                if(tempEquip != null && tempEquip.mStar >= q.mProcessParam)
                                {
                                    q.mCurProcess ++;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public OnTakeRewardCb mOnTakeRewardCb{get;set;}
}
