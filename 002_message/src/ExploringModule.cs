/*
 * Keeps the client-side state of the resource exploring feature: a list of areas built from
 * config, each holding its caves, a two-slot dictionary of the caves the player holds, a list of
 * battle reports and a cache of replays. Public Send methods build protobuf requests. Start
 * registers one handler per response type, and each handler refreshes cave data through
 * FreashCaveData and then calls the matching callback property with the server's ret code.
 * Starting an occupy or rob fight yields a MatchStateParam whose end callback gzips the replay and
 * sends a finish request, and that response reports the outcome through mOnExploringPlayEnd. Start
 * must run before any other call, because it creates the collections and fetches the other
 * modules.
 */
using System;
using System.IO;
using System.Collections.Generic;
using message;
using ArtSharedDll;

using ProtoBuf;
using ICSharpCode.SharpZipLib.GZip;

/// <summary>
/// 逻辑模块： 资源探索模块
/// moduleVersion : 1.0
/// </summary>
public class ExploringModule :GameModule,IExploring
{
    #region 变量区

    // 探索区域列表
    private List<ExploringArea> mExploringAreaList;

    /// <summary>
    /// Parsed area configuration. InitData turns its mList entries, in order, into
    /// mExploringAreaList.
    /// </summary>
    private ExploringConfig mConfig;

    /// <summary>
    /// Set in Start, like the module references below, and null until then. InitExploringConst
    /// already reads this one at the end of Start.
    /// </summary>
    private IUser userModule;

    private IGenerals generalModule;
    
    private IReplay replayModule;

    private IPve pveModule;

    private IArena arenaModule;

    /// <summary>
    /// Caves the player holds, keyed by slot position. InitData creates keys 1 and 2 with null
    /// values, and a null value marks an empty slot. The values are separate ExploringCave objects
    /// from the ones inside mExploringAreaList, so both copies are refreshed when a held cave
    /// changes.
    /// </summary>
    private Dictionary<int ,ExploringCave> mMyExploringCaveDic;

    /// <summary>
    /// One ExploringConst instance, filled by InitExploringConst and assigned to caves in InitData
    /// and FreashCaveData, so all caves read the same values.
    /// </summary>
    private ExploringConst mConst;

    /// <summary>
    /// Reports from the last successful getRecords response. The list is cleared and rebuilt each
    /// time, and it is searched by replay id or by record id.
    /// </summary>
    private List<ExploringReportInfo> mReportInfoList;

    /// <summary>
    /// Replays already downloaded, keyed by replay id, so that SendLookReportRequest can play them
    /// again without a new request.
    /// </summary>
    private Dictionary<long, Match_Replay> mReplays;

    /// <summary>
    /// Result of the last exploring fight. OnExploringMatchEnd sets it, and the finish handlers
    /// read home_win from it.
    /// </summary>
    private Match_Result mCurresult;

    /// <summary>
    /// Replay that PlayAgain plays. It is set when a fight ends, when a replay arrives from the
    /// server and when a cached replay is played.
    /// </summary>
    private Match_Replay mFightReplay;

    /// <summary>
    /// Opponent of the current fight. A null value means the fight is against a cave's NPC level,
    /// and the finish handlers use it to choose PVP or PVE arguments.
    /// </summary>
    private PvpTargetUserInfo mCurTargetUserInfo;
    #endregion 

    #region 生命周期

    /// <summary>
    /// The config is parsed here, but areas and caves are built only in Start, after the other
    /// modules can be fetched.
    /// </summary>
    public ExploringModule(GameModuleManager modmgr, GameConfigData config):base(modmgr)
    {
        mConfig = new ExploringConfig();
        mConfig.Init(config);
    }

    /// <summary>
    /// True only when every slot in mMyExploringCaveDic holds a cave. With slot 1 holding a cave
    /// and slot 2 null, the result is false.
    /// </summary>
    bool IExploring.IsFullExploring()
    {
        bool isfull = true;
        foreach (int key in mMyExploringCaveDic.Keys)
        {
            
            if (mMyExploringCaveDic[key] == null)
            {
                isfull = false;
            }
        }
        return isfull;
    }
    // 开始
    public override void Start()
    {
        // The module lookups come first because InitExploringConst, called at the end of Start,
        // reads constants from userModule.
        userModule = this.GetModule<IUser>();
        generalModule = this.GetModule<IGenerals>();
        replayModule = this.GetModule<IReplay>();
        pveModule = this.GetModule<IPve>();
        arenaModule = this.GetModule<IArena>();
        // 绑定网络消息摘要
        RegisterMessage(typeof(Cave_GetAreaInfoRequest), typeof(Cave_GetAreaInfoResponse), "Cave.getAreaInfo", this.ProcessQueryAreaInfoResponse);
        // Each registration ties a request type, its response type and a route name to the handler
        // that runs when that response arrives.
        RegisterMessage(typeof(Cave_StopRequest), typeof(Cave_StopResponse), "Cave.stop", this.ProcessSelfStopExploringCaveResponse);
        RegisterMessage(typeof(Cave_GetRecordsRequest), typeof(Cave_GetRecordsResponse), "Cave.getRecords", ProcessGetReCordsResponse);
        RegisterMessage(typeof(Cave_GetReplayRequset), typeof(Cave_GetReplayResponse), "Cave.getReplay", ProcessGetReplayResponse);
        RegisterMessage(typeof(Cave_CounterRequest), typeof(Cave_CounterResponse), "Cave.counter", ProcessCounterResponse);
        RegisterMessage(typeof(Cave_StartOccupyRequest), typeof(Cave_StartOccupyResponse), "Cave.startOccupy", ProcessStartExploringResponse);
        RegisterMessage(typeof(Cave_FinishOccupyRequest), typeof(Cave_FinishOccupyResponse), "Cave.finishOccupy", this.ProcessFinishExploringResponse);
        RegisterMessage(typeof(Cave_RobRequest), typeof(Cave_RobResponse), "Cave.rob", this.ProcessStartRobResponse);
        RegisterMessage(typeof(Cave_RobBattleFinishRequest), typeof(Cave_RobBattleFinishResponse), "Cave.finishRobBattle", this.ProcessFinishRobResponse);
        RegisterMessage(typeof(Cave_InspireRequest), typeof(Cave_InspireResponse), "Cave.inspire", this.ProcessCgHandlerResponse);
        RegisterMessage(typeof(Cave_GetOwnerInfoRequest), typeof(Cave_GetOwnerInfoResponse), "Cave.getOwnerInfo", this.ProcessRequestOwerInfoResponse);
        // 初始化数据
        mExploringAreaList = new List<ExploringArea>();
        mMyExploringCaveDic = new Dictionary<int, ExploringCave>();
        mConst = new ExploringConst();
        mReportInfoList = new List<ExploringReportInfo>();
        mReplays = new Dictionary<long, Match_Replay>();
        // InitExploringConst fills mConst before InitData hands it to every cave, and both fill
        // the collections created just above.
        InitExploringConst();
        InitData();
    }

    /// <summary>
    /// Builds one ExploringArea per config entry, named by its 1-based position, so the third entry
    /// is named "3". It builds one ExploringCave per NPC template in that entry, then resets the
    /// player's two slots to empty. Owner data on the caves stays unset until a server response
    /// passes through FreashCaveData.
    /// </summary>
    private void InitData()
    {
        mExploringAreaList.Clear();
        int count = mConfig.mList.Count;
        for (int i = 0; i < count;i++)
        {
            ExploringArea ea = new ExploringArea(mConfig.mList[i]);
            ea.name = (i + 1).ToString();
            mExploringAreaList.Add(ea);
            foreach (ExploringNpcTemplate npc in mConfig.mList[i].npcsList)
            {
                // Each cave gets the area's template id and the NPC template's caveId, which is
                // the key the lookups below use to find it.
                ExploringCave c = new ExploringCave(npc, ea.exploringAreaTemplate.exploringTemplateId,npc.caveId);
                c.exploringConst = this.mConst;
                c.isOverSer = ea.exploringAreaTemplate.isOverSever;
                c.caveTemplate = npc;
                ea.exploringCaveList.Add(c);
            }

        }
        mMyExploringCaveDic.Clear();
        // Slot keys are 1 and 2. FreshData matches pos values only against existing keys, so it
        // ignores a pos outside these two.
        for (int i = 1; i <= 2;i++ )
        {
            mMyExploringCaveDic.Add(i, null);
        }
    }

    // 初始化区域信息响应
    private void ProcessQueryAreaInfoResponse(int retCode, IExtensible retMsg)
    {
        // On ret 0 the area named by area_id is rebuilt from the server's cave list and the
        // player's slots. The callback runs for every ret value, so the caller also receives error
        // codes.
        Cave_GetAreaInfoResponse res = retMsg as Cave_GetAreaInfoResponse;
        if(res.ret == 0)
        {
            FreshData(GetArea(res.area_id), res.my_caves, res.caves);
        }
        if (mOnQueryInitDataCb != null)
        {
            mOnQueryInitDataCb(res.ret);
        }
    }

    private void ProcessSelfStopExploringCaveResponse(int retCode, IExtensible retMsg)
    {
        Cave_StopResponse res = retMsg as Cave_StopResponse;
        if (res.ret == 0)
        {
                // The area copy of the cave is reset from res.cave, and then the slot holding the
                // same cave id is emptied. If no slot holds it, key stays -1 and the slots are
                // left unchanged.
                FreashCaveData(GetAreaCave(res.cave.cave_id), GetAreaByCaveId(res.cave.cave_id), res.cave);
                int key = -1;
                foreach (KeyValuePair<int ,ExploringCave> pair in mMyExploringCaveDic)
                {
                    if (pair.Value != null && pair.Value.caveId == res.cave.cave_id)
                    {
                        key = pair.Key;
                        break;
                    }
                }
                if (key != -1)
                {
                    mMyExploringCaveDic[key] = null;
                }
        }
        if (mOnSelfStopCaveCb != null)
        {
            mOnSelfStopCaveCb(res.ret);
        }
    }

    /// <summary>
    /// On success, rebuilds mReportInfoList from scratch. Each Cave_Record becomes an
    /// ExploringReportInfo, with the area and cave names looked up in local config.
    /// </summary>
    private void ProcessGetReCordsResponse(int retCode, IExtensible retMsg)
    {
        Cave_GetRecordsResponse res = retMsg as Cave_GetRecordsResponse;
        if (res.ret == 0)
        {
            mReportInfoList.Clear();
            ExploringReportInfo report = null;
            foreach (Cave_Record r in res.records)
            {
                report = new ExploringReportInfo();
                report.reportFightTime = r.record_time;
                // The numeric record_type is cast directly to ExploringReportType, so both sides
                // must use the same numbering.
                report.reportType = (ExploringReportType)r.record_type;
                LogWrapper.LogCritical("r.target_MiD"+r.target_mtid);
                report.targetMainGeneral = generalModule.GetGeneralsTemplate(r.target_mtid);
                report.targetSerId = r.target_sid;
                report.targetName = r.target_name;
                report.targetId = r.owner_id;
                report.caveId = r.cave_id;
                ExploringArea area = GetArea(r.area_id);
                // The area name is the 1-based index string set in InitData, and the cave name
                // comes from the cave template.
                report.targetAreaName = area.name;
                report.targetCaveName = GetAreaCave(area, r.cave_id).caveTemplate.name;
                report.reportTimeParam = r.time_param;
                report.moneyParam = r.silver_param;
                report.replayId = r.replay_id;
                report.recordId = r.record_id;
                mReportInfoList.Add(report);
            }
        }
        if (mOnGetReportDataCb != null)
        {
            mOnGetReportDataCb(res.ret);
        }
    }

    /// <summary>
    /// Plays a replay that the server sent for a report. A replay_id of 0 ends the handler with no
    /// playback and no callback.
    /// </summary>
    private void ProcessGetReplayResponse(int retCode, IExtensible retMsg)
    {
        Cave_GetReplayResponse res = retMsg as Cave_GetReplayResponse;
        if (res.ret == 0)
        {
            if (res.replay_id == 0)
            {
                return;
            }
            // The replay module turns the received replay data into a Match_Replay.
            Match_Replay replay = this.replayModule.DeserializeMatchReplay(res.replay);
            // SendLookReportRequest only asks the server for ids missing from mReplays, and later
            // plays them from here; an id that arrives twice replaces the cached entry.
            mReplays[res.replay_id] = replay;
            mFightReplay = replay;
            // The replay id is passed along as the playback parameter, so OnReplayPlayEndCB can
            // find the matching report.
            PlayReplay(replay,MatchType.MT_ExploringPVPReportReplay,res.replay_id);
        }
    }

    /// <summary>
    /// Plays mFightReplay again, which holds the last fought, downloaded or cached replay. For
    /// report replays the self flag comes from the report type, and for the player's own fights it
    /// is true. The six values are packed into a list in a fixed order that OnReplayAgainPlayEndCB
    /// reads back by index.
    /// </summary>
    public void PlayAgain(MatchType type,bool isReport,bool isRob,ExploringCave c,ExploringReportType rType, ExploringFightErrorType errorType)
    {
        
        LogWrapper.LogCritical(mFightReplay.type+"准备重播"+type);
        bool isSelf = false;
        if (isReport)
        {
            isSelf = GetReplayIsSelf(rType);
        }
        else
        {
            isSelf = true;
        }
        // Index order: 0 isRob, 1 cave, 2 match type, 3 report type, 4 isSelf, 5 error type.
        List<object> parm = new List<object>();
        parm.Add(isRob);
        parm.Add(c);
        parm.Add(type);
        parm.Add(rType);
        parm.Add(isSelf);
        parm.Add(errorType);
        this.replayModule.PlayReplay(mFightReplay,type,OnReplayAgainPlayEndCB, parm);
    }

    /// <summary>
    /// Unpacks the list built in PlayAgain and forwards the battle outcome with ret 0. The silver
    /// argument is the cave's loseRewardSliver, or 0 when no cave was passed. The report flag is
    /// true only for MT_ExploringPVPReportReplay.
    /// </summary>
    private void OnReplayAgainPlayEndCB(bool win, int homeQua, string homeName, int homePower, int awayQua, string awayName, int awayPower, object param)
    {
        ExploringCave c = (param as List<object>)[1] as ExploringCave;
        mOnExploringPlayEnd(0, (bool)(param as List<object>)[4], (MatchType)(int)(param as List<object>)[2], (bool)(param as List<object>)[0], win, homeQua, homeName, homePower, awayQua, awayName, awayPower, IsReport((MatchType)(int)(param as List<object>)[2]), (ExploringReportType)(int)(param as List<object>)[3], c, c == null ? 0 : c.caveTemplate.loseRewardSliver, (ExploringFightErrorType)(int)(param as List<object>)[5]);
    }

    /// <summary>
    /// Only MT_ExploringPVPReportReplay counts as a report replay. Every other type returns false,
    /// including MT_ExploringPVPReply, which SendLookReportRequest uses for cached replays.
    /// </summary>
    private bool IsReport(MatchType t)
    {
        switch (t)
        {
            case MatchType.MT_ExploringPVPReportReplay:
                return true;
        }

        return false;
    }

    /// <summary>
    /// 播放派往探索录像
    /// </summary>
    private void PlayReplay(Match_Replay replay, MatchType type,long replayId)
    {
        // The replay id travels as the callback parameter, and OnReplayPlayEndCB unboxes it to
        // look up the report.
        this.replayModule.PlayReplay(replay, type, this.OnReplayPlayEndCB, replayId);
    }

    /// <summary>
    /// Runs after a report replay ends, with param holding the boxed replay id. The self and rob
    /// flags and the cave all come from the report with that id in mReportInfoList. The silver
    /// argument is -1, and the error type is none.
    /// </summary>
    private void OnReplayPlayEndCB(bool win, int homeQua, string homeName, int homePower, int awayQua, string awayName, int awayPower, object param)
    {
        if (mOnExploringPlayEnd != null)
        {
            mOnExploringPlayEnd(0, GetReplayIsSelf(GetReportInfo((long)param).reportType), MatchType.MT_ExploringPVPReportReplay, GetReplayIsRob((long)param), win, homeQua, homeName, homePower, awayQua, awayName, awayPower, true, GetReportInfo((long)param).reportType,GetExploringCaveByReplayId((long)param) ,- 1, ExploringFightErrorType.none);
        }
    }

    private void ProcessCounterResponse(int retCode, IExtensible retMsg)
    {
        // On success the countered area is refreshed. The callback also receives that area and the
        // report whose record_id matches, and either is null when List.Find finds no match.
        Cave_CounterResponse res = retMsg as Cave_CounterResponse;
        LogWrapper.LogCritical(res.ret + "res" + res.area_id);
        if (res.ret == 0)
        {
            FreshData(GetArea(res.area_id), res.my_caves, res.caves);
        }
        if (mOnConterRequestCb != null)
        {
            mOnConterRequestCb(res.ret,GetArea(res.area_id),GetReportInfoByRecordId(res.record_id));
        }
    }

    /// <summary>
    /// On success the local cave decides the kind of battle. An ownerId of 0 means an unoccupied
    /// cave, fought as PVE against the cave template's level; otherwise the server's owner data
    /// becomes a PVP opponent. The callback gets a null match param whenever no fight was prepared.
    /// </summary>
    private void ProcessStartExploringResponse(int retCode, IExtensible retMsg)
    {
        Cave_StartOccupyResponse res = retMsg as Cave_StartOccupyResponse;
        MatchStateParam matchParam = null;
        if (res.ret == 0)
        {
            ExploringCave c = GetAreaCave(res.area_id, res.cave_id);
            if (c.ownerId == 0)
            {
                // Clearing the opponent here is what makes the finish handler report this fight as
                // PVE.
                mCurTargetUserInfo = null;
                matchParam = GetMatchParam(pveModule.GetPveLevelTemplate(c.caveTemplate.levelId),res.cave_id,res.area_id);
            }
            else
            {
                // The stored opponent is read again when the finish response arrives, to fill in
                // the away side's name, quality and power.
                mCurTargetUserInfo = arenaModule.CreateOtherPlayer(res.owner);
                matchParam = GetMatchParam(mCurTargetUserInfo,res.cave_id,res.area_id,false);
            }
            userModule.SetEnergyInfo(res.energy, res.energy_time, true);
        }
        else if (res.cave != null)
        {
            // On failure the server may send the cave's current state. It is written into the area
            // copy so the displayed cave matches the server.
            FreashCaveData(GetExploringCave(res.cave_id), GetArea(res.area_id), res.cave);
        }
        // For ret 7213, energy values are applied as well, even though no fight is prepared.
        if (res.ret == 7213)
        {
            userModule.SetEnergyInfo(res.energy, res.energy_time, true);
        }
        if (mOnStartFightCb != null)
        {
            mOnStartFightCb(res.ret, matchParam);
        }
    }

    /// <summary>
    /// Builds a PVP match against a player: the home side is the current user, and the arena module
    /// builds the away side from info. It uses a 90 timeout, auto battle, home moving first and a
    /// seed from Environment.TickCount.
    /// </summary>
    private MatchStateParam GetMatchParam(PvpTargetUserInfo info,int caveId,int areaId,bool isRob =false)
    {
        MatchStateParam param = new MatchStateParam(MatchType.MT_ExploringPVP);
        param.mTimeOut = 90;
        param.mSeed = Environment.TickCount;
        param.mCallback = OnExploringMatchEnd;
        param.mUserName = userModule.mUserInfo.mName;
        param.mPower = userModule.GetPower();
        param.mHomeStar = userModule.mUserInfo.mMainGeneralsCard.mQua;
        param.mUserId = userModule.mUserInfo.mId;
        // 对手数据
        param.mTargetId = info.mUserId;
        param.mTargetPower = info.GetPower();
        param.mTargetName = info.mName;
        param.mTargetStar = info.mMainCard.mQua;
        param.mAutoBattle = true;
        param.mBGM = BGM.Battle_jinzhang_1.ToString();
        // OnExploringMatchEnd casts this back to ExploringMatchParam and uses isRob to choose
        // which finish request to send.
        param.mOtherParam = new ExploringMatchParam() { caveId = caveId, areaId = areaId,isRob = isRob};
        param.mIsHomeFirst = true;
        param.SceneName = "heifengdong";
        param.loadingBg = "duijue";
        pveModule.GenerateUserMatchPlayerInfo(param.mHomeTeam);
        arenaModule.GeneratePvpTargetAwayMatchPlayerInfo(info, param);
        return param;
    }

    /// <summary>
    /// Builds a PVE match against the level of an unoccupied cave. The timeout, music and level id
    /// come from the level template, and the shown target power comes from the cave template's
    /// showFightPower.
    /// </summary>
    private MatchStateParam GetMatchParam(PveLevelTemplate levelTmplate, int caveId, int areaId)
    {
        MatchStateParam param = new MatchStateParam(MatchType.MT_ExploringPVE);
        param.mTimeOut = levelTmplate.mTimeOut;
        param.mBGM = levelTmplate.mBGM;
        param.mAutoBattle = true;
        param.mLevelId = levelTmplate.mLevelId;
        param.mSeed = Environment.TickCount;
        param.mCallback = OnExploringMatchEnd;
        param.mUserName = userModule.mUserInfo.mName;
        param.mUserId = userModule.mUserInfo.mId;
        param.mPower = userModule.GetPower();
        param.mHomeStar = userModule.mUserInfo.mMainGeneralsCard.mQua;
        param.mUserId = userModule.mUserInfo.mId;
        // The cave is found by cave id alone, searching all areas, even though areaId is also
        // passed in.
        param.mTargetPower = GetAreaCave(caveId).caveTemplate.showFightPower;
        param.mTargetName = string.Empty;
        param.mTargetStar = 0;
        // isRob is not set here, so it keeps ExploringMatchParam's default, which decides the
        // finish request sent by OnExploringMatchEnd.
        param.mOtherParam = new ExploringMatchParam() { caveId = caveId, areaId = areaId };
        param.mIsHomeFirst = true;
        param.SceneName = "heifengdong";
        param.loadingBg = "duijue";
        pveModule.GenerateUserMatchPlayerInfo(param.mHomeTeam);
        // The away team is generated from the level template, using PDT_Card as the drop type.
        pveModule.GeneratePveLevelMatchPlayerInfo(levelTmplate, param.mAwayTeam, true, -1, Match.PlayerDropType.PDT_Card);
        return param;
    }

    /// <summary>
    /// 派往探索对战结束
    /// </summary>
    private void OnExploringMatchEnd(MatchReturnResult res, Match_Result result, object otherParam)
    {
        mFightReplay = res.mReplay;
        LogWrapper.LogCritical("记录战斗录像" + res.host_win);
        ExploringMatchParam param = otherParam as ExploringMatchParam;
        mCurresult = result;
        MemoryStream newStream = new MemoryStream();
        // NonGeneric.Serialize serializes according to the runtime type of res.mReplay.
        ProtoBuf.Serializer.NonGeneric.Serialize(newStream, res.mReplay);
        byte[] uncompressedBytes;
        uncompressedBytes = newStream.ToArray();

        MemoryStream compressedStream = new MemoryStream();
        GZipOutputStream zipStream = new GZipOutputStream(compressedStream);
        zipStream.Write(uncompressedBytes, 0, uncompressedBytes.Length);
        // Closing the GZipOutputStream writes the gzip trailer, so compressedStream is read only
        // after this point. MemoryStream.ToArray still returns the data after the stream is
        // closed.
        zipStream.Close();

        byte[] compressedBytes = compressedStream.ToArray();

        if (param.isRob)
        {
            SendFinishRobRequest(param.areaId, param.caveId, result, compressedBytes);
        }else
        {
            SendFinishExploringRequest(param.areaId, param.caveId, result, compressedBytes);
        }
    }

    /// <summary>
    /// Handles the start of a rob. On success without a cave, the server sent the owner, and a PVP
    /// match with isRob true is prepared. With a cave, no fight is prepared: the cave is refreshed,
    /// silver is set from res.silver, and a one-entry silver reward list goes to the callback,
    /// together with the previous owner's name and main general quality.
    /// </summary>
    private void ProcessStartRobResponse(int retCode, IExtensible retMsg)
    {
        
        Cave_RobResponse res = retMsg as Cave_RobResponse;
        MatchStateParam matchParam = null;
        List<ResourceRewardInfo> rList = null;
        string ownerName = string.Empty;
        int ownerMGQ = 0;
        if (res.ret == 0)
        {
            if(res.cave == null)
            {
                if (res.owner != null)
                {
                    mCurTargetUserInfo = arenaModule.CreateOtherPlayer(res.owner);
                    matchParam = GetMatchParam(mCurTargetUserInfo, res.cave_id,res.area_id,true);
                    // Endurance is set from the energy fields, with -1 as the third argument.
                    userModule.SetEnduranceInfo(res.energy, res.energy_time, -1);
                }
                else
                {
                    LogWrapper.LogError("owner is empty");
                }
            }
            else
            {
                ExploringCave c = GetAreaCave(res.cave_id);
                // The owner name and quality are read before FreashCaveData overwrites them with
                // the cave's new state.
                ownerName = c.ownerName;
                ownerMGQ = c.ownerMainGeneral.mQua;
                FreashCaveData(c, GetAreaByCaveId(res.cave_id), res.cave);
                rList = new List<ResourceRewardInfo>();
                ResourceRewardInfo rInfo = new ResourceRewardInfo();
                rInfo.mResourceType = ResourceType.RT_Silver;
                // The reward count is the cave template's loseRewardSliver, read after the refresh
                // from the same area copy.
                rInfo.mCount = GetAreaCave(res.cave_id).caveTemplate.loseRewardSliver;
                rList.Add(rInfo);
                userModule.SetMoney(res.silver);
            }
            userModule.SetEnergyInfo(res.energy, res.energy_time,true);
        }
        else if (res.cave != null)
        {
            FreashCaveData(GetExploringCave(res.cave_id), GetArea(res.area_id), res.cave);
        }
        // For ret 7214, energy values are applied as well.
        if (res.ret == 7214)
        {
            userModule.SetEnergyInfo(res.energy, res.energy_time, true);
        }
        if (mOnStartRobFightCb != null)
        {
            mOnStartRobFightCb(res.ret, matchParam,rList, ownerName,ownerMGQ);
        }
    }

    /// <summary>
    /// 完成探索响应 
    /// </summary>
    private void ProcessFinishExploringResponse(int retCode, IExtensible retMsg)
    {
        LogWrapper.LogCritical("get repsonse");
        Cave_FinishOccupyResponse res = retMsg as Cave_FinishOccupyResponse;
        if (res.ret == 0)
        {
            ExploringArea area = GetAreaByCaveId(res.cave.cave_id);
            // Every cave in the area other than the fought one is reset to empty by passing null
            // info, so afterwards only the fought cave keeps owner data in that area.
            foreach (ExploringCave c in area.exploringCaveList)
            {
                if (c.caveId == res.cave.cave_id)
                {
                    FreashCaveData(c, area, res.cave);
                }
                else
                {
                    FreashCaveData(c, area, null);
                }
            }
            // A nonzero my_cave_pos is the slot that now holds the cave. An empty slot gets a new
            // ExploringCave built from the area copy's template, and a filled slot is refreshed in
            // place. A pos of 0 means the player did not gain the cave.
            if(res.my_cave_pos != 0)
            {
                ExploringCave cMy = null;
                mMyExploringCaveDic.TryGetValue(res.my_cave_pos, out cMy);
                if (cMy == null)
                {
                    ExploringArea myArea = GetAreaByCaveId(res.cave.cave_id);
                    ExploringCave newC = new ExploringCave(myArea.exploringCaveList.Find((ExploringCave p) => { return p.caveId == res.cave.cave_id; }).caveTemplate,myArea.exploringAreaTemplate.exploringTemplateId,res.cave.cave_id);
                    FreashCaveData(newC, GetArea(newC.areaId), res.cave);
                    mMyExploringCaveDic[res.my_cave_pos] = newC;
                }
                else
                {
                    FreashCaveData(cMy, GetAreaByCaveId(res.cave.cave_id), res.cave);
                }
            }
            else
            {
                LogWrapper.LogCritical("抢占失败");
            }
        }

        // Ret 7215 is reported with limitTime as the error type and no cave. Other codes pass the
        // cave and its loseRewardSliver when res.cave is present, and cannotGetSerInfo when it is
        // absent. In each branch, PVP or PVE is chosen by whether mCurTargetUserInfo is set.
        if (res.ret == 7215)
        {
            if (mOnExploringPlayEnd != null)
            {
                if (mCurTargetUserInfo != null)
                {
                    mOnExploringPlayEnd(res.ret,true,MatchType.MT_ExploringPVP, false, (mCurresult.home_win == 1? true: false), userModule.mUserInfo.mMainGeneralsCard.mQua,
                        userModule.mUserInfo.mName, userModule.GetPower(), mCurTargetUserInfo.mMainCard.mQua, mCurTargetUserInfo.mName, mCurTargetUserInfo.GetPower(),
                        false, ExploringReportType.none, null, -1, ExploringFightErrorType.limitTime);
                }else
                {
                    // PVE reports in this branch give the opponent quality 0, an empty name and
                    // power -1.
                    mOnExploringPlayEnd(res.ret, true, MatchType.MT_ExploringPVE, false, (mCurresult.home_win == 1? true:false), userModule.mUserInfo.mMainGeneralsCard.mQua,
                        userModule.mUserInfo.mName, userModule.GetPower(),  0 , string.Empty, - 1,
                       false, ExploringReportType.none, null, -1, ExploringFightErrorType.limitTime); 
                }
            }
        }
        else
        {
            if (mOnExploringPlayEnd != null)
            {
                if (res.cave != null)
                {
                    ExploringCave c = GetAreaCave(res.cave.cave_id);
                    if (mCurTargetUserInfo != null)
                    {
                        mOnExploringPlayEnd(res.ret, true, MatchType.MT_ExploringPVP, false, (mCurresult.home_win == 1 ? true : false), userModule.mUserInfo.mMainGeneralsCard.mQua,
                            userModule.mUserInfo.mName, userModule.GetPower(), mCurTargetUserInfo.mMainCard.mQua, mCurTargetUserInfo.mName, mCurTargetUserInfo.GetPower(),
                            false, ExploringReportType.none, c, c.caveTemplate.loseRewardSliver, ExploringFightErrorType.none);
                    }
                    else
                    {
                        // Here the opponent power is the cave's showFightPower, the same value the
                        // PVE match was built with.
                        mOnExploringPlayEnd(res.ret, true, MatchType.MT_ExploringPVE, false, (mCurresult.home_win == 1 ? true : false), userModule.mUserInfo.mMainGeneralsCard.mQua,
                            userModule.mUserInfo.mName, userModule.GetPower(),  0,string.Empty, GetAreaCave(res.cave.cave_id).caveTemplate.showFightPower,
                            false, ExploringReportType.none, c, c.caveTemplate.loseRewardSliver, ExploringFightErrorType.none);
                    }
                }else if (mCurTargetUserInfo != null)
                    {
                        mOnExploringPlayEnd(res.ret, true, MatchType.MT_ExploringPVP, false, (mCurresult.home_win == 1 ? true : false), userModule.mUserInfo.mMainGeneralsCard.mQua,
                            userModule.mUserInfo.mName, userModule.GetPower(), mCurTargetUserInfo.mMainCard.mQua, mCurTargetUserInfo.mName, mCurTargetUserInfo.GetPower(),
                            false, ExploringReportType.none, null, -1, ExploringFightErrorType.cannotGetSerInfo);
                    }
                    else
                    {
                        mOnExploringPlayEnd(res.ret, true, MatchType.MT_ExploringPVE, false, (mCurresult.home_win == 1 ? true : false), userModule.mUserInfo.mMainGeneralsCard.mQua,
                            userModule.mUserInfo.mName, userModule.GetPower(), 0, string.Empty, - 1,
                            false, ExploringReportType.none, null, -1, ExploringFightErrorType.cannotGetSerInfo);
                    }
            }
        }
    }

    /// <summary>
    /// 完成抢矿响应
    /// </summary>
    private void ProcessFinishRobResponse(int retCode, IExtensible retMsg)
    {
        LogWrapper.LogCritical("rob repsonse");
        Cave_RobBattleFinishResponse res = retMsg as Cave_RobBattleFinishResponse;
        // res.cave is read only when ret is 0; a failed rob finish may come without the cave.
        if (res.ret == 0)
        {
            ExploringArea area = GetAreaByCaveId(res.cave.cave_id);
            ExploringCave c = GetAreaCave(area,res.cave.cave_id);
            FreashCaveData(c, area, res.cave);
        }
        // Silver is applied for every ret value, not only on success.
        userModule.SetMoney(res.silver);
        if (res.ret == 7215)
        {
            if (mOnExploringPlayEnd != null)
            {
                if (mCurTargetUserInfo != null)
                {
                    mOnExploringPlayEnd(res.ret, true, MatchType.MT_ExploringPVP, true, (mCurresult.home_win == 1 ? true : false), userModule.mUserInfo.mMainGeneralsCard.mQua,
                        userModule.mUserInfo.mName, userModule.GetPower(), mCurTargetUserInfo.mMainCard.mQua, mCurTargetUserInfo.mName, mCurTargetUserInfo.GetPower(),
                        false, ExploringReportType.none, null, 0, ExploringFightErrorType.limitTime);
                }
            }
        }
        else
        {
            if (mOnExploringPlayEnd != null)
            {
                if (res.cave != null)
                {
                    ExploringCave oC = GetAreaCave(res.cave.cave_id);
                    if (mCurTargetUserInfo != null)
                    {
                        mOnExploringPlayEnd(res.ret, true, MatchType.MT_ExploringPVP, true, (mCurresult.home_win == 1 ? true : false), userModule.mUserInfo.mMainGeneralsCard.mQua,
                            userModule.mUserInfo.mName, userModule.GetPower(), mCurTargetUserInfo.mMainCard.mQua, mCurTargetUserInfo.mName, mCurTargetUserInfo.GetPower(),
                            false, ExploringReportType.none,  oC, GetAreaCave(res.cave.cave_id).caveTemplate.loseRewardSliver, ExploringFightErrorType.none);

                    }
                }
                else if (mCurTargetUserInfo != null)
                {
                    mOnExploringPlayEnd(res.ret, true, MatchType.MT_ExploringPVP, true, (mCurresult.home_win == 1 ? true : false), userModule.mUserInfo.mMainGeneralsCard.mQua,
                        userModule.mUserInfo.mName, userModule.GetPower(), mCurTargetUserInfo.mMainCard.mQua, mCurTargetUserInfo.mName, mCurTargetUserInfo.GetPower(),
                        false, ExploringReportType.none, null, 0, ExploringFightErrorType.cannotGetSerInfo);
                }
            }
        }
    }



    #endregion


    #region 逻辑函数

    /// <summary>
    /// 根据探索地Id获得区域
    /// </summary>
    private ExploringArea GetArea(int areaId)
    {
        // Matches on the area template id, not on the list index, and returns null when no area
        // has that id.
        return mExploringAreaList.Find((ExploringArea p) => { return p.exploringAreaTemplate.exploringTemplateId == areaId; });
    }

    /// <summary>
    /// 根据洞口Id 获得区域
    /// </summary>
    private ExploringArea GetAreaByCaveId(int caveId)
    {
        // Searches areas in list order and returns the first one whose caves include the id. If
        // two areas shared a cave id, the earlier area would win.
        foreach (ExploringArea area in mExploringAreaList)
        {
            if (area.exploringCaveList.Find((ExploringCave p) => { return p.caveId == caveId; }) != null)
            {
                return area;
            }

        }
        return null;
    }

    /// <summary>
    /// The same first-match search, but it returns the cave object from the area list, never the
    /// slot copy in mMyExploringCaveDic.
    /// </summary>
    private ExploringCave GetAreaCave(int caveId)
    {
        foreach (ExploringArea area in mExploringAreaList)
        {
            ExploringCave c = area.exploringCaveList.Find((ExploringCave p) => { return p.caveId == caveId;});
            if (c != null)
            {
                return c;
            }
        }
        return null;
    }

    /// <summary>
    /// This overload and the next limit the search to one area, and return null when the area
    /// itself is null.
    /// </summary>
    private ExploringCave GetAreaCave(int areaId,int caveId)
    {
        ExploringArea area = GetArea(areaId);
        if (area != null)
        {
            return area.exploringCaveList.Find((ExploringCave p) => { return p.caveId == caveId; }); ;
        }
        return null;
    }

    private ExploringCave GetAreaCave(ExploringArea area, int caveId)
    {
        if (area != null)
        {
            return area.exploringCaveList.Find((ExploringCave p) => { return p.caveId == caveId; }); ;
        }
        return null;
    }


    /// <summary>
    /// The four Get report types count as occupy fights. Every other type, including the rob types,
    /// returns true. A report with this replay id must exist in mReportInfoList.
    /// </summary>
    private bool GetReplayIsRob(long replayId)
    {
        ExploringReportType type = mReportInfoList.Find((ExploringReportInfo p) => { return p.replayId == replayId; }).reportType;
        switch (type)
        {
            case ExploringReportType.selfGetWin:
            case ExploringReportType.otherGetWin:
            case ExploringReportType.selfGetFail:
            case ExploringReportType.otherGetFail:
                return false;
        }
        return true;
    }

    /// <summary>
    /// The self types are the ones where the player started the fight: selfGet and selfRob, win or
    /// fail.
    /// </summary>
    private bool GetReplayIsSelf(ExploringReportType rType)
    {
        switch (rType)
        {
            case ExploringReportType.selfGetWin:
            case ExploringReportType.selfGetFail:
            case ExploringReportType.selfRobWin:
            case ExploringReportType.selfRobFail:
                return true; ;
        }
        return false;
    }

    /// <summary>
    /// True for the four Win report types, whether self or other, occupy or rob.
    /// </summary>
    private bool GetReplayIsWin(ExploringReportType rType)
    {
        switch (rType)
        {
            case ExploringReportType.selfGetWin:
            case ExploringReportType.otherGetWin:
            case ExploringReportType.selfRobWin:
            case ExploringReportType.otherRobWin:
                return true; 
        }
        return false;
    }

    private ExploringReportInfo GetReportInfo(long replayId)
    {
        return mReportInfoList.Find((ExploringReportInfo p) => { return p.replayId == replayId; });
    }

    private ExploringReportInfo GetReportInfoByRecordId(long recodeId)
    {
        return mReportInfoList.Find((ExploringReportInfo p) => { return p.recordId == recodeId; });
    }

    /// <summary>
    /// Finds the report by replay id and returns the area copy of the cave it names.
    /// </summary>
    private ExploringCave GetExploringCaveByReplayId(long replayId)
    {
        return GetAreaCave(mReportInfoList.Find((ExploringReportInfo p) => { return p.replayId == replayId; }).caveId);
    }

    /// <summary>
    /// Refreshes one area from a server listing, then resyncs every slot. Each cave in the area
    /// takes its matching Cave_Info, or is reset if there is none. Each slot takes the
    /// Cave_SelfInfo with the same pos, and an empty slot gets a new cave. Example: slots {1: A, 2:
    /// null} and my_caves holding only pos 2 for cave B end as {1: null, 2: new B}.
    /// </summary>
    private void FreshData(ExploringArea area, List<Cave_SelfInfo> cMyInfos, List<Cave_Info> cInfos)
    {
        foreach (ExploringCave c in area.exploringCaveList)
        {
            Cave_Info info = cInfos.Find((Cave_Info p) => { return p.cave_id == c.caveId; });
            FreashCaveData(c, area, info);
        }
        LogWrapper.LogCritical("刷新2数据"+mMyExploringCaveDic.Count);
        // The keys are copied to a list so that slot values can be reassigned while looping.
        List<int> keyList = new List<int>(mMyExploringCaveDic.Keys);
        foreach(int key in keyList)
        {
            Cave_SelfInfo si = cMyInfos.Find((Cave_SelfInfo p) => { return p.pos == key; });
            if (si != null)
            {
                ExploringArea myArea = GetArea(si.cave.area_id);
                if (mMyExploringCaveDic[key] == null)
                {
                    // The new slot cave takes its template from the area copy with the same cave
                    // id, so both objects share one template.
                    ExploringCave c = new ExploringCave(myArea.exploringCaveList.Find((ExploringCave p) => { return p.caveId == si.cave.cave_id; }).caveTemplate, myArea.exploringAreaTemplate.exploringTemplateId, si.cave.cave_id);
                    FreashCaveData(c, GetArea(c.areaId), si.cave);
                    mMyExploringCaveDic[key] = c;
                }
                else
                {
                    LogWrapper.LogCritical(GetAreaByCaveId(si.cave.cave_id).exploringAreaTemplate.exploringTemplateId+"ssisisis"+si.cave);
                    FreashCaveData(mMyExploringCaveDic[key], GetAreaByCaveId(si.cave.cave_id), si.cave);
                }
            }
            else
            {
                if (mMyExploringCaveDic[key] != null)
                {
                    mMyExploringCaveDic[key] = null;
                }
            }
        }
        LogWrapper.LogCritical("刷新数据"+mMyExploringCaveDic.Count);
    }

    /// <summary>
    /// Writes server state into a cave. With info present, area id, template, cross-server flag,
    /// owner, guild, inspire count, times and rob data come from info and area. With null info,
    /// owner, guild, counts and times are reset to empty or zero, while area, template and the
    /// cross-server flag stay. The template is looked up by info.cave_id, so info and area must
    /// describe the same cave.
    /// </summary>
    private void FreashCaveData(ExploringCave c,ExploringArea area,Cave_Info info)
    {
        if (info != null)
        {
            c.areaId = area.exploringAreaTemplate.exploringTemplateId;
            c.caveTemplate = area.exploringCaveList.Find((ExploringCave p) => { return p.caveId == info.cave_id; }).caveTemplate;
            c.isOverSer = area.exploringAreaTemplate.isOverSever;
            c.factionName = info.guild_name;
            c.cGCount = info.inspire_count;
            c.ownerName = info.owner_name;
            c.ownerId = info.owner_id;
            c.ownerPower = info.owner_power;
            c.ownerLevel = info.owner_level;
            c.ownerVipLevel = info.owner_vip_level;
            // The owner's main general is resolved from owner_mtid through the generals module.
            c.ownerMainGeneral = generalModule.GetGeneralsTemplate(info.owner_mtid);
            c.serverId = info.owner_sid;
            c.factionId = info.guild_id;
            // Slot caves created in FreshData and in the finish handler receive the shared
            // constants only through this assignment.
            c.exploringConst = mConst;
            LogWrapper.LogCritical("cave start time==="+info.start_time);
            c.startExploringTime = info.start_time;
            c.robCount = info.rob_count;
            c.lastRobTime = info.last_rob_time;
            // battle_left_time is stored in lastFightTime.
            c.lastFightTime = info.battle_left_time;
        }
        else
        {
            c.factionName = string.Empty;
            c.cGCount = 0;
            c.ownerName = string.Empty;
            c.ownerId = 0;
            c.ownerPower = 0;
            c.ownerLevel = 0;
            c.ownerVipLevel = 0;
            c.ownerMainGeneral = null;
            c.serverId = 0;
            c.factionId = 0;
            c.startExploringTime = 0;
            c.robCount = 0;
            c.lastRobTime = 0;
            c.lastFightTime = 0;
        }
        
    }

    /// <summary>
    /// Each ConstType row holds two values, mValue and mValue1, so five rows fill the ten fields.
    /// For example, CT_ExploringRobCDAndSubTime supplies the rob cooldown in mValue and the sub
    /// time in mValue1.
    /// </summary>
    private void InitExploringConst()
    {
        mConst.exploringOpenLevel = this.userModule.GetConstConfig( ConstType.CT_ExploringOpenLevelAndTime).mValue;
        mConst.exploringOpenLimitTime = this.userModule.GetConstConfig(ConstType.CT_ExploringOpenLevelAndTime).mValue1;
        mConst.exploringGetSliverRate = this.userModule.GetConstConfig(ConstType.CT_ExploringSliverRateAndCGRate).mValue;
        mConst.exploringCgRate = this.userModule.GetConstConfig(ConstType.CT_ExploringSliverRateAndCGRate).mValue1;
        mConst.exploringFactionBuffRate = this.userModule.GetConstConfig(ConstType.CT_ExploringFactionBuffRateAndTime).mValue;
        mConst.exploringProtectTime = this.userModule.GetConstConfig(ConstType.CT_ExploringFactionBuffRateAndTime).mValue1;
        mConst.exploringCgCost = this.userModule.GetConstConfig(ConstType.CT_ExploringCGCostCashAndLimit).mValue;
        mConst.exploringCgLimitCount = this.userModule.GetConstConfig(ConstType.CT_ExploringCGCostCashAndLimit).mValue1;
        mConst.exploringRobCDTime = this.userModule.GetConstConfig(ConstType.CT_ExploringRobCDAndSubTime).mValue;
        mConst.exploringRobSubTime = this.userModule.GetConstConfig(ConstType.CT_ExploringRobCDAndSubTime).mValue1;
    }

    #endregion

    // 刷新
    public override void UpdateModule()
    {
    }

    // 获取探索的开启等级
    public int GetOpenLevel()

    {
        return mConst.exploringOpenLevel;
    }

    /// <summary>
    /// Exposes the live list, not a copy, so callers see later refreshes.
    /// </summary>
    public List<ExploringArea> exploringAreaList
    {
        get { return mExploringAreaList; }
    }

    public ExploringConst GetExploringConst
    {
        get { return mConst; }
    }

    /// <summary>
    /// The live slot dictionary, whose values are null for empty slots.
    /// </summary>
    public Dictionary<int, ExploringCave> selfExploringCaveDic
    {
        get { return mMyExploringCaveDic; }
    }

    /// <summary>
    /// index is a 0-based position in mExploringAreaList, not an area id. The area id sent is that
    /// entry's template id.
    /// </summary>
    public void SendQueryInitDataRequest(int index)
    {
        // 查询区域数据
        Cave_GetAreaInfoRequest req = new Cave_GetAreaInfoRequest();
        // 请求区域ID
        req.area_id = mExploringAreaList[index].exploringAreaTemplate.exploringTemplateId;
        // 用户唯一ID，当“将我的洞口一样返回”时有用
        req.user_id = this.userModule.mUserInfo.mId;
        LogWrapper.LogCritical("send messge: areaId:" + req.area_id + "userId:" + req.user_id);
        SendRequest(req);
    }

    /// <summary>
    /// Called with ret after every getAreaInfo response, whether or not it succeeded.
    /// </summary>
    public OnQueryNormalReturnCb mOnQueryInitDataCb { get; set; }

    public void SendSelfStopCaveRequest(ExploringCave c)
    {
        // 请求自己的终止某个洞口消息
        Cave_StopRequest req = new Cave_StopRequest();
        // The area id comes from the cave, and the cave id comes from its template.
        req.area_id = c.areaId;
        req.cave_id = c.caveTemplate.caveId;
        SendRequest(req);
    }

    public OnQueryNormalReturnCb mOnSelfStopCaveCb { get; set; }


    /// <summary>
    /// 发送查询探索记录请求
    /// </summary>
    public void SendGetExploringReportRequest()
    {
        Cave_GetRecordsRequest req = new Cave_GetRecordsRequest();
        SendRequest(req);
    }

    /// <summary>
    /// 当前区域入否有帮派buff
    /// </summary>
    public bool IsNowAreaHaveFactionBuff(int areaId)
    {
        ExploringArea area = GetArea(areaId);
        int baseId = 0;
        foreach(ExploringCave c in area.exploringCaveList)
        {
            if (c.factionId == 0)
            {
                return false;
            }
            if (baseId == 0)
            {
                baseId = c.factionId;
            }
            else
            {
                if (baseId != c.factionId)
                {
                    return false;
                }
            }
        }
        return true;
    }

    public List<ExploringReportInfo> reportInfoList
    {
        get { return mReportInfoList; }
    }

    public OnQueryNormalReturnCb mOnGetReportDataCb { get; set; }

    /// <summary>
    /// The counter targets a report by record id. ProcessCounterResponse uses the returned
    /// record_id to find the report again.
    /// </summary>
    public void SendConterRequest(long recordId)
    {
        Cave_CounterRequest req = new Cave_CounterRequest();
        req.record_id = recordId;
        SendRequest(req);
    }

    /// <summary>
    /// A cached replay plays at once with match type MT_ExploringPVPReply, and no request is sent.
    /// </summary>
    public void SendLookReportRequest(long replayId)
    {
        if (mReplays.ContainsKey(replayId))
        {
            mFightReplay = mReplays[replayId];
            this.PlayReplay(mReplays[replayId], MatchType.MT_ExploringPVPReply, replayId);
        }
        else
        {
            Cave_GetReplayRequset req = new Cave_GetReplayRequset();
            req.replay_id = replayId;
            this.SendRequest(req);
        }
    }

    public OnConterRequestCb mOnConterRequestCb { get; set; }

    public OnQueryNormalReturnCb mOnQueryReplayCb { get; set; }

    /// <summary>
    /// Outcome callback shared by fresh fights, replays and finish responses. The first argument is
    /// the server ret, and replays pass 0.
    /// </summary>
    public OnExploringPlayEndCB mOnExploringPlayEnd { get; set; }

    /// <summary>
    /// 结束资源矿占领
    /// </summary>
    private void SendFinishExploringRequest(int areaId, int caveId,Match_Result result, byte[] replay)
    {
        Cave_FinishOccupyRequest req = new Cave_FinishOccupyRequest();
        req.area_id = areaId;
        req.cave_id = caveId;
        req.result = result;
        req.replay = replay;
        this.SendRequest(req);
    }

    /// <summary>
    /// 开始资源矿的占领
    /// </summary>
    public void SendStartExploringRequest(ExploringCave c)
    {
        Cave_StartOccupyRequest req = new Cave_StartOccupyRequest();
        req.area_id = c.areaId;
        req.cave_id = c.caveTemplate.caveId;
        req.owner_id = c.ownerId;
        req.owner_sid = c.serverId;
        LogWrapper.LogCritical("send messge: areaId:" + c.areaId + "caveId:" + c.caveTemplate.caveId + "owernId:" + c.ownerId + "serId:" + c.serverId);
        this.SendRequest(req);
    }

    /// <summary>
    /// 开始抢矿
    /// </summary>
    public void SendStartRobRequest(ExploringCave c)
    {
        Cave_RobRequest req = new Cave_RobRequest();
        req.area_id = c.areaId;
        req.cave_id = c.caveTemplate.caveId;
        req.owner_id = c.ownerId;
        req.owner_sid = c.serverId;
        this.SendRequest(req);
    }

    /// <summary>
    /// 发送完成抢矿请求
    /// </summary>
    private void SendFinishRobRequest(int areaId, int caveId, Match_Result result, byte[] repaly)
    {
        Cave_RobBattleFinishRequest req = new Cave_RobBattleFinishRequest();
        req.area_id = areaId;
        req.cave_id = caveId;
        req.result = result;
        req.replay = repaly;
        this.SendRequest(req);
    }

    public OnRequetStartFightCB mOnStartFightCb { get; set; }

    /// <summary>
    /// 发送cg请求
    /// </summary>
    public void SendCGRequest(ExploringCave c)
    {
        // Inspire request. On success the response refreshes both copies of the cave and the
        // diamond count.
        Cave_InspireRequest req = new Cave_InspireRequest();
        LogWrapper.LogCritical(c.areaId+"cccc"+c.caveId);
        req.area_id = c.areaId;
        req.cave_id = c.caveTemplate.caveId;
        this.SendRequest(req);
    }

    /// <summary>
    /// On success, the area copy and the slot copy of the inspired cave are both refreshed from
    /// res.cave.cave, and diamonds are set from res.gold. Diamonds are also set on ret 2003.
    /// </summary>
    private void ProcessCgHandlerResponse(int retCode, IExtensible retMsg)
    {
        Cave_InspireResponse res = retMsg as Cave_InspireResponse;
        if (res.ret == 0)
        {
            FreashCaveData(GetAreaCave(res.cave.cave.cave_id), GetAreaByCaveId(res.cave.cave.cave_id), res.cave.cave);
            int key = -1;
            foreach (KeyValuePair<int, ExploringCave> pair in mMyExploringCaveDic)
            {
                if (pair.Value != null && pair.Value.caveId == res.cave.cave.cave_id)
                {
                    key = pair.Key;
                    break;
                }
            }
            FreashCaveData(mMyExploringCaveDic[key], GetAreaByCaveId(res.cave.cave.cave_id), res.cave.cave);
            userModule.SetDiamond(res.gold);
        }
        if (res.ret == 2003)
        {
            userModule.SetDiamond(res.gold);
        }
        if (mOnCgReturnCb != null)
        {
            mOnCgReturnCb(res.ret);
        }
    }
    public OnQueryNormalReturnCb mOnCgReturnCb { get; set; }

    /// <summary>
    /// Looks the area up by the cave's id, so it works for both area copies and slot copies.
    /// </summary>
    public ExploringArea GetExploringAreaByCave(ExploringCave c)
    {
        return GetAreaByCaveId(c.caveId);
    }

    public OnRequetStartRobFightCB mOnStartRobFightCb { get; set; }

    /// <summary>
    /// Returns the area list's copy of the cave, or null if no area has that id.
    /// </summary>
    public ExploringCave GetExploringCave(int caveId)
    {
        return GetAreaCave(caveId);
    }

    /// <summary>
    /// The owner is identified by player id and server id together.
    /// </summary>
    public void SendGetOwerInfoRequest(long ownerId, int serId)
    {
        Cave_GetOwnerInfoRequest req = new Cave_GetOwnerInfoRequest();
        req.owner_id = ownerId;
        req.owner_sid = serId;
        SendRequest(req);
    }

    /// <summary>
    /// The arena module turns the owner data into a PvpTargetUserInfo. On failure the callback
    /// receives null.
    /// </summary>
    private void ProcessRequestOwerInfoResponse(int retCode, IExtensible retMsg)
    {
        Cave_GetOwnerInfoResponse res = retMsg as Cave_GetOwnerInfoResponse;
        PvpTargetUserInfo targetInfo = null;
        if(res.ret == 0)
        {
            targetInfo = arenaModule.CreateOtherPlayer(res.info);
        }
        if (mOnGetExploringPlayerInfoCb != null)
        {
            mOnGetExploringPlayerInfoCb(res.ret, targetInfo);
        }
    }

    public OnGetExploringPlayerInfoCb mOnGetExploringPlayerInfoCb { get; set; }

    /// <summary>
    /// Clears a cave locally without a server round trip: the area copy is reset to empty, and any
    /// slot holding the same cave id is emptied. ProcessSelfStopExploringCaveResponse performs the
    /// same steps driven by server data.
    /// </summary>
    public void AutoStopCaveHandler(ExploringCave c)
    {
        ExploringArea area = GetAreaByCaveId(c.caveId);
        foreach (ExploringCave cave in area.exploringCaveList)
        {
            if (cave.caveId == c.caveId)
            {
                FreashCaveData(cave,area, null);
            }
        }
        List<int> keyList = new List<int>(mMyExploringCaveDic.Keys);
        foreach (int key in keyList)
        {
            if (mMyExploringCaveDic[key] != null && mMyExploringCaveDic[key].caveId == c.caveId)
            {
                mMyExploringCaveDic[key] = null;
            }
        }
    }


}
