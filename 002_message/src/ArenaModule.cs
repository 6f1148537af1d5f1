/*
 * Runs the client side of the arena, where players challenge ranked opponents. Start looks up the
 * other game modules and ties eight arena requests to their response handlers, so it must run
 * before any other method uses those modules. Each Send method builds a request, and the matching
 * Process handler updates the module's cached lists (opponents, rank board, lucky ranks, logs,
 * replays), then passes the result to a callback property. A challenge runs in a fixed order: the
 * start response builds the opponent's fighting data and match parameters, the match runs,
 * OnArenaMatchEnd compresses the replay and sends the finish request, and the finish response
 * works out reward and rank changes. mRank is shared by all of these steps, because requests send
 * it and responses overwrite it.
 */
using System;
using System.Collections.Generic;
using message;
using ArtSharedDll;
using ICSharpCode.SharpZipLib.GZip;

public class ArenaModule : GameModule , IArena
{
    /// <summary>
    /// Built by ReadConfig in the constructor, before Start runs. Robot templates, rank rewards and
    /// first-rank rewards are all read from it.
    /// </summary>
    ArenaConfig mConfig;
    /// <summary>
    /// This and the other module references below stay null until Start resolves them through
    /// GetModule.
    /// </summary>
    IGenerals mGeneralModule;
    IEquip mEquipModule;
    IUser mUserModule;
    ITreasure mTreasureModule;
    IFightSpirit mFightSpiritModule;
    IMagicWeapon mMagicWeaponModule;
    IFamousGeneral mFamousGeneralModule;
    ICatastrophe mCatastropheModule;
    IPve mPveModule;
    IReplay mReplayModule;
    IPet mPetModule;
    ICommon mCommonModule;
    IFaction mFactionModule;
    ICouple mCoupleModule;

    public bool mLobbyShow { get; set; }
    /// <summary>
    /// Both double-time values stay zero until a successful enter-arena response sets them. They
    /// are stored as the server sends them.
    /// </summary>
    public int mDoubleBeginTime { get; set; }
    public int mDoubleEndTime { get; set; }
    /// <summary>
    /// Holds the current challenge targets, players and robots together, sorted by ascending rank.
    /// ChangeArenaOpps replaces it only when a response carries at least one opponent.
    /// </summary>
    List<ArenaUserPreShowInfo> mArenaRankMatchOpps;
    List<ArenaRankPreShowInfo> mArenaRankPreShowInfos;
    List<ArenaLuckyUserInfo> mPreArenaLuckUserInfos;
    List<ArenaLuckyUserInfo> mTodayArenaLuckUserInfos;
    /// <summary>
    /// Holds downloaded arena log replays, keyed by replay id. This class only adds or replaces
    /// entries here, so a replay fetched once is played from here afterwards.
    /// </summary>
    Dictionary<long, Match_Replay> mReplays;

    /// <summary>
    /// Set after the first successful lucky-rank query and never cleared in this class. From then
    /// on, SendQueryArenaLuckyRankRequest can answer from the cached lists.
    /// </summary>
    bool mHasQueryRankTime;
    int mLastQueryLuckRankTime;

    public ArenaModule(GameModuleManager modmgr, GameConfigData config)
        :base(modmgr)
    {
        mArenaRankMatchOpps = new List<ArenaUserPreShowInfo>();
        mArenaRankPreShowInfos = new List<ArenaRankPreShowInfo>();
        mPreArenaLuckUserInfos = new List<ArenaLuckyUserInfo>();
        mTodayArenaLuckUserInfos = new List<ArenaLuckyUserInfo>();
        mReplays = new Dictionary<long, Match_Replay>();
        ReadConfig(config);
        mNewReplay = true;
        // Must exist before SendQueryArenaLogRequest runs, because that method reads its Count.
        mArenaLogInfo = new List<ArenaLogInfo>();
        mDoubleBeginTime = 0;
        mDoubleEndTime = 0;
    }

    void ReadConfig(GameConfigData config)
    {
        mConfig = new ArenaConfig();
        mConfig.Init(config);
    }

    public override void UpdateModule()
    { 
    }

    /// <summary>
    /// Module lookups come first so that the handlers registered below can use them as soon as
    /// responses start arriving. Each RegisterMessage call pairs a request type with its response
    /// type, a route string and the handler that receives the response.
    /// </summary>
    public override void Start()
    {
        mGeneralModule = GetModule<IGenerals>();
        mEquipModule = GetModule<IEquip>();
        mUserModule = GetModule<IUser>();
        mTreasureModule = GetModule<ITreasure>();
        mFightSpiritModule = GetModule<IFightSpirit>();
        mMagicWeaponModule = GetModule<IMagicWeapon>();
        mFamousGeneralModule = GetModule<IFamousGeneral>();
        mCatastropheModule = GetModule<ICatastrophe>();
        mPveModule = GetModule<IPve>();
        mReplayModule = GetModule<IReplay>();
        mPetModule = GetModule<IPet>();
        mCommonModule = GetModule<ICommon>();
        mFactionModule = GetModule<IFaction>();
        mCoupleModule = GetModule<ICouple>();
        RegisterMessage(typeof(Arena_EnterArenaRequest), typeof(Arena_EnterArenaResponse), "Arena.enterArena", new ReplayCallback(ProcessQueryArenaMatchInfoResponse));
        RegisterMessage(typeof(Arena_StartArenaChallengeRequest), typeof(Arena_StartArenaChallengeResponse), "Arena.startArenaChallenge", new ReplayCallback(ProcessStartArenaChallengeResponse));
        RegisterMessage(typeof(Arena_FinishArenaChallengeRequest), typeof(Arena_FinishArenaChallengeResponse), "Arena.finishArenaChallenge", new ReplayCallback(ProcessFinishArenaChallengeResponse));
        RegisterMessage(typeof(Arena_GetArenaRankRequest), typeof(Arena_GetArenaRankResponse), "Arena.getArenaRank", new ReplayCallback(ProcessQueryArenaRankResponse));
        RegisterMessage(typeof(Arena_GetLuckyRankRequest), typeof(Arena_GetLuckyRankResponse), "Arena.getLuckyRank", new ReplayCallback(ProcessQueryArenaLuckyRankResponse));
        RegisterMessage(typeof(Arena_GetArenaReplaysRequest), typeof(Arena_GetArenaReplaysResponse), "Arena.getArenaReplays", new ReplayCallback(ProcessQueryArenaLogResponse));
        RegisterMessage(typeof(Arena_GetOneArenaReplayRequest), typeof(Arena_GetOneArenaReplayResponse), "Arena.getOneArenaReplay", new ReplayCallback(ProcessQueryReplayResponse));
        RegisterMessage(typeof(Arena_GetPvpUserInfoRequest), typeof(Arena_GetPvpUserInfoResponse), "Arena.getPvpUserInfo", new ReplayCallback(ProcessQueryUserDetialInfoResponse));
    }
#region CreateMatchInfo

    /// <summary>
    /// Returns the configured VIP level, or 1 when that constant is missing from the user module's
    /// config.
    /// </summary>
    public int GetJumpNeedVipLevel()
    {
        ConstConfig cfg = mUserModule.GetConstConfig(ConstType.CT_ArenaAndSnatchJumpNeedVipLevel);
        if (cfg != null)
            return cfg.mValue;
        return 1;
    }

    /// <summary>
    /// Falls back to level 14 when the open-level constant is not configured.
    /// </summary>
    public int GetArenaOpenLevel()
    {
        ConstConfig cfg = mUserModule.GetConstConfig(ConstType.CT_ArenaOpenLevel);
        if (cfg == null)
            return 14;
        return cfg.mValue;
    }

    public ArenaRobotTemplate GetArenaRobotTemplate(int id)
    {
        return mConfig.GetArenaRobotTemplate(id);
    }

    /// <summary>
    /// Builds the player's own fighting data from local state. A couple assist is attached only
    /// when the player's level has reached the couple module's open level and a couple exists.
    /// Generals are taken in formation order and looked up by id, and the main card always comes
    /// from the user info.
    /// </summary>
    public PvpTargetUserInfo CreateSelfPlayer()
    {
        CoupleAssistInfo ci = null;

        if ( mCoupleModule.GetOpenLevel() <= mUserModule.mUserInfo.mLevel && mCoupleModule.mCouple != null)
        {
            ci = new CoupleAssistInfo(mCoupleModule.mCouple, mCoupleModule.mCoupleLevel, mCoupleModule.mHasTrainCount);
        }
        PvpTargetUserInfo info = new PvpTargetUserInfo(ci);
        info.mUserId = mUserModule.mUserInfo.mId;
        info.mName = mUserModule.mUserInfo.mName;
        info.mLevel = mUserModule.mUserInfo.mLevel;
        info.mFightPet = mPetModule.mFightPet;
        List<GeneralFormationInfo> cardList = mUserModule.GeneralFormationList;
        foreach (GeneralFormationInfo fi in cardList)
        {
            GeneralsCard card = mGeneralModule.GetGeneralById(fi.mId);
            info.mMainCard = mUserModule.mUserInfo.mMainGeneralsCard;
            
            info.mGenerals.Add(card);
        }

        return info;
    }

    /// <summary>
    /// Builds the player's own row in the opponent list. The rank comes from mRank, and honor and
    /// silver come from the rank reward config when an entry exists. The preview shows up to two of
    /// the highest-quality non-main generals.
    /// </summary>
    public ArenaUserPreShowInfo CreateSelfArenaUserPreShowInfo()
    {
        ArenaUserPreShowInfo info = new ArenaUserPreShowInfo(ArenaTargetType.ATT_User, null);

        info.mLevel = mUserModule.mUserInfo.mLevel;
        info.mVipLevel = mUserModule.mUserInfo.mVipLevel;
        info.mName = mUserModule.mUserInfo.mName;
        info.mRank = mRank;
        info.mUserId = mUserModule.mUserInfo.mId;
        info.mPower = mUserModule.GetPower();
        info.mMainCard = mUserModule.mUserInfo.mMainGeneralsCard.mTemplate;
        info.mFactionName = mFactionModule.mFactionName;
        

        ArenaRankReward reward = GetArenaReward(mRank);
        if (reward != null)
        {
            info.mRankHonor = reward.mHonor;
            info.mRankSilver = reward.mSilver;
        }
        List<GeneralFormationInfo> cardList = mUserModule.GeneralFormationList;
        // Both maxima start at -1 so that the first card of any non-negative quality wins. For
        // example, qualities 3, 5, 4 give: after 3, best is 3; after 5, best is 5 and second is 3;
        // after 4, best stays 5 and second becomes 4. A card equal in quality to the best replaces
        // second place only if it beats the current second.
        int maxQua1 = -1;
        int maxQua2 = -1;
        GeneralsTemplate temp1 = null;
        GeneralsTemplate temp2 = null;
            // Keeps the two highest-quality non-main generals for the preview. When a new best is
            // found the previous best moves to second place.
            for (int i = 0; i < cardList.Count; i++)
            {
                GeneralFormationInfo fi = cardList[i];
                GeneralsCard card = mGeneralModule.GetGeneralById(fi.mId);
                if (card != null && card.mMainCard == false)
                {
                    if (card.mQua > maxQua1)
                    {
                        if (temp1 != null)
                        {
                            temp2 = temp1;
                            maxQua2 = maxQua1;
                        }
                        maxQua1 = card.mQua;
                        temp1 = card.mTemplate;
                    }
                    else if (card.mQua > maxQua2)
                    {
                        maxQua2 = card.mQua;
                        temp2 = card.mTemplate;
                    }
                }
            }
            if (temp1 != null)
            {
                info.mOtherGeneralTemplate.Add(temp1);
            }
            if (temp2 != null)
            {
                info.mOtherGeneralTemplate.Add(temp2);
            }
        

        return info;
    }

    /// <summary>
    /// Turns a server description of another player into full fighting data. The couple assist is
    /// used only when its general template resolves. Partners whose template is unknown are
    /// skipped, and generals that fail to build are left out. Generals get local ids counting up
    /// from 1.
    /// </summary>
    public PvpTargetUserInfo CreateOtherPlayer(Common_PvpUserInfo t)
    {
        CoupleAssistInfo ci = null;
        if ( t.couple != null )
        {
            GeneralsTemplate temp = mGeneralModule.GetGeneralsTemplate(t.couple.template_id);
            if (temp != null)
            {
                ci = new CoupleAssistInfo(temp, t.couple.level, t.couple.has_train_count);
            }
        }
        PvpTargetUserInfo info = new PvpTargetUserInfo(ci);
        info.mUserId = t.user_id;
        info.mName = t.name;
        info.mLevel = t.level;

        info.mCatastrophe = t.last_catastrophe;

        if (t.pet != null)
        {
            info.mFightPet = CreateOtherPlayerPet(1, t.pet);
        }
        foreach (Common_PartnerInfo pi in t.partners)
        {
            GeneralsTemplate temp = mGeneralModule.GetGeneralsTemplate(pi.template_id);
            if (temp != null)
            {
                ParterAssistInfo pai = new ParterAssistInfo(temp, pi.adv_level,pi.location);
                info.mAssistInfo.Add(pai);
            }
        }
        int id = 1;
        foreach (Common_OneGeneral g in t.in_generals)
        {
            GeneralsCard card = CreateOtherPlayerGeneral(id++, g, info);
            if (card != null)
            {
                // The main card takes the player's name and level so that it shows like the
                // player's own main general.
                if (card.mType == GeneralsType.GT_Main)
                {
                    card.mMainCard = true;
                    card.mName = t.name;
                    card.mLevel = info.mLevel;

                    // A value of -1 means no catastrophe. Otherwise, effects are applied for each
                    // catastrophe template in list order, up to and including the one whose id
                    // matches last_catastrophe. If no id matches, the effects of every template in
                    // the list are applied.
                    if ( t.last_catastrophe != -1 )
                    {
                        List<CatastropheTemplate> list = mCatastropheModule.mCatastropheTemplate;
                        foreach( CatastropheTemplate temp in list)
                        {
                            if (temp.mTemplateId != t.last_catastrophe)
                            {
                                mCatastropheModule.AddCatastropheEffect(card, temp, true, false);
                            }
                            else
                            {
                                mCatastropheModule.AddCatastropheEffect(card, temp, true, false);
                                break;
                            }
                        }
                    }
                    
                    info.mMainCard = card;
                }
                info.mGenerals.Add(card);
            }
        }
        // Runs after every general has been added. Each card built here has its mInMatchDelegate
        // pointing at this object's CheckInMatchFatter.
        info.Checkfatter();
        return info;
    }

    /// <summary>
    /// Builds a robot opponent from its config. Each entry in mPlayers is a PVE player template
    /// that gives the general and its grid position. The first entry becomes the main card. If any
    /// card fails to build, the whole robot returns null.
    /// </summary>
    public PvpTargetUserInfo CreateRobotPlayer(ArenaRobotTemplate info)
    {
        PvpTargetUserInfo ret = new PvpTargetUserInfo(null);
        ret.mUserId = info.mRobotId;
        ret.mName = info.mName;
        ret.mLevel = info.mLevel;
        ret.mCatastrophe = -1;
        for (int i = 0; i < info.mPlayers.Count; i++)
        {
            PvePlayerTemplate t = mPveModule.GetPvePlayerTemplate(info.mPlayers[i]);
            GeneralsCard card = mGeneralModule.CreateGeneralCardDontAdd(i + 1, t.mGeneralsId, 0, 1, 0, null);
            if (card == null)
            {
                return null;
            }
            card.mGridIndex = t.mPos;
            if (i == 0)
            {
                ret.mMainCard = card;
                card.mMainCard = true;
            }
            ret.mGenerals.Add(card);
        }

        return ret;
    }

    /// <summary>
    /// Creates one general for another player, with its gear and bonuses. A single equipid counter
    /// numbers magic weapons, equipment, treasures and fight spirits, so each piece gets a distinct
    /// local id starting at 1. An id is used up even when creating that piece returns null. Returns
    /// null only when the card itself can't be built.
    /// </summary>
    GeneralsCard CreateOtherPlayerGeneral(int id, Common_OneGeneral g, PvpTargetUserInfo parent)
    {
        GeneralsCard card = mGeneralModule.CreateGeneralCardDontAdd(id, g.template_id, 0, g.level, g.advanced_level, null);
        if (card == null)
        {
            return null;
        }
        card.mAwakeInfo.InitAwakeInfo(g.awake_adv_level,g.awake_level,g.awake_used_pos);
        card.mInMatchDelegate = parent.CheckInMatchFatter;
        card.mGridIndex = g.pos;
        int equipid = 1;
        foreach (Common_OneMagicWeapon mw in g.magic_weapon)
        {
            MagicWeapon magic = CreateOtherPlayerMagicWeapon(equipid++, mw);
            if (magic != null)
            {
                // Normal and main-god magic weapons go to the God slot and main-buddha weapons go
                // to the Buddha slot. Any other type goes to the Monster slot.
                if (magic.mMagicWeaponType == MagicWeaponType.MWT_Normal || magic.mMagicWeaponType == MagicWeaponType.MWT_Main_God)
                {
                    card.PutOnEquip(GeneralsEquipPosType.GEPT_MagicWeapon_God, magic);
                }
                else if (magic.mMagicWeaponType == MagicWeaponType.MWT_Main_Buddha)
                {
                    card.PutOnEquip(GeneralsEquipPosType.GEPT_MagicWeapon_Buddha, magic);
                }
                else
                {
                    card.PutOnEquip(GeneralsEquipPosType.GEPT_MagicWeapon_Monster, magic);
                }
            }
        }
        foreach (Common_OneEquip e in g.equips)
        {
            Equip equip = CreateOtherPlayerEquip(equipid++, e);
            if (equip != null)
            {
                // Armor, helmet and necklace each have their own slot. Every other equipment type
                // is placed in the weapon slot.
                if (equip.mEquipType == EquipType.ET_Armor)
                {
                    card.PutOnEquip(GeneralsEquipPosType.GEPT_Armor, equip);
                }
                else if (equip.mEquipType == EquipType.ET_Helmet)
                {
                    card.PutOnEquip(GeneralsEquipPosType.GEPT_Helmet, equip);
                }
                else if (equip.mEquipType == EquipType.ET_Necklace)
                {
                    card.PutOnEquip(GeneralsEquipPosType.GEPT_Necklace, equip);
                }
                else
                {
                    card.PutOnEquip(GeneralsEquipPosType.GEPT_Weapon, equip);
                }
            }
        }
        // Suit effects are worked out after all equipment is worn and before treasures are added,
        // so they depend only on the equipment slots.
        card.CalcEquipSuitEffect();
        foreach (Common_OneTreasure t in g.treasures)
        {
            Treasure treasure = CreateOtherPlayerTreasure(equipid++, t);
            if (treasure != null)
            {
                if (treasure.mTreasureType == TreasureType.TT_Book)
                {
                    card.PutOnEquip(GeneralsEquipPosType.GEPT_Book, treasure);
                }
                else
                {
                    card.PutOnEquip(GeneralsEquipPosType.GEPT_Horse, treasure);
                }
            }
        }
        // Fight spirits fill consecutive slot values starting at enum value 9. A spirit that fails
        // to build does not take a slot, so the next one fills the same position, but it still
        // uses up an id.
        int index = 9;
        foreach (Common_OneFightSpirit fs in g.fight_spirits)
        {
            FightSpirit spirit = CreateOtherPlayerFightSpirit(equipid++, fs);
            if (spirit != null)
            {
                card.PutOnEquip((GeneralsEquipPosType)index, spirit);
                index++;
            }
        }

        // Famous-general bonuses add up: every level entry at or below the general's famous_level
        // adds its effects. For example, famous_level 2 with entries for levels 1, 2 and 3 applies
        // the effects of levels 1 and 2.
        if (mFamousGeneralModule.IsFamousGeneral(card.mTemplate))
        {
            List<FamousGeneralLevelInfo> list = mFamousGeneralModule.GetFamousGeneralLevelInfo(card.mTemplate);
            if (list != null)
            {
                foreach (FamousGeneralLevelInfo info in list)
                {
                    if (info.mLevel <= g.famous_level)
                    {
                        foreach (GeneralsEffect e in info.mEffect)
                        {
                            card.mEffectAttrMgr.AddEffectValue(e.mType, e.mParam);
                        }
                    }
                }
            }
        }

        if (g.equip_pet != null)
        {
            foreach (Common_PetAttrValue v in g.equip_pet.wash_attr)
            {
                // Pet wash values are scaled by 1/10000 before they are added, so an attr_value of
                // 2500 becomes 0.25.
                card.mEffectAttrMgr.AddEffectValue((GeneralsEffectType)v.attr_type, ((float)v.attr_value) / 10000f);
            }
        }


        return card;
    }

    /// <summary>
    /// Wash attributes are applied only when the equipment was created. Otherwise null is returned
    /// and the caller skips that piece.
    /// </summary>
    Equip CreateOtherPlayerEquip(int id, Common_OneEquip t)
    {
        Equip equip = mEquipModule.CreateEquipDontAdd(id, t.level, t.template_id);
        if (equip != null)
        {
            foreach (Common_EquipWashAttr w in t.wash_attr)
            {
                equip.SetWashAttr((GeneralsEffectType)w.type, w.value);
            }
        }
        return equip;
    }

    Treasure CreateOtherPlayerTreasure(int id, Common_OneTreasure t)
    {
        Treasure treasure = mTreasureModule.CreateTreasureDontAdd(id, t.template_id, 0, t.level, t.refine_level);
        return treasure;
    }

    FightSpirit CreateOtherPlayerFightSpirit(int id, Common_OneFightSpirit t)
    {
        FightSpirit fightspirit = mFightSpiritModule.CreateFightSpiritDontAdd(id, t.template_id, 0, t.level);
        return fightspirit;
    }

    MagicWeapon CreateOtherPlayerMagicWeapon(int id, Common_OneMagicWeapon t)
    {
        MagicWeapon magic = mMagicWeaponModule.CreateMagicWeaponDontAdd(id, t.template_id, t.level);
        return magic;
    }

    Pet CreateOtherPlayerPet(int id, Common_OnePet t)
    {
        Pet pet = mPetModule.CreatePetDontAdd(id, t.template_id, t.level, t.ad_level, t.passive_skill_id, t.manual_skill_id);
        return pet;
    }


    #endregion

    /// <summary>
    /// Turns one server replay record into a log row. Any nonzero is_win counts as a win, and the
    /// server timestamp is converted with TimeUtil.
    /// </summary>
    ArenaLogInfo CreateArenaLogInfo(Arena_ReplayInfo info)
    {
        ArenaLogInfo ret = new ArenaLogInfo();
        ret.mUserId = info.oppo_id;
        ret.mName = info.oppo_name;
        ret.mWin = info.is_win == 0 ? false : true;
        ret.mMainTemplate = mGeneralModule.GetGeneralsTemplate(info.main_temid);
        ret.mLevel = info.oppo_level;
        ret.mRankChange = info.rank_delta;
        ret.mFightTime = TimeUtil.ConvertServerTime(info.create_time);
        ret.mReplayId = info.replay_id;
        ret.mVipLevel = info.vip;

        return ret;
    }

    ArenaLuckyUserInfo CreateArenaLuckyUserInfo(Arena_LuckyRankInfo info)
    {
        ArenaLuckyUserInfo ret = new ArenaLuckyUserInfo();
        ret.mName = info.user_name;
        ret.mUserId = info.user_id;
        ret.mLuckyRank = info.rank;
        ret.mGold = info.gold;
        return ret;
    }

    /// <summary>
    /// Builds one rank-board row. A positive user id is a real player. Zero or negative ids are
    /// robots whose config id is the negated user id, so -7 reads robot template 7, and that
    /// robot's level and name replace the server values. If the robot is not found, the server
    /// fields are kept.
    /// </summary>
    ArenaRankPreShowInfo CreateArenaRankPreShowInfo(Arena_RankPlayerInfo info)
    {
        ArenaRankPreShowInfo ret = new ArenaRankPreShowInfo();
        ret.mLevel = info.user_level;
        ret.mVipLevel = info.user_vip;
        ret.mName = info.user_name;
        ret.mRank = info.rank;
        ret.mUserId = info.user_id;

        if (ret.mUserId > 0)
        {
            ret.mMainTemplateId = info.mail_temid;
            ret.mMainCard = mGeneralModule.GetGeneralsTemplate(info.mail_temid);
        }
        else
        {
            long id = (-1) * ret.mUserId;

            ArenaRobotTemplate robot = mConfig.GetArenaRobotTemplate((int)id);
            if (robot != null && robot.mPlayers.Count > 0)
            {
                PvePlayerTemplate pvetemp = mPveModule.GetPvePlayerTemplate(robot.mPlayers[0]);
                ret.mMainTemplateId = pvetemp.mGeneralsId;
                ret.mMainCard = mGeneralModule.GetGeneralsTemplate(pvetemp.mGeneralsId);
                ret.mLevel = robot.mLevel;
                ret.mName = robot.mName;
            }
        }

        ArenaRankReward reward = GetArenaReward(info.rank);
        if (reward != null)
        {
            ret.mRankHonor = reward.mHonor;
            ret.mRankSilver = reward.mSilver;
        }

        return ret;
    }

    /// <summary>
    /// Builds a player challenge target from the server summary. Preview generals whose templates
    /// don't resolve are left out.
    /// </summary>
    ArenaUserPreShowInfo CreateArenaMatchOppInfo(Arena_PlayerShowInfo info)
    {
        ArenaUserPreShowInfo ret = new ArenaUserPreShowInfo(ArenaTargetType.ATT_User, null);

        ret.mLevel = info.main_level;
        ret.mVipLevel = info.user_vip;
        ret.mName = info.user_name;
        ret.mRank = info.rank;
        ret.mUserId = info.user_id;
        ret.mMainTemplateId = info.main_temid;
        ret.mMainCard = mGeneralModule.GetGeneralsTemplate(info.main_temid);
        ret.mFactionName = info.guild_name;
        ret.mPower = info.team_power;


        ArenaRankReward reward = GetArenaReward(info.rank);
        if (reward != null)
        {
            ret.mRankHonor = reward.mHonor;
            ret.mRankSilver = reward.mSilver;
        }

        foreach (int temid in info.general_tem_ids)
        {
            GeneralsTemplate temp = mGeneralModule.GetGeneralsTemplate(temid);
            if (temp != null)
            {
                ret.mOtherGeneralTemplate.Add(temp);
            }
        }
        return ret;
    }

    /// <summary>
    /// Builds a robot challenge target from config, using the server's rank for the robot. Here
    /// mMainTemplateId holds the first PVE player template id, while mMainCard is resolved from
    /// that template's general id. Entries 1 and 2, when present, are shown as other generals. An
    /// unknown robot id is logged and returns null, and ChangeArenaOpps skips null results.
    /// </summary>
    ArenaUserPreShowInfo CreateArenaMatchRobotOppInfo(Arena_RobotInfo info)
    {
        
        ArenaRobotTemplate robot = mConfig.GetArenaRobotTemplate(info.robot_id);
        if (robot != null)
        {
            ArenaUserPreShowInfo ret = new ArenaUserPreShowInfo(ArenaTargetType.ATT_Robot,robot);
            ret.mLevel = robot.mLevel;
            ret.mVipLevel = 0;
            ret.mName = robot.mName;
            ret.mRank = info.robot_rank;
            ret.mUserId = robot.mRobotId;
            ret.mPower = robot.mShowPower;
            
            if (robot.mPlayers.Count > 0)
            {
                PvePlayerTemplate pvetemp = mPveModule.GetPvePlayerTemplate(robot.mPlayers[0]);
                if (pvetemp != null)
                {
                    ret.mMainTemplateId = robot.mPlayers[0];
                    ret.mMainCard = mGeneralModule.GetGeneralsTemplate(pvetemp.mGeneralsId);
                }
                if (robot.mPlayers.Count > 1)
                {
                    for (int i = 1; i <= 2 && i < robot.mPlayers.Count; i++ )
                    {
                        PvePlayerTemplate temp = mPveModule.GetPvePlayerTemplate(robot.mPlayers[i]);
                        if (temp != null)
                        {
                            GeneralsTemplate gt = mGeneralModule.GetGeneralsTemplate(temp.mGeneralsId);
                            if (gt != null)
                            {
                                ret.mOtherGeneralTemplate.Add(gt);
                            }
                        }
                    }
                }
            }
            ArenaRankReward reward = GetArenaReward(info.robot_rank);
            if (reward != null)
            {
                ret.mRankHonor = reward.mHonor;
                ret.mRankSilver = reward.mSilver;
            }

            return ret;
        }
        LogWrapper.LogError("CreateArenaMatchRobotOppInfo dont exist robot id : " + info.robot_id);
        return null;
    }

    /// <summary>
    /// Sends the locally known rank with the enter request.
    /// </summary>
    public void SendQueryArenaMatchInfoRequest()
    {
        Arena_EnterArenaRequest request = new Arena_EnterArenaRequest();
        request.cur_rank = mRank;
        SendRequest(request);
    }


    #region QueryArenaOpps
    /// <summary>
    /// On success, updates the rank, best rank, opponent list and double-time window. The callback
    /// is called whatever the result, using the server's ret and the current opponent list, which
    /// may still be the earlier one after a failure.
    /// </summary>
    void ProcessQueryArenaMatchInfoResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {

        Arena_EnterArenaResponse response = retMsg as Arena_EnterArenaResponse;
        if (response.ret == (int)ReturnType.RT_Success)
        {
            mRank = response.rank;
            mHighestRank = response.best_rank;
            ChangeArenaOpps(response.players, response.robots);
            mDoubleBeginTime = response.double_begin;
            mDoubleEndTime = response.double_end;
        }

        if (mOnQueryArenaMatchInfoCb != null)
            mOnQueryArenaMatchInfoCb(response.ret, mArenaRankMatchOpps);
    }

    /// <summary>
    /// If both lists are empty the previous opponents are kept. Otherwise, players and robots are
    /// merged and sorted by rank, so robot 9, player 12 and player 15 appear in that order whatever
    /// their type.
    /// </summary>
    void ChangeArenaOpps(List<Arena_PlayerShowInfo> players, List<Arena_RobotInfo> robots)
    {
        if (players.Count + robots.Count <= 0)
        {
            return;
        }
        mArenaRankMatchOpps.Clear();
        foreach (Arena_PlayerShowInfo t in players)
        {
            ArenaUserPreShowInfo info = CreateArenaMatchOppInfo(t);
            if (info != null)
            {
                mArenaRankMatchOpps.Add(info);
            }
        }
        foreach (Arena_RobotInfo t in robots)
        {
            ArenaUserPreShowInfo info = CreateArenaMatchRobotOppInfo(t);
            if (info != null)
            {
                mArenaRankMatchOpps.Add(info);
            }
        }
        mArenaRankMatchOpps.Sort((ArenaUserPreShowInfo a, ArenaUserPreShowInfo b) =>
        {
            return a.mRank.CompareTo(b.mRank);
        });
    }

    /// <summary>
    /// An empty list keeps the current board. Otherwise the board is replaced in server order.
    /// </summary>
    void ChangeArenaRankInfo(List<Arena_RankPlayerInfo> infos)
    {
        if (infos.Count <= 0)
        {
            return;
        }
        mArenaRankPreShowInfos.Clear();
        foreach (Arena_RankPlayerInfo t in infos)
        {
            ArenaRankPreShowInfo info = CreateArenaRankPreShowInfo(t);
            mArenaRankPreShowInfos.Add(info);
        }
    }

    /// <summary>
    /// The pre flag picks which list is refreshed. Each list is replaced only when its own input is
    /// non-empty, so one response can update one list and leave the other unchanged.
    /// </summary>
    void ChangeArenaLuckRankInfo(bool pre, List<Arena_LuckyRankInfo> infos)
    {
        if (infos.Count <= 0)
        {
            return;
        }


        if (pre)
        {
            mPreArenaLuckUserInfos.Clear();
        }
        else
        {
            mTodayArenaLuckUserInfos.Clear();
        }
        foreach (Arena_LuckyRankInfo t in infos)
        {
            ArenaLuckyUserInfo info = CreateArenaLuckyUserInfo(t);
            if (pre)
            {
                mPreArenaLuckUserInfos.Add(info);
            }
            else
            {
                mTodayArenaLuckUserInfos.Add(info);
            }
        }
    }

    /// <summary>
    /// An empty list keeps the existing log rows. Otherwise they are replaced in server order.
    /// </summary>
    void ChangeArenaLogInfos(List<Arena_ReplayInfo> infos)
    {
        if (infos.Count <= 0)
        {
            return;
        }

        mArenaLogInfo.Clear();

        foreach (Arena_ReplayInfo t in infos)
        {
            ArenaLogInfo info = CreateArenaLogInfo(t);
            mArenaLogInfo.Add(info);
        }
    }
    #endregion


    /// <summary>
    /// Sends the target's id, whether it is a robot (1) or a player (0), and the current mRank.
    /// </summary>
    public void SendStartArenaChallengeRequest(ArenaUserPreShowInfo opp)
    {
        Arena_StartArenaChallengeRequest request = new Arena_StartArenaChallengeRequest();
        request.oppo_id = opp.mUserId;
        request.is_robot = opp.mTargetType == ArenaTargetType.ATT_Robot ? 1 : 0;
        request.self_rank = mRank;
        SendRequest(request);
    }

    /// <summary>
    /// On success, finds the chosen target in the current opponent list by type and id. For a
    /// player it builds full fighting data from msg.oppo; for a robot it uses the robot template.
    /// It then prepares match parameters and updates endurance. On failure the callback receives a
    /// null parameter.
    /// </summary>
    void ProcessStartArenaChallengeResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Arena_StartArenaChallengeResponse msg = retMsg as Arena_StartArenaChallengeResponse;
        MatchStateParam param = null;
        if (msg.ret == (int)ReturnType.RT_Success)
        {
            if (msg.oppo != null)
            {
                // 玩家
                mChallengeOpp = GetArenaUserPreShowInfo(ArenaTargetType.ATT_User, msg.oppo.user_id);
                mChallengeOpp.mPvpInfo = CreateOtherPlayer(msg.oppo);
                param = GetMatchParam(mChallengeOpp.mPvpInfo);
            }
            else
            {
                // 机器人
                mChallengeOpp = GetArenaUserPreShowInfo(ArenaTargetType.ATT_Robot, msg.robot.robot_id);
                param = GetMatchParam(mChallengeOpp.mRobot);
            }

            mUserModule.SetEnduranceInfo(msg.endurance, msg.last_update_endur, -1);
        }
        // The rank and opponent list are updated even when ret reports a failure.
        mRank = msg.cur_rank;
        if (msg.players.Count > 0 || msg.robots.Count > 0)
        {
            ChangeArenaOpps(msg.players, msg.robots);
        }
        if (mOnStartArenaChallengeCB != null)
        {
            mOnStartArenaChallengeCB(msg.ret, param);
        }
    }

    /// <summary>
    /// Prepares a match against a real player. OnArenaMatchEnd is the end callback, and mOtherParam
    /// carries the opponent id back to it. The home side moves first when its power is at least the
    /// target's: 1000 against 1000 gives true, 900 against 1000 gives false.
    /// </summary>
    MatchStateParam GetMatchParam(PvpTargetUserInfo info)
    {
        MatchStateParam param = new MatchStateParam(MatchType.MT_Arena);
        param.mTimeOut = 60;
        param.mSeed = Environment.TickCount;
        param.mCallback = OnArenaMatchEnd;
        param.mUserName = mUserModule.mUserInfo.mName;
        param.mPower = mUserModule.GetPower();

        param.mHomeStar = mUserModule.mUserInfo.mMainGeneralsCard.mQua;

        param.mUserId = mUserModule.mUserInfo.mId;
        param.mTargetId = info.mUserId;
        param.mTargetPower = info.GetPower();
        param.mTargetName = info.mName;
        param.mTargetStar = info.mMainCard.mQua;
        param.mBGM = BGM.Battle_jifen_1.ToString();
        ArenaMatchParam otherparam = new ArenaMatchParam();
        otherparam.mUserId = info.mUserId;
        param.mOtherParam = otherparam;

        param.mIsHomeFirst = mUserModule.GetPower() < info.GetPower() ? false : true;

        param.SceneName = "jingjichang";
        // The home team is built from the player's own formation by the PVE module. The away team
        // is built from the target data.
        mPveModule.GenerateUserMatchPlayerInfo(param.mHomeTeam);
        GeneratePvpTargetAwayMatchPlayerInfo(info,param);
        return param;
    }

    /// <summary>
    /// Puts all of the target's generals into one away round. The main card also carries the fight
    /// pet, and the other cards become normal players. Only partners of the monster-assist or
    /// normal-assist type are added as assists. The couple assist is set when the target has one.
    /// </summary>
    public void GeneratePvpTargetAwayMatchPlayerInfo(PvpTargetUserInfo info, MatchStateParam param)
    {
       
            Match.MatchInputRound round = new Match.MatchInputRound();
            foreach (GeneralsCard card in info.mGenerals)
            {
                if (card.mMainCard)
                {
                    round.mMainPlayer = card.GenerateMainMatchInfo();
                    ModuleUtility.GeneratePetInfo(round.mMainPlayer,info.mFightPet);
                }
                else
                {
                    round.mNormalPlayer.Add(card.GenerateMatchInfo());
                }
            }
            param.mAwayTeam.mRounds.Add(round);
            foreach (ParterAssistInfo info2 in info.mAssistInfo)
            {
               if ( info2.mGeneralsTemplate != null)
                {
                    if (info2.mGeneralsTemplate.mType == GeneralsType.GT_MonsterAssist ||
                        info2.mGeneralsTemplate.mType == GeneralsType.GT_NormalAssist
                        )
                    {
                        Match.NormalAssistInfo g = mPveModule.GenerateNormalAssistInfo(info2.mGeneralsTemplate, info2.mAdvancedLevel, info2.mPos);
                        param.mAwayTeam.mNormalAssistInfo.Add(g);
                    }
                }

            }
            if (info.mCoupleAssistInfo != null)
            {
                param.mAwayTeam.mCoupleAssistInfo = mPveModule.GenerateCoupleAssistInfo(info.mCoupleAssistInfo.mGeneralsTemplate, info.mCoupleAssistInfo.mLevel, info.mCoupleAssistInfo.mTrainCount);
            }
    }
    /// <summary>
    /// Prepares a match against a robot. The home side always moves first, and no target name,
    /// power or star is set. Each PVE template marked as main becomes the round's main player, and
    /// all the others become normal players in the same single round.
    /// </summary>
    MatchStateParam GetMatchParam(ArenaRobotTemplate info)
    {
        MatchStateParam param = new MatchStateParam(MatchType.MT_Arena);
        param.mTimeOut = 60;
        param.mSeed = System.Environment.TickCount;
        param.mCallback = OnArenaMatchEnd;
        param.mUserName = mUserModule.mUserInfo.mName;
        param.mPower = mUserModule.GetPower();

        param.mHomeStar = mUserModule.mUserInfo.mMainGeneralsCard.mQua; 

        param.mUserId = mUserModule.mUserInfo.mId;
        param.mBGM = BGM.Battle_jifen_1.ToString();
        ArenaMatchParam otherparam = new ArenaMatchParam();
        otherparam.mUserId = info.mRobotId;
        param.mOtherParam = otherparam;

        param.mIsHomeFirst = true;

        param.SceneName = "jingjichang";

        mPveModule.GenerateUserMatchPlayerInfo(param.mHomeTeam);

        Match.MatchInputRound round = new Match.MatchInputRound();
            foreach (int r in info.mPlayers )
            {
                PvePlayerTemplate pla = mPveModule.GetPvePlayerTemplate(r);
                if (pla.mMain)
                {
                    round.mMainPlayer = mPveModule.GenerateMainPlayerInfo(pla);
                }
                else
                {
                    Match.PlayerInfo temp = mPveModule.GeneratePlayerInfoByGeneralsTemplate(pla);
                    round.mNormalPlayer.Add(temp);
                }
            }
            param.mAwayTeam.mRounds.Add(round);
        
        return param;
    }

    /// <summary>
    /// Keeps the replay for PlayReplay, then serializes it with protobuf and gzips it before
    /// sending the finish request. Closing the gzip stream before ToArray writes out the rest of
    /// the compressed data, including the gzip trailer. The opponent id comes from the
    /// ArenaMatchParam set in GetMatchParam.
    /// </summary>
    void OnArenaMatchEnd(MatchReturnResult res, message.Match_Result result, System.Object otherParam)
    {
        mFightReplay = res.mReplay;
        ArenaMatchParam param = otherParam as ArenaMatchParam;
        System.IO.MemoryStream memStrm = new System.IO.MemoryStream();
        ProtoBuf.Serializer.NonGeneric.Serialize(memStrm, res.mReplay);
        byte[] arr = memStrm.ToArray();
        System.IO.MemoryStream zipStrm = new System.IO.MemoryStream();
        ICSharpCode.SharpZipLib.GZip.GZipOutputStream compStrem = new ICSharpCode.SharpZipLib.GZip.GZipOutputStream(zipStrm);
        compStrem.Write(arr, 0, arr.Length);
        compStrem.Close();
        byte[] arr2 = zipStrm.ToArray();
        SendFinishArenaChallengeRequest(param.mUserId, result, arr2);
        
    }



    /// <summary>
    /// mWin is recorded before the request is sent, because the finish response handler reports it
    /// to its callback.
    /// </summary>
    public void SendFinishArenaChallengeRequest(long oppId, Match_Result result, byte[] replay)
    {
        Arena_FinishArenaChallengeRequest request = new Arena_FinishArenaChallengeRequest();
        request.oppo_id = oppId;
        request.result = result;
        request.replay = replay;
        mWin = request.result.home_win == 1 ? true : false;
        SendRequest(request);
    }

    /// <summary>
    /// Works out what the finish screen shows. Results that are not sent back by the server start
    /// as sentinel values (0, -1 or null) and change only on success. The callback then receives
    /// the opponent chosen at challenge start together with the stored win flag.
    /// </summary>
    void ProcessFinishArenaChallengeResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Arena_FinishArenaChallengeResponse msg = retMsg as Arena_FinishArenaChallengeResponse;
        int addFriend = 0;
        int coinanc = 0;
        int honor = 0;
        LevelUpShowInfo showInfo = null;
        ResourceRewardInfo silverOrGoldInfo = null;
        List<ResourceRewardInfo> normalRewards = null;
        int onlyRank = -1;
        long replayId = -1;
        int goldReward = -1;
        if (msg.ret == (int)ReturnType.RT_Success)
        {
            bool silverAdd = false;
            // Honor is shown as a change: a server total of 1500 against a local 1200 gives 300.
            // The local total is then overwritten.
            honor = msg.honor - (int)mUserModule.mUserInfo.mHonor;
            mUserModule.mUserInfo.mHonor = msg.honor;
            // onlyRank is set only when the rank number drops, which means the player moved up.
            // Going from 50 to 30 gives 30; no change, or a higher number, leaves -1.
            if (msg.up_rank < mRank)
            {
                onlyRank = msg.up_rank;
            }
            mRank = msg.up_rank;
            // Level, experience and the battle-slot maximum are saved before any reward is
            // applied, so LevelUpShowInfo can show the before and after values.
            int beforeLevel = (int)mUserModule.mUserInfo.mLevel;
            int beforeExp = (int)mUserModule.mUserInfo.mExp;
            int beforemax = mUserModule.GetMaxInBattle();
            foreach (Common_RewardInfo r in msg.rewards)
            {
                ResourceRewardInfo info = mUserModule.ProceeOneRewardInfo(r);
                // Friend rewards are counted separately. Among the other rewards, the first silver
                // reward's count becomes coinanc, and silverOrGoldInfo ends up holding the last
                // non-friend reward.
                if (r.reward_type == (int)ResourceType.RT_Friend)
                {
                    addFriend = r.reward_count;
                }
                else
                {
                   
                    if ((r.reward_type == (int)ResourceType.RT_Silver) && !silverAdd)
                    {
                        coinanc = info.mCount;
                        silverAdd = true;
                    }
                    silverOrGoldInfo = info;
                }
               
            }
            normalRewards = new List<ResourceRewardInfo>();
            // The miss rewards are only turned into display entries here. They are not applied to
            // the player.
            foreach (Common_RewardShowInfo r in msg.miss_reward)
            {
                ResourceRewardInfo info = new ResourceRewardInfo();
                info.mResourceType = (ResourceType)r.type;
                info.mTemplateId = r.id;
                info.mCount = r.count;
                normalRewards.Add(info);
            }
            mUserModule.ProceeRewardInfo(msg.levelup_rewards, null);
            int afterLevel = (int)mUserModule.mUserInfo.mLevel;
            int afterExp = (int)mUserModule.mUserInfo.mExp;
            int aftermax = mUserModule.GetMaxInBattle();
            showInfo = new LevelUpShowInfo(beforeLevel, afterLevel, beforeExp, afterExp, beforemax, aftermax, addFriend);
            ChangeArenaOpps(msg.players, msg.robots);
            replayId = msg.replay_id;
            // The best-rank gold reward is reported only when the best rank improves. mHighestRank
            // is then updated.
            if (msg.best_rank < mHighestRank)
            {
                goldReward = msg.best_rank_gold_reward;
            }
            mHighestRank = msg.best_rank;
        }
        if (mOnFinishArenaChallengeCB != null)
        {
            mOnFinishArenaChallengeCB(msg.ret, mChallengeOpp, mWin, addFriend, coinanc, honor, silverOrGoldInfo, normalRewards, showInfo, onlyRank, replayId, goldReward);
        }
    }

    /// <summary>
    /// Replays the player's most recent own fight, if one has been recorded.
    /// </summary>
    public void PlayReplay()
    {
        if (mFightReplay != null)
        {
            PlayReplay(mFightReplay,MatchType.MT_ReplayArenaChallenge);
        }
    }

    public void SendQueryArenaRankRequest()
    {
        Arena_GetArenaRankRequest request = new Arena_GetArenaRankRequest();
        SendRequest(request);
    }

    /// <summary>
    /// On success, refreshes the rank board. The callback is called whatever the result.
    /// </summary>
    void ProcessQueryArenaRankResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Arena_GetArenaRankResponse msg = retMsg as Arena_GetArenaRankResponse;
        if (msg.ret == (int)ReturnType.RT_Success)
        {
            ChangeArenaRankInfo(msg.infos);
        }
        if (mOnQueryArenaRankCB != null)
            mOnQueryArenaRankCB(msg.ret, mArenaRankPreShowInfos);
    }

    /// <summary>
    /// Before the first successful query a request is always sent. After that, the callback is
    /// answered from the cached lists with code 0 and no request, except when the local time is
    /// 22:00 to 22:10. For example, 21:59 and 22:11 use the cache, while 22:05 sends a request.
    /// </summary>
    public void SendQueryArenaLuckyRankRequest()
    {
        if (mHasQueryRankTime && (DateTime.Now.Hour != 22 || DateTime.Now.Minute > 10))
        {
            if (mOnQueryArenaLuckyRankCB != null)
            {
                mOnQueryArenaLuckyRankCB(0, mPreArenaLuckUserInfos, mTodayArenaLuckUserInfos);
            }
            return;
        }
        Arena_GetLuckyRankRequest request = new Arena_GetLuckyRankRequest();
        SendRequest(request);

    }

    /// <summary>
    /// A successful response marks the lucky ranks as queried and refreshes both lists. The
    /// callback is called whatever the result.
    /// </summary>
    void ProcessQueryArenaLuckyRankResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Arena_GetLuckyRankResponse msg = retMsg as Arena_GetLuckyRankResponse;
        if (msg.ret == (int)ReturnType.RT_Success)
        {
            mHasQueryRankTime = true;
            ChangeArenaLuckRankInfo(true, msg.pre_rank);
            ChangeArenaLuckRankInfo(false, msg.cur_rank);
        }
        if (mOnQueryArenaLuckyRankCB != null)
            mOnQueryArenaLuckyRankCB(msg.ret, mPreArenaLuckUserInfos, mTodayArenaLuckUserInfos);
    }

    /// <summary>
    /// has_info tells the server how many log rows are already held on this side.
    /// </summary>
    public void SendQueryArenaLogRequest()
    {
        Arena_GetArenaReplaysRequest request = new Arena_GetArenaReplaysRequest();
        request.has_info = mArenaLogInfo.Count;
        SendRequest(request);
    }

    /// <summary>
    /// On success, the log rows are replaced unless the server returns an empty list. The callback
    /// is called whatever the result.
    /// </summary>
    void ProcessQueryArenaLogResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Arena_GetArenaReplaysResponse msg = retMsg as Arena_GetArenaReplaysResponse;
        if (msg.ret == (int)ReturnType.RT_Success)
        {
            ChangeArenaLogInfos(msg.infos);
        }
        if (mOnQueryArenaLogCB != null)
        {
            mOnQueryArenaLogCB(msg.ret, mArenaLogInfo);
        }
    }

    /// <summary>
    /// A replay already in mReplays is played at once. Otherwise it is requested, and
    /// ProcessQueryReplayResponse plays it when it arrives.
    /// </summary>
    public void SendStartPlayReplay(long replay_id)
    {
        if (mReplays.ContainsKey(replay_id))
        {
            PlayReplay(mReplays[replay_id], MatchType.MT_ReplayArenaLog);
        }
        else
        {
            Arena_GetOneArenaReplayRequest request = new Arena_GetOneArenaReplayRequest();
            request.replay_id = replay_id;
            request.user_id = mUserModule.mUserInfo.mId;
            SendRequest(request);
        }
    }

    void PlayReplay(Match_Replay replay,MatchType type)
    {
        mReplayModule.PlayReplay(replay,type, OnReplayPlayEndCB, null);
    }

    /// <summary>
    /// Passes the result to mOnReplayEndCB with a success code. The param argument is not used.
    /// </summary>
    void OnReplayPlayEndCB(bool win, int homeQua, string homeName,int homePower, int awayQua, string awayName,int awayPower, System.Object param)
    {
        if (mOnReplayEndCB != null)
        {
            mOnReplayEndCB((int)ReturnType.RT_Success, win, homeQua, homeName, homePower, awayQua, awayName, awayPower);
        }
    }

    /// <summary>
    /// On success the replay is decoded, cached and played. On failure no replay is played, and the
    /// replay-end callback is called at once with the server's ret and fixed filler values.
    /// </summary>
    void ProcessQueryReplayResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Arena_GetOneArenaReplayResponse msg = retMsg as Arena_GetOneArenaReplayResponse;
        if (msg.ret == (int)ReturnType.RT_Success)
        {
            Match_Replay replay = mReplayModule.DeserializeMatchReplay(msg.replay);
            // If the same replay id arrives twice, for example when two requests for an uncached
            // id are sent before the first response lands, the cached entry is replaced.
            mReplays[msg.replay_id] = replay;
            PlayReplay(replay,MatchType.MT_ReplayArenaLog);
        }
        else
        {
            if (mOnReplayEndCB != null)
            {
                mOnReplayEndCB(msg.ret, true, 1, string.Empty, 0, 1, string.Empty, 0);
            }
        }
    }
#region Pvp GetUserInfo
    /// <summary>
    /// A negative id is a robot. Its data is built locally from the config entry for the negated id
    /// (-3 reads template 3) and returned at once. For other ids, the common module's player cache
    /// is checked first, and a request is sent only when nothing is cached.
    /// </summary>
    public void SendQueryUserDetialInfoRequest(long user_id)
    {
        if (user_id < 0)
        {
            long id = (-1)*user_id;
            ArenaRobotTemplate robot = mConfig.GetArenaRobotTemplate((int)id);
            PvpTargetUserInfo info = CreateRobotPlayer(robot);
            if (mOnQueryUserDetialInfoCB != null)
            {
                mOnQueryUserDetialInfoCB((int)ReturnType.RT_Success, info);
            }
            return;
        }
        PvpTargetUserInfo cacheInfo = mCommonModule.GetCachePlayerInfo(user_id);
        if (cacheInfo != null)
        {
            if (mOnQueryUserDetialInfoCB != null)
            {
                mOnQueryUserDetialInfoCB((int)ReturnType.RT_Success, cacheInfo);
            }
        }
        else
        {
            Arena_GetPvpUserInfoRequest request = new Arena_GetPvpUserInfoRequest();
            request.user_id = user_id;
            SendRequest(request);
        }
    }

    /// <summary>
    /// Successful results are stored in the common module's cache, so later queries for the same
    /// user are answered without a request. On failure the callback receives null data.
    /// </summary>
    void ProcessQueryUserDetialInfoResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Arena_GetPvpUserInfoResponse msg = retMsg as Arena_GetPvpUserInfoResponse;
        PvpTargetUserInfo info = null;
        if (msg.ret == (int)ReturnType.RT_Success)
        {
            info = CreateOtherPlayer(msg.info);
            mCommonModule.SetCachePlayerInfo(msg.info.user_id, info);
        }
        if (mOnQueryUserDetialInfoCB != null)
        {
            mOnQueryUserDetialInfoCB(msg.ret, info);
        }
    }

#endregion

#region ArenaCallback

    /// <summary>
    /// These callbacks are set by the module's users. Each one is checked for null before it is
    /// called, so leaving one unset just drops that notification.
    /// </summary>
    public OnQueryArenaMatchInfoCb mOnQueryArenaMatchInfoCb { get; set;}

    public OnStartArenaChallengeCB mOnStartArenaChallengeCB { get; set; }

    public OnFinishArenaChallengeCB mOnFinishArenaChallengeCB { get; set; }

    public OnQueryArenaRankCB mOnQueryArenaRankCB { get; set; }

    public OnQueryArenaLuckyRankCB mOnQueryArenaLuckyRankCB { get; set; }

    public OnQueryArenaLogCB mOnQueryArenaLogCB { get; set; }

    public OnReplayEndCB mOnReplayEndCB { get; set; }

    public OnQueryUserDetialInfoCB mOnQueryUserDetialInfoCB {get;set;}
#endregion

    #region TemplateInfo

    public List<ArenaFirstRankRewardTemplate> mFirstRewards { get { return mConfig.mFirstRewards; } }

    #endregion

    #region ArenaInfo

     /// <summary>
     /// The current arena rank, where a lower number is a better rank. It is set by the enter,
     /// start and finish responses and sent with the enter and start requests.
     /// </summary>
     public int mRank { get; set; }

     /// <summary>
     /// The best rank reached. It is compared in the finish response to decide whether the
     /// best-rank gold reward is reported.
     /// </summary>
     public int mHighestRank { get; set; }

    public List<ArenaUserPreShowInfo> mArenaRankMatchOppsList { get { return mArenaRankMatchOpps; } }

    /// <summary>
    /// Searches the current opponent list for a matching type and id. Returns null when there is no
    /// match.
    /// </summary>
    ArenaUserPreShowInfo GetArenaUserPreShowInfo(ArenaTargetType type, long id)
    {
        foreach (ArenaUserPreShowInfo info in mArenaRankMatchOpps)
        {
            if (info.mTargetType == type && info.mUserId == id)
            {
                return info;
            }
        }
        return null;
    }


    #endregion

  #region EquipInfo

    /// <summary>
    /// Returns the reward config for a rank, which may be null. Callers fill in honor and silver
    /// only when an entry exists.
    /// </summary>
    public ArenaRankReward GetArenaReward(int rank)
    {
        return mConfig.GetArenaReward(rank);
    }
    #endregion

    #region Log

    /// <summary>
    /// The win flag from the last finish request. It is passed to the finish callback.
    /// </summary>
    bool mWin;

    public List<ArenaLogInfo> mArenaLogInfo { get; private set; }

    /// <summary>
    /// The replay of the player's most recent fight, set in OnArenaMatchEnd and used by PlayReplay.
    /// </summary>
    Match_Replay mFightReplay;

    /// <summary>
    /// The target found when the challenge started. It is handed to the finish callback.
    /// </summary>
    ArenaUserPreShowInfo mChallengeOpp;

    /// <summary>
    /// Set to true in the constructor. This class does not change it afterwards.
    /// </summary>
    public bool mNewReplay { get; set; }
#endregion
}
