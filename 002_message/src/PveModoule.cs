/*
 * Keeps the player's PVE campaign state on the client and runs its server exchanges and battle
 * setup. At Start, InitByConfig builds a tree from config of sections, each holding npcs, each
 * holding levels, with every node linked to the one before it. InitPveInfoByServer then unlocks
 * nodes from server data. A challenge goes through CanChallengePveLevel, then the start request,
 * then GetMatchParam, which builds the match input. The match calls OnPveMatchEnd, which sends the
 * finish request; its response unlocks the following nodes, spends a challenge count, applies
 * rewards and notifies the UI. Sweep battles, star rewards, count resets and rankings follow the
 * same send-request and process-response pattern, sharing mSections, mLastFightTime and mOpenNpc,
 * and each reports back through a nullable callback property.
 */
using UnityEngine;
using System.Collections.Generic;
using message;
using Match;
using ProtoBuf;
using System;

/// <summary>
/// Game module that implements IPve; GameModuleManager supplies its sibling modules through
/// GetModule and routes server responses to the handlers registered in Start.
/// </summary>
public class PveModoule : GameModule, IPve
{
    /// <summary>
    /// The config is read here in the constructor, so mConfig already exists when Start calls
    /// InitByConfig.
    /// </summary>
    public PveModoule(GameModuleManager modmgr, GameConfigData config) : base(modmgr)
    {
        ReadConfig(config);
    }

    private void ReadConfig(GameConfigData config)
    {
        // PveConfig holds the section, reward, npc, level and player template tables that
        // InitByConfig and the battle builders read.
        mConfig = new PveConfig();
        mConfig.Init(config);

        // Only ProcessFinishPveChallengeResponse sets this to true; every later successful finish
        // sets it back to false first.
        mOpenNpc = false;
    }

    public override void UpdateModule()
    {

    }

    #region 模块变量
    private PveConfig mConfig;
    /// <summary>
    /// Sections in the order InitByConfig added them. Every lookup by id scans this list linearly.
    /// It is null until Start or InitUserPveInfo runs.
    /// </summary>
    private List<PveSection> mSections; //章节信息
    private IUser mUserModule;
    private IGenerals mGenerals;
    private IMagicWeapon mMagicWeaponModule;
    private IMagicWeaponDuplicate mMagicWeaponDuplicateModule;
    private IPet mPetModule;
    private ICommon mCommonModule;
    private IArena mArenaModule;
    private ICreatePlayer mCreatePlayerModule;
    private ICouple mCoupleModule;
    #endregion

    #region 模块接口
    public override void Start()
    {
        // All module references are fetched before InitByConfig runs, because InitByConfig calls
        // mGenerals.GetGeneralsTemplate for catch drops.
        mUserModule = this.GetModule<IUser>();
        mGenerals = this.GetModule<IGenerals>();
        mMagicWeaponModule = this.GetModule<IMagicWeapon>();
        mMagicWeaponDuplicateModule = this.GetModule<IMagicWeaponDuplicate>();
        mPetModule = this.GetModule<IPet>();
        mCommonModule = this.GetModule<ICommon>();
        mArenaModule = this.GetModule<IArena>();
        mCreatePlayerModule = GetModule<ICreatePlayer>();
        mCoupleModule = GetModule<ICouple>();
        InitByConfig();
        //注册协议
        RegisterMessage(typeof(message.Pve_GetAllLevelInfoRequest), typeof(message.Pve_GetAllLevelInfoResponse), "Pve.getAllLevelInfo", ProcessGetUserAllPveInfoResponse);
        // Each registration pairs a request type, its response type, a route string and a handler.
        // Every handler gets a retCode and the response as IExtensible, and casts it back with as.
        RegisterMessage(typeof(message.Pve_StartChallengeLevelRequest), typeof(message.Pve_StartChallengeLevelResponse), "Pve.startChallengeLevel", ProcessStartPveChallengeResponse);
        RegisterMessage(typeof(message.Pve_FinishChallengeLevelRequest), typeof(message.Pve_FinishChallengeLevelResponse), "Pve.finishChallengeLevel", ProcessFinishPveChallengeResponse);
        RegisterMessage(typeof(message.Pve_StartMultiChallengeLevelRequest), typeof(message.Pve_StartMultiChallengeLevelResponse), "Pve.startMultiChallengeLevel", ProcessMultiPveFightResponse);
        RegisterMessage(typeof(message.Pve_TakeSectionStarRewardRequest), typeof(message.Pve_TakeSectionStarRewardResponse), "Pve.TakeSectionStarReward", ProcessTakeSectionRewardResponse);
        RegisterMessage(typeof(message.Pve_ResetNpcChallengeCountRequest), typeof(message.Pve_ResetNpcChallengeCountResponse), "Pve.resetNpcChallengeCount", ProcessResetNpcChallengeCountResponse);
        RegisterMessage(typeof(message.Pve_ResetMultiBattleTimeRequest), typeof(message.Pve_ResetMultiBattleTimeResponse), "Pve.resetMultiBattleTime", ProcessResetMultiChallengeTimeResponse);
        RegisterMessage(typeof(message.Pve_CheckRefreshChallengeCountRequest), typeof(message.Pve_CheckRefreshChallengeCountResponse), "Pve.processCheckingNeedRefresh", ProcessQueryPveChallengeCountResponse);
        RegisterMessage(typeof(message.Pve_GetPveRankInfoRequest), typeof(message.Pve_GetPveRankInfoResponse), "Pve.getPveRankInfo", ProcessQueryRankInfoResponse);
        RegisterMessage(typeof(message.Pve_GetRankPlayerRequest), typeof(message.Pve_GetRankPlayerResponse), "Pve.getRankPlayer", ProcessQueryRankPlayerInfoResponse);
    }
    #endregion

    /// <summary>
    /// Set true on a first clear that unlocks the next npc, that makes the next section's
    /// TestLocked return true, or that completes the last section for the first time.
    /// </summary>
    public bool mOpenNpc { get; set; }

    //战斗过程功能

    public int GetNoCdVipLevel()
    {
        // Reads the ConstType.CT_PveNoCdVipLevel entry from the user module; when no entry is
        // configured, 5 is returned in its place.
        ConstConfig con = mUserModule.GetConstConfig(ConstType.CT_PveNoCdVipLevel);
        if (con == null)
            return 5;

        return con.mValue;
    }
    public void InitUserPveInfo()
    {
        // Replaces the config-built tree with an empty list. After this, section counts are 0 and
        // every Get*ById lookup returns null.
        mSections = new List<PveSection>();
    }
    //查询最新解锁章节
    public PveSection GetLastUnLockSection()
    {
        return null;
    }
    //获取章节数量
    public int GetPveSectionCount()
    {
        // Counts the entries in mSections; this throws if called before Start or InitUserPveInfo
        // has assigned the list.
        return mSections.Count;
    }
    //获取所有章节的星星数
    public int GetAllSectionStar()
    {
        // Sums GetSectionSatrCount over all sections; for example, sections reporting 3 and 5 give
        // 8, and an empty list gives 0.
        int star = 0;
        foreach (PveSection s in mSections)
        {
            star += s.GetSectionSatrCount();
        }
        return star;
    }
    //获取章节信息列表
    public List<PveSection> mPveSections
    {
        get
        {
            // Returns the live list, not a copy, so a caller that adds or removes entries changes
            // this module's state.
            return mSections;
        }
    }
    //获取章节
    public PveSection GetPveSection(int index)
    {
        // index is a position in mSections, not a section id; an index out of range throws
        // ArgumentOutOfRangeException.
        return mSections[index];
    }

    //读取config生成info
    private void InitByConfig()
    {
        // Rebuilds the whole tree. The previous section is whichever one was added last, and it
        // gets NextSection pointing at the new one, so the sections form a forward and backward
        // chain.
        mSections = new List<PveSection>();
        Dictionary<int, PveSectionTemplate> sectionTs = mConfig.mSectionsConfig;

        // The chain order follows the enumeration order of the mSectionsConfig dictionary.
        foreach (PveSectionTemplate t in sectionTs.Values)
        {
            PveSection lastSection = null;
            if (mSections.Count > 0)
            {
                lastSection = mSections[mSections.Count - 1];
            }
            PveSection cur = new PveSection(t, lastSection);
            if (lastSection != null)
                lastSection.NextSection = cur;

            // Reward ids missing from the reward table are logged and skipped, so a star reward
            // can end up with fewer rewards than configured, or none.
            foreach (PveSectionRewardTemplate st in t.mStarRewards)
            {
                PveSectionReward sr = new PveSectionReward(st);
                foreach (int rid in st.mRewards)
                {
                    PveRewardTemplate rt = mConfig.GetPveRewardTemplate(rid);
                    if (rt == null)
                    {
                        LogWrapper.LogError("reward id : " + rid + " don't exist in pve_reward.xlsx");
                        continue;
                    }
                    sr.AddReward(rt);
                }

                cur.AddSectionReward(sr);
            }

            // Npc ids missing from the table are skipped, and the next npc found links to the last
            // one actually added. For example, with npcs 1, 2 and 3 where 2 is missing, npc 3's
            // previous is npc 1.
            foreach (int npcid in t.mNpcs)
            {
                PveNpcTemplate npct = mConfig.GetPveNpcTemplate(npcid);
                if (npct == null)
                {
                    LogWrapper.LogError("npc id : " + npcid + " don't exist in pve_npc.xlsx");
                    continue;
                }
                // The previous npc is read only from the current section's npc list, so the npc
                // chain never crosses sections, and the first npc of each section has no previous
                // npc.
                PveNpc lastNpc = null;
                int npcCount = cur.GetNpcCount();
                if (npcCount > 0)
                {
                    lastNpc = cur.GetNpc(npcCount - 1);
                }

                // Catch-drop general ids with no template are dropped silently, without logging.
                List<GeneralsTemplate> sps = new List<GeneralsTemplate>();
                foreach (int spid in npct.mCatchDrop)
                {
                    GeneralsTemplate spt = mGenerals.GetGeneralsTemplate(spid);
                    if (spt != null)
                        sps.Add(spt);
                }

                PveNpc npc = new PveNpc(npct, lastNpc, sps);
                if (lastNpc != null)
                    lastNpc.NextNpc = npc;

                // Levels are linked inside their npc in the same way as npcs inside a section, and
                // missing level ids are logged and skipped.
                foreach (int lid in npct.mLevels)
                {
                    PveLevelTemplate pelt = mConfig.GetPveLevelTemplate(lid);
                    if (pelt == null)
                    {
                        LogWrapper.LogError("level id : " + lid + " don't exist in pve_level.xlsx");
                        continue;
                    }
                    PveLevel lastLevel = null;
                    int levelCount = npc.GetLevelCount();
                    if (levelCount > 0)
                    {
                        lastLevel = npc.GetLevel(levelCount - 1);
                    }

                    PveLevel level = new PveLevel(pelt, lastLevel);

                    if (lastLevel != null)
                        lastLevel.NextLevel = level;


                    npc.AddLevel(level);
                }
                // The npc is added after its levels are built, so GetNpcCount for the next npc in
                // this section already includes it.
                cur.AddNpc(npc);
            }
            mSections.Add(cur);
        }
    }


    //查询用户pve信息
    public void SendGetUserAllPveInfoRequest()
    {
        message.Pve_GetAllLevelInfoRequest req = new message.Pve_GetAllLevelInfoRequest();

        // The request carries a constant in fix. The response handler only forwards the result
        // code; the model is filled separately, through InitPveInfoByServer.
        req.fix = 150126776;
        SendRequest(req);
    }

    private void ProcessGetUserAllPveInfoResponse(int retCode, IExtensible retMsg)
    {
        // The response model itself is not touched here; only res.result reaches
        // mOnGetAllPveInfoCB.
        message.Pve_GetAllLevelInfoResponse res = retMsg as message.Pve_GetAllLevelInfoResponse;

        //通知UI
        if (mOnGetAllPveInfoCB != null)
            mOnGetAllPveInfoCB(res.result);
    }

    /// <summary>
    /// Only unlocks and marks state, and never locks anything. Sections, npcs and levels that the
    /// server data leaves out keep their current state, and ids unknown to the client are logged
    /// and skipped.
    /// </summary>
    public void InitPveInfoByServer(Pve_info pve_info)
    {
        //初始化信息，填充内存结构
        foreach (message.Pve_section_info section_info in pve_info.section_infos)
        {
            PveSection sectionModel = GetSectionById(section_info.section_id);
            if (sectionModel == null)
            {
                LogWrapper.LogError("section id : " + section_info.section_id + " don't exist in client");
                continue;
            }

            sectionModel.mLocked = false;

            foreach (message.Pve_npc_info npc_info in section_info.npc_infos)
            {
                PveNpc npcModel = sectionModel.GetNpcById(npc_info.npc_id);
                if (npcModel == null)
                {
                    LogWrapper.LogError("npc id : " + npc_info.npc_id + " don't exist in client");
                    continue;
                }

                npcModel.UnLock();
                // The remaining challenge count comes straight from the server's avail_count and
                // replaces the local value.
                npcModel.mMultiCount = npc_info.avail_count;

                // An unlocked npc with no level data is only logged; the npc stays unlocked.
                if (npc_info.level_infos.Count == 0)
                    LogWrapper.LogError("server send error pve  npc info : " + npc_info.npc_id + " 以解锁 但是发送的关卡信息数量为0！");

                foreach (message.Pve_level_info level_info in npc_info.level_infos)
                {
                    PveLevel levelModel = npcModel.GetLevelById(level_info.level_id);
                    if (levelModel == null)
                    {
                        LogWrapper.LogError("level id : " + level_info.level_id + " don't exist in client");
                        continue;
                    }

                    levelModel.mLocked = false;
                    // Any nonzero passed value counts as finished.
                    levelModel.mHasFinish = level_info.passed == 0 ? false : true;

                    // A consistency check that only logs, since UnLock has already been called on
                    // this npc above.
                    if (levelModel.mHasFinish && npcModel.mLocked)
                        LogWrapper.LogError("server send error pve info :  level : " + level_info.level_id
                            + " 已通过但是npc : " + npc_info.npc_id + " 未解锁");
                }
            }

            // reward can be absent from the section info, so it is null-checked before the taken
            // stars are marked.
            if (section_info.reward != null)
            {
                foreach (int star in section_info.reward.taken_star)
                {
                    PveSectionReward srModel = sectionModel.GetStarRewardByStar(star);
                    if (srModel == null)
                    {
                        LogWrapper.LogError("section : " + sectionModel.mSectionId + "section take star : "
                            + star + " don't exist in client");
                        continue;
                    }

                    srModel.mHasRecived = true;
                }
            }
        }
        // Runs after the loop even when section_infos is empty, converting the server's last sweep
        // time to the client form used by mLastFightTime.
        mLastFightTime = TimeUtil.ConvertServerTime(pve_info.last_multi_battle_time);
    }

    /// <summary>
    /// Linear scan that returns the section holding the first npc with this id, or -1 when no
    /// section has it.
    /// </summary>
    public int GetNpcSectionId(int npc_id)
    {
        foreach (PveSection s in mSections)
        {
            foreach (PveNpc n in s.mNpcs)
            {
                if (n.mNpcId == npc_id)
                    return s.mSectionId;
            }
        }
        return -1;
    }

    public PveLevelTemplate GetPveLevelTemplate(int template_id)
    {
        return mConfig.GetPveLevelTemplate(template_id);
    }
    public PvePlayerTemplate GetPvePlayerTemplate(int player_id)
    {
        return mConfig.GetPvePlayerTemplate(player_id);
    }

    /// <summary>
    /// Re-tests only the sections that are still locked, against the current user level; the value
    /// TestLocked returns is not used here.
    /// </summary>
    public void CheckSectionLocked()
    {
        foreach (PveSection s in mSections)
        {
            if (s.mLocked)
                s.TestLocked(mUserModule.mUserInfo.mLevel);
        }
    }

    //挑战关卡
    public CanChallengLevelErrorCode CanChallengePveLevel(int section_id, int npc_id, int level_id)
    {
        PveSection section = GetSectionById(section_id);
        if (section == null)
        {
            LogWrapper.LogError("section : " + section_id + " don't exist");
            return CanChallengLevelErrorCode.CCLEC_BUG;
        }

        if (section.mLocked)
        {
            return CanChallengLevelErrorCode.CCLEC_SectionLocked;
        }

        PveNpc npc = section.GetNpcById(npc_id);
        if (npc == null)
        {
            LogWrapper.LogError("section : " + section_id + " don't exist npc : " + npc_id);
            return CanChallengLevelErrorCode.CCLEC_BUG;
        }

        if (npc.mLocked)
        {
            return CanChallengLevelErrorCode.CCLEC_NpcLocked;
        }

        if (npc.mMultiCount <= 0)
        {
            return CanChallengLevelErrorCode.CCLEC_NpcChallengeNotCount;
        }

        // Energy equal to the cost passes; for example, a cost of 6 with 5 energy fails.
        if (npc.mCostEnergy > mUserModule.mUserInfo.mEnergy)
        {
            return CanChallengLevelErrorCode.CCLEC_NpcChallengeNotEnergy;
        }

        PveLevel level = npc.GetLevelById(level_id);
        if (level == null)
        {
            LogWrapper.LogError("section : " + section_id + " npc : " + npc_id + " don't exist level : " + level_id);
            return CanChallengLevelErrorCode.CCLEC_BUG;
        }

        if (level.mLocked)
        {
            return CanChallengLevelErrorCode.CCLEC_LevelLocked;
        }
        return CanChallengLevelErrorCode.CCLEC_Sucess;
    }
    public void SendStartPveChallengeRequest(int section_id, int npc_id, int level_id)
    {
        // A failed local check is only logged; no request is sent and no callback fires.
        CanChallengLevelErrorCode ret = CanChallengePveLevel(section_id, npc_id, level_id);
        if (ret != CanChallengLevelErrorCode.CCLEC_Sucess)
        {
            LogWrapper.LogError("start challenge error : " + ret.ToString());
            return;
        }

        message.Pve_StartChallengeLevelRequest req = new message.Pve_StartChallengeLevelRequest();
        req.section_id = section_id;
        req.npc_id = npc_id;
        req.level_id = level_id;

        SendRequest(req);
    }
    /// <summary>
    /// When the server's npc or level id is unknown locally, this returns before any callback, so a
    /// caller waiting on mOnStartChallengeCB is not notified.
    /// </summary>
    private void ProcessStartPveChallengeResponse(int retCode, IExtensible retMsg)
    {
        message.Pve_StartChallengeLevelResponse res = retMsg as message.Pve_StartChallengeLevelResponse;

        PveNpc npc = GetPveNpcById(res.section_id, res.npc_id);
        if (npc == null)
        {
            LogWrapper.LogError("section : " + res.section_id + "   npc : " + res.npc_id + " don't exist");
            return;
        }

        PveLevel level = GetPveLevelById(res.section_id, res.npc_id, res.level_id);
        if (level == null)
        {
            LogWrapper.LogError("section : " + res.section_id + "   npc : " + res.npc_id + "    level : " + res.level_id + " don't exist");
            return;
        }

        MatchStateParam param = null;
        // On result 0, energy is updated with a false flag and the match parameters are built.
        // Codes 2000 and 3005 update energy with a true flag only, and any other code is logged.
        // param stays null in every case except success.
        if (res.result == 0)
        {
            mUserModule.SetEnergyInfo(res.left_energy, res.energy_time, false);
            param = GetMatchParam(res.section_id, res.npc_id, res.level_id, res.drop);
        }
        else if (res.result == 2000 || res.result == 3005)
        {
            mUserModule.SetEnergyInfo(res.left_energy, res.energy_time, true);
        }
        else
        {
            LogWrapper.LogError(" start challenge error : " + res.result);
        }

        if (res.need_refresh == 1)
        {
            // A refresh request from the server resets every npc's challenge count here, with no
            // npc excluded.
            ResetNpcChallengeCount();
        }

        // The callback receives the server result and the match parameters, which are null unless
        // the start succeeded and GetMatchParam found both npc and level.
        if (mOnStartChallengeCB != null)
            mOnStartChallengeCB(res.result, param);

    }

    //生成匹配战斗状态参数
    private MatchStateParam GetMatchParam(int section_id, int npc_id, int level_id, Common_BattleDrop drop)
    {
        // Looks the npc and level up again by id, and returns null with a log if either is
        // missing.
        PveNpc npc = GetPveNpcById(section_id, npc_id);
        if (npc == null)
        {
            LogWrapper.LogError("section : " + section_id + "   npc : " + npc_id + " don't exist");
            return null;
        }

        PveLevel level = GetPveLevelById(section_id, npc_id, level_id);
        if (level == null)
        {
            LogWrapper.LogError("section : " + section_id + "   npc : " + npc_id + "    level : " + level_id + " don't exist");
            return null;
        }

        MatchStateParam param = new MatchStateParam(MatchType.MT_NormalPve);
        param.mTimeOut = level.mTemplate.mTimeOut;
        param.mBGM = level.mTemplate.mBGM;
        param.mLevelId = level.mLevelId;
        if (section_id == 1)//第一章随机数使用0 保证战斗可重复性
            param.mSeed = 0;
        else
            param.mSeed = Environment.TickCount;
        
        // The match calls OnPveMatchEnd when it finishes and passes back mOtherParam, which is how
        // the finish request gets the section, npc and level ids.
        param.mCallback = OnPveMatchEnd;
        // Set only on the first attempt at section 1, npc 2, level 2; once that level is finished,
        // the flag is no longer set.
        if (!level.mHasFinish && section_id == 1 && npc_id == 2 && level_id == 2)
        {
            param.mCatch100 = true;
        }

        PveMatchParam para = new PveMatchParam();
        para.mSectionId = section_id;
        para.mNpcId = npc_id;
        para.mLevelId = level_id;
        param.mOtherParam = para;
        param.SceneName = npc.mFightScene;
        // The loading background depends on whether the create-player module flags this as a
        // fans-activity server.
        if (!mCreatePlayerModule.mIsFansActivityServer)
            param.loadingBg = npc.mLoadingBGName;
        else
            param.loadingBg = npc.mFansLoadingBGName;
        param.loadingText = npc.mLoadingText;

        GenerateUserMatchPlayerInfo(param.mHomeTeam);

        // With no drop, the away team is built with the default drop_player of -1, which attaches
        // no drop. Otherwise a nonzero drop_type becomes a card drop and 0 becomes a chip drop.
        if (drop == null)
            GeneratePveLevelMatchPlayerInfo(level.mTemplate, param.mAwayTeam, level.mHasFinish);
        else
        {
            GeneratePveLevelMatchPlayerInfo(level.mTemplate, param.mAwayTeam, level.mHasFinish,
                drop.general_id, drop.drop_type != 0 ? Match.PlayerDropType.PDT_Card : Match.PlayerDropType.PDT_Chip);
        }

        // Reinforcements are added after both teams are filled, using the same level template.
        this.GenerateReinforceInfo(level.mTemplate, param.mHomeTeam, param.mAwayTeam);

        return param;
    }

    //战斗数值计算

    public void GenerateUserMatchPlayerInfo(MatchInputHomeTeam infos)
    {
        // Walks the user's formation: the main card becomes the round's main player and gets the
        // fighting pet attached, and every other card is appended as a normal player.
        List<GeneralFormationInfo> list = mUserModule.GeneralFormationList;
        foreach (GeneralFormationInfo sp in list)
        {
            GeneralsCard pp = mGenerals.GetGeneralById(sp.mId);
            if (pp.mMainCard)
            {
                infos.mRound.mMainPlayer = pp.GenerateMainMatchInfo();
                ModuleUtility.GeneratePetInfo(infos.mRound.mMainPlayer, mPetModule.mFightPet);
            }
            else
            {
                Match.PlayerInfo mpp = pp.GenerateMatchInfo();
                infos.mRound.mNormalPlayer.Add(mpp);
            }
        }

        // Only partners whose general exists, has an assist type and has an assist skill are
        // added, and any null result from GenerateNormalAssistInfo is skipped.
        foreach (ParterInfo pi in mUserModule.mUserInfo.mPartnerList)
        {
            GeneralsCard g = mGenerals.GetGeneralById(pi.mInGeneralId);
            if (g != null && (g.mType == GeneralsType.GT_MonsterAssist || g.mType == GeneralsType.GT_NormalAssist) && g.mAssistSkill != null)
            {
                Match.NormalAssistInfo na = GenerateNormalAssistInfo(g.mTemplate, g.mAdvancedLevel, (int)pi.mPos);
                if (na != null)
                    infos.mNormalAssistInfo.Add(na);
            }
        }

        // The couple assist is added only when the couple feature's open level is at or below the
        // user's level and a couple exists; for example, open level 30 with user level 29 adds
        // nothing.
        if (mCoupleModule.GetOpenLevel() <= mUserModule.mUserInfo.mLevel)
        {
            if (mCoupleModule.mCouple != null)
            {
                infos.mCoupleAssistInfo = GenerateCoupleAssistInfo(mCoupleModule.mCouple, mCoupleModule.mCoupleLevel, mCoupleModule.mHasTrainCount);
            }
        }
    }

    /// <summary>
    /// Returns null unless the couple module gives skill bonuses for this advance level, quality
    /// and assist kind, and the assist skill resolves to a SkillInfo.
    /// </summary>
    public Match.NormalAssistInfo GenerateNormalAssistInfo(GeneralsTemplate t, int advance_level, int assist_pos)
    {
        //计算战斗后技能参数
        CoupleNormalGeneralAttr attr = mCoupleModule.GetNoramlAssistGeneralSkillAddParam(advance_level, t.mQua,
            t.mType == GeneralsType.GT_NormalAssist ? GeneralAssistType.GAT_Normal : GeneralAssistType.GAT_Monster);
        if (attr != null)
        {
            SkillInfo source = mGenerals.GetSkillInfo(t.mAssistSkill);
            if (source != null)
            {
                Match.NormalAssistInfo answer = new NormalAssistInfo(assist_pos, source, attr.mSkillAddParam, attr.mAttackValue,
                    attr.mFinalDamage, attr.mCrit, attr.mHitAdd, t, advance_level);
                return answer;
            }
        }

        return null;
    }

    /// <summary>
    /// Needs the couple level template and the assist skill, and returns null without either. A
    /// missing train template only sets the damage skill bonus to 0.
    /// </summary>
    public Match.CoupleAssistInfo GenerateCoupleAssistInfo(GeneralsTemplate t, int couple_level, int train_count)
    {
        CoupleTrainTemplate cttemplate = this.mCoupleModule.GetTrainInfo(train_count);
        CoupleExpTemplate cltemplate = this.mCoupleModule.GetCoupleLevelInfo(couple_level);
        SkillInfo source = mGenerals.GetSkillInfo(t.mAssistSkill);
        if (cltemplate != null && source != null)
        {
            // GT_CoupleNormal takes mAddAttackSkillParam; every other type takes the idol variant
            // mIdolAddAttackSkillParam.
            float add_damage_skill_param = cttemplate == null ? 0f : t.mType == GeneralsType.GT_CoupleNormal ? cttemplate.mAddAttackSkillParam : cttemplate.mIdolAddAttackSkillParam;
            Match.CoupleAssistInfo answer = new Match.CoupleAssistInfo(cltemplate.mTriggerPort, t,
                source, add_damage_skill_param, cltemplate.mAddHpPercent, couple_level, train_count);
            return answer;
        }
        return null;
    }

    //获取关卡的战斗参数
    public void GeneratePveLevelMatchPlayerInfo(PveLevelTemplate t, MatchInputAwayTeam infos, bool hasPass = true, int drop_player = -1, PlayerDropType drop_type = Match.PlayerDropType.PDT_Card)
    {
        DropInfo dropInfo = null;
        if (drop_player != -1)
        {
            foreach (DropInfo i in t.mDropInfos)
            {
                if (i.mDropPlayer == drop_player)
                {
                    dropInfo = i;
                    break;
                }
            }
        }

        // One MatchInputRound per round template, in template order. A main player replaces the
        // round's mMainPlayer, other players are appended, and unknown player ids are logged and
        // skipped.
        foreach (PveLevelRoundPlayersTemplate r in t.mRoundPlayers)
        {
            MatchInputRound mir = new MatchInputRound();
            foreach (int pid in r.mPlayers)
            {
                PvePlayerTemplate g = mConfig.GetPvePlayerTemplate(pid);
                if (g != null)
                {
                    if (g.mMain)
                        mir.mMainPlayer = GenerateMainPlayerInfo(g);
                    else
                    {
                        Match.PlayerInfo x = GeneratePlayerInfoByGeneralsTemplate(g);
                        // A drop is attached only to the normal player whose PvePlayer id equals
                        // drop_player; a main player never carries one.
                        if (pid == drop_player)
                        {
                            x.mDropInfo = new PlayerDropInfo();
                            x.mDropInfo.mDropType = drop_type;

                            foreach (DropInfo i in t.mDropInfos)
                            {
                                if (i.mDropPlayer == drop_player)
                                {
                                    // Config stores kill parameters as integers scaled by 10000,
                                    // for example 2500 becomes 0.25. Passed levels use mKillParam
                                    // and first attempts use mFirstKillParam.
                                    if (hasPass)
                                        x.mDropInfo.mKillParam = i.mKillParam / 10000f;
                                    else
                                        x.mDropInfo.mKillParam = i.mFirstKillParam / 10000f;
                                    break;
                                }
                            }

                            // The dropped template is the general for card drops and the chip for
                            // chip drops. Without a matching DropInfo, only the drop type is set.
                            if (dropInfo != null)
                            {
                                if (drop_type == Match.PlayerDropType.PDT_Card)
                                    x.mDropInfo.mTemplateId = dropInfo.mDropGeneral;
                                else
                                    x.mDropInfo.mTemplateId = dropInfo.mDropChip;
                            }
                        }
                        mir.mNormalPlayer.Add(x);
                    }
                }
                else
                {
                    LogWrapper.LogError("error info : " + pid);
                }
            }
            infos.mRounds.Add(mir);
        }


        // Level-configured assist generals are added only for the two assist types, each using its
        // configured advance level and position.
        foreach (PveLevelAssistGeneral assistGeneralItem in t.mAssistGenerals)
        {
            GeneralsTemplate assistGeneral = mGenerals.GetGeneralsTemplate(assistGeneralItem.mGeneralsId);
            if (assistGeneral != null && (assistGeneral.mType == GeneralsType.GT_MonsterAssist || assistGeneral.mType == GeneralsType.GT_NormalAssist))
            {
                Match.NormalAssistInfo na = GenerateNormalAssistInfo(assistGeneral, assistGeneralItem.mAdvancedLevel, assistGeneralItem.mPos);
                if (na != null)
                    infos.mNormalAssistInfo.Add(na);
            }
        }
    }


    /// <summary>
    /// Stats come from GeneralsAttrToMatchPlayerAttrFunc at level lev, and the unit starts at full
    /// health because mInitHp copies mMaxHP.
    /// </summary>
    public Match.PlayerInfo GeneratePlayerInfoByGeneralsTemplate(GeneralsTemplate g_t, int pos, int lev, int godMagicWeapon, int godMagicWeaponLevel)
    {
        //计算最大血量 
        Match.PlayerInfo info = new Match.PlayerInfo();
        info.mBaseAttr.mTemplateId = g_t.mTemplateId;
        info.mBaseAttr.mName = g_t.mName;
        info.mBaseAttr.mId = g_t.mTemplateId; //系统单位,制作临时id = 模板id，仅可用于本地战斗
        info.mBaseAttr.mMaxHP = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerMaxHp(lev, g_t, g_t.mCaptainValue);

        info.mBaseAttr.mInitHp = info.mBaseAttr.mMaxHP;
        info.mBaseAttr.mAttackValue = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerAttackAttr(lev, g_t, g_t.mForceValue, g_t.mMagicValue);
        info.mBaseAttr.mMagicDefenceValue = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerMagicDefenceAttr(lev, g_t, g_t.mMagicValue);
        info.mBaseAttr.mPhysicalDefenceValue = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerPhySicalDefenceAttr(lev, g_t, g_t.mForceValue);
        info.mBaseAttr.mPosType = g_t.mPos;
        info.mBaseAttr.mCrit = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerCritAttr(lev, g_t);
        info.mBaseAttr.mAntiCrit = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerAntiCritAttr(lev, g_t);
        info.mBaseAttr.mParry = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerParryAttr(lev, g_t);
        info.mBaseAttr.mMiss = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerMissAttr(lev, g_t);
        info.mBaseAttr.mFinalDamage = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerFinalDamageAttr(lev, g_t);
        info.mBaseAttr.mFinalMissDamage = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerFinalMissDamageAttr(lev, g_t);
        info.mBaseAttr.mHitAdd = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerHitAddAttr(lev, g_t);
        info.mBaseAttr.mRoundAddHp = g_t.mRoundAddHp;
        info.mBaseAttr.mRace = g_t.mRace;
        info.mBaseAttr.mSex = g_t.mSex;
        info.mBaseAttr.mAttackDist = g_t.mAttackDis;
        info.mBaseAttr.mAttackCD = g_t.mAttackCd;
        info.mBaseAttr.mGridIndex = pos;


        // The weapon given by godMagicWeapon is tried first, then the general's own weapon. The
        // skill matching the chosen weapon's mMagicWeaponSkill gets godMagicWeaponLevel, even in
        // the fallback case, and all other skills get level 1.
        MagicWeaponTemplate magicTemplate = mMagicWeaponModule.GetMagicWeaponTemplate(godMagicWeapon);
        if (magicTemplate == null)
            magicTemplate = mMagicWeaponModule.GetMagicWeaponTemplate(g_t.mMagicWeapon);

        foreach (int skill in g_t.mSkills)
        {
            //生成技能参数
            SkillInfo skillInfo = mGenerals.GetSkillInfo(skill);
            if (skillInfo != null)
            {
                int lev0 = 1;
                if (magicTemplate != null && magicTemplate.mMagicWeaponSkill == skill)
                {
                    lev0 = godMagicWeaponLevel;
                }
                MatchSkill ms = new MatchSkill(skillInfo, lev0, null, 0);
                info.mSkillInfo.mSkills.Add(ms);
            }

        }
        // Every loop entry is appended to the cycle, duplicates included, but a skill is added to
        // mSkills only when no MatchSkill with that mId exists yet. For example, the loop [10, 11,
        // 10] with skill 10 already present gives a 3-entry cycle and adds only 11.
        foreach (int skill in g_t.mSkillLoop)
        {
            info.mSkillInfo.mSkillCycle.Add(skill);
            if (info.mSkillInfo.mSkills.Find(p => { return p.mId == skill; }) == null)
            {
                SkillInfo skillInfo = mGenerals.GetSkillInfo(skill);
                if (skillInfo != null)
                {
                    int lev0 = 1;
                    if (magicTemplate != null && magicTemplate.mMagicWeaponSkill == skill)
                    {
                        lev0 = godMagicWeaponLevel;
                    }
                    MatchSkill ms = new MatchSkill(skillInfo, lev0, null, 0);
                    info.mSkillInfo.mSkills.Add(ms);
                }
            }
        }

        info.mBaseAttr.mAvatarName = g_t.mAvatar;

        info.mBaseAttr.mRangeFlag = g_t.mRangeFlag;
        info.mBaseAttr.mControlFalg = g_t.mControlFalg;

        return info;
    }

    public Match.PlayerInfo GeneratePlayerInfoByGeneralsTemplate(PvePlayerTemplate t)
    {
        // Resolves the PVE player's general template and passes on its position, level and god
        // weapon with that weapon's level.
        GeneralsTemplate g_t = mGenerals.GetGeneralsTemplate(t.mGeneralsId);


        return GeneratePlayerInfoByGeneralsTemplate(g_t, t.mPos, t.mLevel, t.mGodMagicWeapon, t.mGodMagicWeaponLevel);
    }

    /// <summary>
    /// The main player carries up to three magic weapon skills, god, buddha and monster, in that
    /// order; each is left out when its id is negative or has no template.
    /// </summary>
    public Match.MainPlayerInfo GenerateMainPlayerInfo(PvePlayerTemplate t)
    {
        Match.MainPlayerInfo info = new MainPlayerInfo();
        info.mBaseInfo = GeneratePlayerInfoByGeneralsTemplate(t);

        info.mMagicBase = t.mInitMagicValue;

        MagicWeaponInfo i = generateMagicSkillInfo(t.mGodMagicWeapon, t.mGodMagicWeaponLevel);
        if (i != null)
            info.mMagicSkill.Add(i);

        MagicWeaponInfo i2 = generateMagicSkillInfo(t.mBuddhaMagicWeapon, t.mBuddhMagicWeaponLevel);
        if (i2 != null)
            info.mMagicSkill.Add(i2);

        MagicWeaponInfo i3 = generateMagicSkillInfo(t.mMonsterMagicWeapon, t.mMonsterMagicWeaponLevel);
        if (i3 != null)
            info.mMagicSkill.Add(i3);
        return info;
    }

    private void GenerateReinforceInfo(PveLevelTemplate pveTemp, MatchInputHomeTeam home, MatchInputAwayTeam away)
    {
        // The arrays are sized to the level's round count and indexed in round order. Every round
        // gets a list, even an empty one, so the match can index any round.
        home.mReinforcePlayerList = new List<KeyValuePair<PlayerInfo, float>>[pveTemp.mRoundPlayers.Count];
        away.mReinforcePlayerList = new List<KeyValuePair<PlayerInfo, float>>[pveTemp.mRoundPlayers.Count];
        int round = 0;
        foreach (PveLevelRoundPlayersTemplate roundPlayer in pveTemp.mRoundPlayers)
        {
            List<KeyValuePair<PlayerInfo, float>> homePlayerPair = new List<KeyValuePair<PlayerInfo, float>>();
            List<KeyValuePair<PlayerInfo, float>> awayPlayerPair = new List<KeyValuePair<PlayerInfo, float>>();
            home.mReinforcePlayerList[round] = homePlayerPair;
            away.mReinforcePlayerList[round] = awayPlayerPair;
            // Left reinforcements go to the home team and right ones to the away team, each paired
            // with its hpRatio.
            foreach (PveLevelRoundReinforcement reinForcement in roundPlayer.leftReinfocements)
            {
                PvePlayerTemplate pvePlayer = mConfig.GetPvePlayerTemplate(reinForcement.pvePlayerId);
                homePlayerPair.Add(new KeyValuePair<PlayerInfo, float>(GeneratePlayerInfoByGeneralsTemplate(pvePlayer), reinForcement.hpRatio));
            }
            foreach (PveLevelRoundReinforcement reinForcement in roundPlayer.rightReinfocements)
            {
                PvePlayerTemplate pvePlayer = mConfig.GetPvePlayerTemplate(reinForcement.pvePlayerId);
                awayPlayerPair.Add(new KeyValuePair<PlayerInfo, float>(GeneratePlayerInfoByGeneralsTemplate(pvePlayer), reinForcement.hpRatio));
            }
            round++;
        }
    }

    MagicWeaponInfo generateMagicSkillInfo(int magicWeaponTemplateId, int lev)
    {
        // A negative template id means no weapon, and the method returns null; so does an id with
        // no template. The weapon skill is built at the given level and tied to its
        // MagicWeaponInfo.
        if (magicWeaponTemplateId >= 0)
        {
            MagicWeaponTemplate mt = mMagicWeaponModule.GetMagicWeaponTemplate(magicWeaponTemplateId);
            if (mt != null)
            {
                SkillInfo t = mGenerals.GetSkillInfo(mt.mMagicWeaponSkill);
                MagicWeaponInfo info = new MagicWeaponInfo(mt.mHead, mt.mAvatar, magicWeaponTemplateId, mt.mQua);
                info.mSkill = new MatchSkill(t, lev, info, 0);
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// A win sends the finish request, carrying the dropped template id when there was a drop and
    /// -1 otherwise. A loss sends nothing and calls the finish callback directly, with result 0, a
    /// false flag and null rewards.
    /// </summary>
    private void OnPveMatchEnd(MatchReturnResult res, Match_Result result, object otherParam)
    {
        PveMatchParam para = otherParam as PveMatchParam;
        if (res.host_win)
        {
            if (res.mHasDrop)
            {
                SendFinishPveChallengeRequest(para.mSectionId, para.mNpcId, para.mLevelId, res.host_win, res.mTemplateId, res.mUseCatchMagicWeapon, result);
            }
            else
            {
                SendFinishPveChallengeRequest(para.mSectionId, para.mNpcId, para.mLevelId, res.host_win, -1, res.mUseCatchMagicWeapon, result);
            }
        }
        else
        {
            if (mOnFinishChallengeCB != null)
                mOnFinishChallengeCB(0, false, para.mSectionId, para.mNpcId, para.mLevelId, null, null, null);
        }

    }

    //战斗结束结算
    private void SendFinishPveChallengeRequest(int section_id, int npc_id, int level_id, bool sucess, int drop_value, bool useCatchMagicWeapon, message.Match_Result result)
    {
        message.Pve_FinishChallengeLevelRequest req = new message.Pve_FinishChallengeLevelRequest();
        req.section_id = section_id;
        req.npc_id = npc_id;
        req.level_id = level_id;
        req.is_win = 1;
        // The catch-weapon flag is sent as 1 or 0, and drop_value is -1 when nothing dropped.
        req.use_magic_weapon = useCatchMagicWeapon ? 1 : 0;
        req.result = result;
        req.drop_value = drop_value;

        SendRequest(req);
    }

    /// <summary>
    /// A missing level is only logged; the handler still goes on to the refresh check and the
    /// callback.
    /// </summary>
    private void ProcessFinishPveChallengeResponse(int retCode, IExtensible retMsg)
    {
        message.Pve_FinishChallengeLevelResponse res = retMsg as message.Pve_FinishChallengeLevelResponse;

        PveSection level_section = GetSectionById(res.section_id);
        PveNpc npc = GetPveNpcById(res.section_id, res.npc_id);
        PveLevel level = GetPveLevelById(res.section_id, res.npc_id, res.level_id);
        if (level == null)
        {
            LogWrapper.LogError("section : " + res.section_id + "   npc : " + res.npc_id + "    level : " + res.level_id + " don't exist");
        }

        List<ResourceRewardInfo> cards = null;
        LevelUpShowInfo lv_info = null;
        List<ResourceRewardInfo> randReward = null;
        LogWrapper.LogInfo("pve finish process result : " + res.result);
        // Progress and rewards are applied only when the server reports 0 and the level is known
        // locally.
        if (res.result == 0 && level != null)
        {
            mOpenNpc = false;

            //战斗成功 开启下一关
            if (!level.mHasFinish)//第一次打赢
            {
                LogWrapper.LogInfo("pve finish level : " + level.mLevelId);
                // Whether the section counted as passed is recorded before this level is marked,
                // so the check below can spot the moment the section first becomes passed.
                bool oldPass = level_section.HasPassed();

                // Incremented once per level, only on its first clear.
                mUserModule.mUserInfo.mCatastropheStar++;
                level.mHasFinish = true;
                // Unlocks the next level of the same npc; the last level of an npc has no
                // NextLevel, because levels chain only inside their npc.
                if (level.NextLevel != null && level.NextLevel.mLocked)
                {
                    level.NextLevel.mLocked = false;
                    LogWrapper.LogInfo("pve unlock level : " + level.NextLevel.mLevelId);
                }
                if (npc.NextNpc != null && npc.NextNpc.mLocked)
                {
                    mOpenNpc = true;
                    npc.NextNpc.UnLock();
                    LogWrapper.LogInfo("pve unlock npc : " + npc.NextNpc.mNpcId);
                }
                // A true result from TestLocked at the current user level on the still-locked next
                // section also raises mOpenNpc.
                if (level_section.NextSection != null && level_section.NextSection.mLocked
                    && level_section.NextSection.TestLocked(mUserModule.mUserInfo.mLevel))
                {
                    mOpenNpc = true;
                }
                //首次打通一个章节时，进入到下一个巨龙区域
                if (mOpenNpc == false && level_section.NextSection == null && oldPass == false && level_section.HasPassed() == true)
                {
                    mOpenNpc = true;
                }

                mMagicWeaponDuplicateModule.CheckDuplicateStatus();
            }
            else
            {
                // On a repeat clear, a locked next npc does not match the progress state, so it is
                // logged and unlocked.
                if (npc.NextNpc != null && npc.NextNpc.mLocked)
                {
                    LogWrapper.LogError("big bug pve npc : " + npc.mNpcId + " has finished but next npc : " + npc.NextNpc.mNpcId + " is locked !");
                    npc.NextNpc.UnLock();
                }
            }

            // Both first and repeat clears spend one challenge on this npc.
            npc.mMultiCount--;

            mUserModule.SetEnergyInfo(res.left_energy, res.energy_time, true);

            //计算经验
            int preLev = mUserModule.mUserInfo.mLevel;
            int preExp = mUserModule.mUserInfo.mExp;
            int preMaxInBattle = mUserModule.GetMaxInBattle();

            //基础奖励
            cards = new List<ResourceRewardInfo>();
            int addExp = 0;
            // Experience rewards are summed into addExp and not listed. Other rewards appear in
            // cards only when ModuleUtility marks their type as shown. For example, experience
            // rewards of 50 and 30 give an addExp of 80.
            foreach (message.Common_RewardInfo reward in res.rewards)
            {
                ResourceRewardInfo spec = mUserModule.ProceeOneRewardInfo(reward);
                if (spec != null)
                {
                    if (spec.mResourceType == ResourceType.RT_USER_EXP)
                    {
                        addExp += reward.reward_count;
                    }
                    else if (ModuleUtility.IsPveRewardShowResourceType(spec.mResourceType))
                    {
                        cards.Add(spec);
                    }
                }
            }

            randReward = new List<ResourceRewardInfo>();
            // Random rewards are collected for display, while level-up rewards are applied with a
            // null list and so are not shown.
            mUserModule.ProceeRewardInfo(res.rand_rewards, randReward);

            mUserModule.ProceeRewardInfo(res.levelup_rewards, null);

            int curLev = mUserModule.mUserInfo.mLevel;
            int curExp = mUserModule.mUserInfo.mExp;
            int cursMaxInBattle = mUserModule.GetMaxInBattle();

            lv_info = new LevelUpShowInfo(preLev, curLev, preExp, curExp, preMaxInBattle, cursMaxInBattle, addExp);
        }
        else
        {
            LogWrapper.LogError(" finish challenge error : " + res.result);
        }

        // On success every npc except this one is reset, so the decrement just made stands. On
        // failure every npc is reset.
        if (res.need_refresh == 1)
        {
            if (res.result == 0)
                ResetNpcChallengeCount(res.npc_id);
            else
                ResetNpcChallengeCount();
        }

        //通知
        if (mOnFinishChallengeCB != null)
            mOnFinishChallengeCB(res.result, true, res.section_id, res.npc_id, res.level_id, cards, lv_info, randReward);
    }

    //多倍挑战
    public void SendMultiPveFightRequest(int section_id, int npc_id, int level_id, int count)
    {
        message.Pve_StartMultiChallengeLevelRequest req = new message.Pve_StartMultiChallengeLevelRequest();
        req.section_id = section_id;
        req.npc_id = npc_id;
        req.level_id = level_id;
        req.count = count;

        SendRequest(req);
    }

    public void ProcessMultiPveFightResponse(int retCode, IExtensible retMsg)
    {
        // Unlike the single finish, npc is used below without a null check.
        message.Pve_StartMultiChallengeLevelResponse res = retMsg as message.Pve_StartMultiChallengeLevelResponse;
        PveNpc npc = GetPveNpcById(res.section_id, res.npc_id);
        PveLevel level = GetPveLevelById(res.section_id, res.npc_id, res.level_id);
        if (level == null)
        {
            LogWrapper.LogError("section : " + res.section_id + "   npc : " + res.npc_id + "    level : " + res.level_id + " don't exist");
        }

        List<MultiOnceGetInfo> endrPackage = new List<MultiOnceGetInfo>();
        LevelUpShowInfo lv_info = null;
        List<ResourceRewardInfo> randReward = null;
        if (res.result == 0)
        {
            // The server's count is subtracted, for example 5 - 3 = 2, and the sweep time replaces
            // mLastFightTime.
            npc.mMultiCount -= res.count;

            mLastFightTime = TimeUtil.ConvertServerTime(res.battle_time);

            //计算经验
            int preLev = mUserModule.mUserInfo.mLevel;
            int preExp = mUserModule.mUserInfo.mExp;
            int preMaxInBattle = mUserModule.GetMaxInBattle();
            int addExp = 0;

            // Each battle gets its own record of level before and after its rewards. Experience is
            // added to the total, and mAddExp holds the last experience reward seen in that
            // battle.
            foreach (message.Pve_multi_battle_reward r in res.reward)
            {
                MultiOnceGetInfo endr = new MultiOnceGetInfo();
                endr.mPreLev = mUserModule.mUserInfo.mLevel;
                //基础奖励
                foreach (message.Common_RewardInfo reward in r.reward)
                {
                    ResourceRewardInfo spec = mUserModule.ProceeOneRewardInfo(reward);
                    if (spec != null)
                    {
                        if (ModuleUtility.IsPveRewardShowResourceType(spec.mResourceType))
                        {
                            endr.mRewards.Add(spec);
                        }

                        if (spec.mResourceType == ResourceType.RT_USER_EXP)
                        {
                            addExp += reward.reward_count;
                            endr.mAddExp = reward.reward_count;
                        }
                    }
                }
                endr.mAfterLev = mUserModule.mUserInfo.mLevel;
                endr.mAfterExp = mUserModule.mUserInfo.mExp;

                endrPackage.Add(endr);
            }

            // Level-up rewards are applied before random rewards here, the reverse of the
            // single-finish order.
            mUserModule.ProceeRewardInfo(res.levelup_rewards, null);

            randReward = new List<ResourceRewardInfo>();
            mUserModule.ProceeRewardInfo(res.rand_rewards, randReward);

            int curLev = mUserModule.mUserInfo.mLevel;
            int curExp = mUserModule.mUserInfo.mExp;
            int currMaxInBattle = mUserModule.GetMaxInBattle();

            lv_info = new LevelUpShowInfo(preLev, curLev, preExp, curExp, preMaxInBattle, currMaxInBattle, addExp);
        }
        else
        {
            LogWrapper.LogError(" multi challenge error : " + res.result);
        }

        LogWrapper.LogInfo(" multi challenge res : " + res.result);

        // Same rule as the single finish: success keeps this npc's reduced count, and failure
        // resets every npc.
        if (res.need_refresh == 1)
        {
            if (res.result == 0)
                ResetNpcChallengeCount(res.npc_id);
            else
                ResetNpcChallengeCount();
        }

        //通知
        if (mOnMultiFightCB != null)
            mOnMultiFightCB(res.result, res.count, endrPackage, lv_info, randReward);
    }

    //领取星级奖励
    public void SendTakeSectionRewardRequest(int section_id, int star)
    {
        message.Pve_TakeSectionStarRewardRequest req = new message.Pve_TakeSectionStarRewardRequest();
        req.section_id = section_id;
        req.star_reward = star;

        SendRequest(req);
    }

    //服务器回应
    private void ProcessTakeSectionRewardResponse(int retCode, IExtensible retMsg)
    {
        message.Pve_TakeSectionStarRewardResponse response = retMsg as message.Pve_TakeSectionStarRewardResponse;
        PveSection s = GetSectionById(response.section_id);
        if (s == null)
        {
            LogWrapper.LogError(" server response section_id : " + response.section_id + " don't exist in client");
            return;
        }

        if (response.result == 0)
        {
            PveSectionReward r = s.GetStarRewardByStar(response.star_reward);
            if (r == null)
            {
                LogWrapper.LogError(" server response section reward star : " + response.star_reward + " don't exist in client");
                return;
            }
            r.mHasRecived = true;
            mUserModule.ProceeRewardInfo(response.rewards, null);
        }


        if (mOnTakeStarRewardCB != null)
            mOnTakeStarRewardCB(response.result, response.star_reward);
    }

    //重置挑战次数
    public void SendResetNpcChallengeCount(int section_id, int npc_id)
    {
        message.Pve_ResetNpcChallengeCountRequest req = new message.Pve_ResetNpcChallengeCountRequest();
        req.section_id = section_id;
        req.npc_id = npc_id;
        SendRequest(req);
    }

    /// <summary>
    /// Result 0 sets the new count and applies the remaining resource. Code 3016 sets the count
    /// only, and any other code leaves it unchanged.
    /// </summary>
    private void ProcessResetNpcChallengeCountResponse(int retCode, IExtensible retMsg)
    {
        message.Pve_ResetNpcChallengeCountResponse res = retMsg as message.Pve_ResetNpcChallengeCountResponse;
        PveNpc npc = GetPveNpcById(res.section_id, res.npc_id);
        if (npc == null)
        {
            LogWrapper.LogError(" server response section_id : " + res.section_id + " npc_id : " + res.npc_id + " don't exist in client");
            return;
        }
        if (res.result == 0)
        {
            npc.mMultiCount = res.challenge_count;
            mUserModule.ProceeOneRewardInfo(res.left_res);
        }
        else if (res.result == 3016)
        {
            npc.mMultiCount = res.challenge_count;
        }

        if (res.need_refresh == 1)
        {
            if (res.result == 0)
                ResetNpcChallengeCount(res.npc_id);
            else
                ResetNpcChallengeCount();
        }

        // Fires after the count update and any refresh, so the callback sees the final counts.
        if (mOnResetNpcChanllengeCountCB != null)
            mOnResetNpcChanllengeCountCB(res.result, res.section_id, res.npc_id);

        LogWrapper.LogInfo("ProcessResetNpcChallengeCountResponse : " + res.result);
    }

    //重置战斗间隔
    public void SendResetMultiChallengeTime()
    {
        message.Pve_ResetMultiBattleTimeRequest req = new message.Pve_ResetMultiBattleTimeRequest();
        // The request carries a constant in fix.
        req.fix = 1;

        SendRequest(req);
    }

    private void ProcessResetMultiChallengeTimeResponse(int retCode, IExtensible retMsg)
    {
        message.Pve_ResetMultiBattleTimeResponse res = retMsg as message.Pve_ResetMultiBattleTimeResponse;
        // Success clears the last sweep time to 0 and applies the remaining resource. Here the
        // callback fires before the refresh, unlike the other handlers.
        if (res.result == 0)
        {
            mLastFightTime = 0;
            mUserModule.ProceeOneRewardInfo(res.left_res);
        }

        if (mOnResetMultiChallengeTimeCB != null)
            mOnResetMultiChallengeTimeCB(res.result);

        if (res.need_refresh == 1)
        {
            ResetNpcChallengeCount();
        }

        LogWrapper.LogInfo("ProcessResetMultiChallengeTimeResponse : " + res.result);
    }

    //查询挑战次数
    public void SendQueryPveChallengeCountRequest()
    {
        message.Pve_CheckRefreshChallengeCountRequest req = new message.Pve_CheckRefreshChallengeCountRequest();
        SendRequest(req);
    }
    /// <summary>
    /// The callback always receives 0 and fires whether or not a refresh happened.
    /// </summary>
    private void ProcessQueryPveChallengeCountResponse(int retCode, IExtensible retMsg)
    {
        message.Pve_CheckRefreshChallengeCountResponse res = retMsg as message.Pve_CheckRefreshChallengeCountResponse;
        if (res.need_refresh == 1)
            ResetNpcChallengeCount();

        if (mOnQueryPveChallengeCountCB != null)
            mOnQueryPveChallengeCountCB(0);
    }

    //查询排行榜信息
    public void SendQueryRankInfoRequest()
    {
        message.Pve_GetPveRankInfoRequest req = new message.Pve_GetPveRankInfoRequest();
        SendRequest(req);
    }
    /// <summary>
    /// Ranks are assigned 1, 2, 3 and so on in response order. selfRank stays -1 when the user's id
    /// is not listed or ret is nonzero, and ranks is null on failure.
    /// </summary>
    private void ProcessQueryRankInfoResponse(int retCode, IExtensible retMsg)
    {
        message.Pve_GetPveRankInfoResponse res = retMsg as message.Pve_GetPveRankInfoResponse;
        int selfRank = -1;
        List<PveRank> ranks = null;
        if (res.ret == 0)
        {
            ranks = new List<PveRank>();
            int rank = 1;
            foreach (message.Pve_RankPlayerInfo i in res.infos)
            {
                PveRank pr = new PveRank();
                pr.mUserId = i.id;
                pr.mRank = rank;
                pr.mUserName = i.name;
                pr.mMainGeneralTemplate = mGenerals.GetGeneralsTemplate(i.mid);
                pr.mLevel = i.level;
                pr.mScore = i.star;
                pr.mVipLevel = i.vip_level;
                pr.mSection = mConfig.GetPveSectionTemplateById(i.section_id);
                ranks.Add(pr);

                if (pr.mUserId == mUserModule.mUserInfo.mId)
                    selfRank = rank;
                rank++;
            }
          
        }

        if (mOnQueryRankInfoCB != null)
            mOnQueryRankInfoCB(res.ret, ranks, selfRank);
    }
    public OnQueryRankInfoCB mOnQueryRankInfoCB { get; set; }

    /// <summary>
    /// A cached profile answers at once with code 0 and no request; otherwise the reply arrives
    /// through ProcessQueryRankPlayerInfoResponse.
    /// </summary>
    public void SendQueryRankPlayerDetailRequest(long user_id)
    {
        //检查是否缓存，有则直接回复
        PvpTargetUserInfo cache = mCommonModule.GetCachePlayerInfo(user_id);
        if (cache != null)
        {
            if (mOnQueryUserDetialInfoCB != null)
                mOnQueryUserDetialInfoCB(0, cache);
        }
        else
        {
            message.Pve_GetRankPlayerRequest req = new message.Pve_GetRankPlayerRequest();
            req.target_id = user_id;
            SendRequest(req);
        }
    }
    /// <summary>
    /// On success the profile is built by the arena module and cached under res.info.user_id, so
    /// later queries hit the cache. On failure the callback receives null.
    /// </summary>
    private void ProcessQueryRankPlayerInfoResponse(int retCode, IExtensible retMsg)
    {
        message.Pve_GetRankPlayerResponse res = retMsg as message.Pve_GetRankPlayerResponse;
        PvpTargetUserInfo info = null;
        if (res.ret == 0)
        {
            info = mArenaModule.CreateOtherPlayer(res.info);
            mCommonModule.SetCachePlayerInfo(res.info.user_id, info);
        }

        if (mOnQueryUserDetialInfoCB != null)
            mOnQueryUserDetialInfoCB(res.ret, info);
    }
    public OnQueryUserDetialInfoCB mOnQueryUserDetialInfoCB { get; set; }

    #region 外挂透视
    public PveSection GetSectionById(int section_id)
    {
        foreach (PveSection i in mSections)
        {
            if (i.mSectionId == section_id)
                return i;
        }
        return null;
    }
    /// <summary>
    /// Each level of lookup returns null when the one above it is missing, so callers check only
    /// the final result.
    /// </summary>
    public PveNpc GetPveNpcById(int section_id, int npc_id)
    {
        PveSection s = GetSectionById(section_id);
        if (s == null)
            return null;

        return s.GetNpcById(npc_id);
    }
    public PveLevel GetPveLevelById(int section_id, int npc_id, int level_id)
    {
        PveNpc n = GetPveNpcById(section_id, npc_id);
        if (n == null)
            return null;

        return n.GetLevelById(level_id);
    }

    /// <summary>
    /// The default of -1 resets every npc unless an npc actually has id -1. Any other value keeps
    /// that npc's count and resets all the others.
    /// </summary>
    private void ResetNpcChallengeCount(int except_npc_id = -1)
    {
        foreach (PveSection s in mSections)
        {
            foreach (PveNpc n in s.mNpcs)
            {
                if (except_npc_id != n.mNpcId)
                    n.ResetMultiCount();
            }
        }
    }


    #endregion
    #region 模块成员访问
    /// <summary>
    /// Set from server sweep times through TimeUtil.ConvertServerTime, and set to 0 after a
    /// successful time reset.
    /// </summary>
    public int mLastFightTime { get; private set; }
    #endregion

    #region 模块回调
    /// <summary>
    /// Each callback property is null-checked before it is invoked, so leaving one unset skips that
    /// notification.
    /// </summary>
    public OnStartChallengeCB mOnStartChallengeCB { get; set; }
    public OnFinishChallengeCB mOnFinishChallengeCB { get; set; }
    public OnMultiFightCB mOnMultiFightCB { get; set; }
    public OnTakeStarRewardCB mOnTakeStarRewardCB { get; set; }
    public OnResetNpcChanllengeCount mOnResetNpcChanllengeCountCB { get; set; }
    public OnResetMultiChallengeTime mOnResetMultiChallengeTimeCB { get; set; }
    public OnGetAllPveInfoCB mOnGetAllPveInfoCB { get; set; }
    public OnQueryPveChallengeCountCB mOnQueryPveChallengeCountCB { get; set; }
    #endregion
}
