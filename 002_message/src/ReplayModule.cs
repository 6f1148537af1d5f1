/*
 * Replays a recorded fight. DeserializeMatchReplay unzips and parses the stored bytes; PlayReplay
 * turns the replay into a MatchStateParam and switches to the Loading state. The home side is
 * always a recorded player. The away side is either an NPC level or a recorded player, chosen by
 * the replay's own type. Each fighter is rebuilt from its template and then given the recorded
 * attributes, and the recorded seed goes to the match. The last call's arguments are stored for
 * PlayAgain and for the end-of-match callback.
 */
using System.IO;
using ICSharpCode.SharpZipLib.GZip;
using Match;
using ProtoBuf;
using message;

/// <summary>
/// Plays a recorded fight again: rebuilds both teams from the replay and runs the match with the
/// recorded seed, so the fight comes out as it did.
/// </summary>
public class ReplayModule : GameModule, IReplay
{
    private IPve mPveModule;
    private IGenerals mGeneralsModule;
    private IMagicWeapon mMagicWeaponModule;
    private IPet mPetModule;

    /// <summary>
    /// These four fields hold the last PlayReplay arguments, for PlayAgain and OnReplayMatchEnd.
    /// </summary>
    private Match_Replay mLastReplay;
    private MatchType mLastType;
    private OnReplayPlayEndCB mLastCb;
    private object mLastParam;

    public ReplayModule(GameModuleManager modmgr) : base(modmgr)
    {
    }

    public override void UpdateModule()
    {
    }

    public override void Start()
    {
        mPveModule = GetModule<IPve>();
        mGeneralsModule = GetModule<IGenerals>();
        mMagicWeaponModule = GetModule<IMagicWeapon>();
        mPetModule = GetModule<IPet>();
    }

    /// <summary>
    /// The server keeps replays as a gzip stream of a protobuf Match_Replay.
    /// </summary>
    public Match_Replay DeserializeMatchReplay(byte[] repllays)
    {
        GZipInputStream gzip = new GZipInputStream(new MemoryStream(repllays));
        MemoryStream data = new MemoryStream();
        byte[] buffer = new byte[4096];
        int len;
        // The whole stream is unzipped into memory in 4096-byte reads until Read returns 0.
        while ((len = gzip.Read(buffer, 0, buffer.Length)) > 0)
        {
            data.Write(buffer, 0, len);
        }
        gzip.Close();
        // The position is rewound to the start because the deserializer reads from the current
        // position, which after the writes is the end.
        data.Position = 0;
        return Serializer.NonGeneric.Deserialize(typeof(Match_Replay), data) as Match_Replay;
    }

    public int PlayReplay(Match_Replay replay, MatchType type, OnReplayPlayEndCB cb, object param = null)
    {
        // Returns -1 and stores nothing when the replay or its home player is missing.
        if (replay == null || replay.home_player == null)
        {
            LogWrapper.LogError("replay has no home player");
            return -1;
        }
        // The arguments are stored before the away side is checked, so PlayAgain repeats even a
        // call that fails later with -1.
        mLastReplay = replay;
        mLastType = type;
        mLastCb = cb;
        mLastParam = param;

        MatchStateParam matchParam = new MatchStateParam(type);
        // The recorded seed, scene, time-out and first mover are copied, so the match runs the
        // same as the recorded one.
        matchParam.mSeed = replay.seed;
        matchParam.SceneName = replay.scene;
        matchParam.mTimeOut = replay.time_out;
        matchParam.mIsHomeFirst = replay.is_home_first == 1;
        matchParam.mUserId = replay.home_player.user_id;
        matchParam.mUserName = replay.home_player.user_name;
        matchParam.mPower = replay.home_player.power;
        matchParam.mHomeTeam = new MatchInputHomeTeam();
        matchParam.mAwayTeam = new MatchInputAwayTeam();
        // The same end handler is used on every call; it reads the stored callback and param.
        matchParam.mCallback = OnReplayMatchEnd;

        Match_PVP_Player_Info home = replay.home_player;
        // The home team gets one round set directly; the away team's round is appended to its
        // round list instead.
        matchParam.mHomeTeam.mRound = GenerateRound(home);
        GenerateAssists(home, matchParam.mHomeTeam.mNormalAssistInfo);
        matchParam.mHomeTeam.mCoupleAssistInfo = GenerateCoupleAssist(home.couple_assist);

        ReplayShowInfo show = new ReplayShowInfo();
        show.mHomeName = home.user_name;
        show.mHomePower = home.power;
        show.mHomeQua = GetMainQua(home);

        // What away_player holds depends on replay.type, not on the type argument: an NPC record
        // for NPC matches, otherwise a recorded player.
        MemoryStream away = new MemoryStream(replay.away_player);
        if (ModuleUtility.IsNpcMatch((MatchType)replay.type))
        {
            Match_Npc_Info npc = Serializer.NonGeneric.Deserialize(typeof(Match_Npc_Info), away) as Match_Npc_Info;
            PveLevelTemplate level = mPveModule.GetPveLevelTemplate(npc.level_id);
            if (level == null)
            {
                LogWrapper.LogError("replay names a pve level that does not exist : " + npc.level_id);
                // The state is not switched when the level is unknown.
                return -1;
            }
            matchParam.mLevelId = npc.level_id;
            matchParam.mTargetName = npc.show_name;
            matchParam.mTargetPower = npc.show_power;
            // An NPC side is built from the level template, so only its shown name and power come
            // from the replay.
            mPveModule.GeneratePveLevelMatchPlayerInfo(level, matchParam.mAwayTeam);
            show.mAwayName = npc.show_name;
            show.mAwayPower = npc.show_power;
        }
        else
        {
            Match_PVP_Player_Info pvp = Serializer.NonGeneric.Deserialize(typeof(Match_PVP_Player_Info), away) as Match_PVP_Player_Info;
            matchParam.mTargetId = pvp.user_id;
            matchParam.mTargetName = pvp.user_name;
            matchParam.mTargetPower = pvp.power;
            matchParam.mAwayTeam.mRounds.Add(GenerateRound(pvp));
            GenerateAssists(pvp, matchParam.mAwayTeam.mNormalAssistInfo);
            matchParam.mAwayTeam.mCoupleAssistInfo = GenerateCoupleAssist(pvp.couple_assist);
            show.mAwayName = pvp.user_name;
            show.mAwayPower = pvp.power;
            show.mAwayQua = GetMainQua(pvp);
        }
        matchParam.mOtherParam = show;

        // Returns 0 once the Loading state is asked for; the fight result arrives later through
        // OnReplayMatchEnd.
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Loading, matchParam);
        return 0;
    }

    public void PlayAgain()
    {
        if (mLastReplay != null)
        {
            PlayReplay(mLastReplay, mLastType, mLastCb, mLastParam);
        }
    }

    private void OnReplayMatchEnd(MatchReturnResult res, Match_Result result, object otherParam)
    {
        ReplayShowInfo show = otherParam as ReplayShowInfo;
        if (mLastCb != null)
        {
            // The stored param is passed back as given to PlayReplay, next to both sides' names,
            // power and main quality.
            mLastCb(res.host_win, show.mHomeQua, show.mHomeName, show.mHomePower, show.mAwayQua, show.mAwayName, show.mAwayPower, mLastParam);
        }
    }

    private int GetMainQua(Match_PVP_Player_Info player)
    {
        // 0 stands for the quality when there is no main player or its template is unknown.
        if (player.main == null || player.main.base_info == null)
        {
            return 0;
        }
        GeneralsTemplate t = mGeneralsModule.GetGeneralsTemplate(player.main.base_info.template_id);
        return t != null ? t.mQua : 0;
    }

    private MatchInputRound GenerateRound(Match_PVP_Player_Info player)
    {
        MatchInputRound round = new MatchInputRound();
        foreach (Match_NormaPlayer_Info p in player.players)
        {
            PlayerInfo info = GeneratePlayerInfo(p);
            // Fighters whose template cannot be found are left out of the round rather than
            // failing the replay.
            if (info != null)
            {
                round.mNormalPlayer.Add(info);
            }
        }
        if (player.main != null)
        {
            round.mMainPlayer = GenerateMainPlayerInfo(player.main);
        }
        return round;
    }

    private void GenerateAssists(Match_PVP_Player_Info player, System.Collections.Generic.List<NormalAssistInfo> assists)
    {
        foreach (Match_PVP_Assist_Normal_Info a in player.normal_assist)
        {
            // Assists with an unknown template are skipped.
            GeneralsTemplate t = mGeneralsModule.GetGeneralsTemplate(a.tempalte_id);
            if (t != null)
            {
                assists.Add(mPveModule.GenerateNormalAssistInfo(t, a.advanced_lev, a.assist_pos));
            }
        }
    }

    private Match.CoupleAssistInfo GenerateCoupleAssist(Match_PVP_Assist_Couple_Info couple)
    {
        if (couple == null)
        {
            return null;
        }
        GeneralsTemplate t = mGeneralsModule.GetGeneralsTemplate(couple.template_id);
        return t != null ? mPveModule.GenerateCoupleAssistInfo(t, couple.lev, couple.train_count) : null;
    }

    private MainPlayerInfo GenerateMainPlayerInfo(Match_MainPlayer_Info main)
    {
        MainPlayerInfo info = new MainPlayerInfo();
        info.mBaseInfo = GeneratePlayerInfo(main.base_info);
        info.mMagicBase = main.magic;
        foreach (Match_MagicWeapon_Info m in main.magic_weapon_info)
        {
            MagicWeaponTemplate mt = mMagicWeaponModule.GetMagicWeaponTemplate(m.template_id);
            // Magic weapons with an unknown template are skipped; a known one gets its skill at
            // the recorded level.
            if (mt != null)
            {
                MagicWeaponInfo magic = new MagicWeaponInfo(mt.mHead, mt.mAvatar, m.template_id, mt.mQua);
                magic.mSkill = new MatchSkill(mGeneralsModule.GetSkillInfo(mt.mMagicWeaponSkill), m.level, magic, 0);
                info.mMagicSkill.Add(magic);
            }
        }
        if (main.pet != null)
        {
            PetTemplate pet = mPetModule.GetPetTemplate(main.pet.template_id);
            if (pet != null)
            {
                info.mPetInfo = new PetInfo();
                info.mPetInfo.mTemplateId = pet.mTemplateId;
                info.mPetInfo.mAvatarName = pet.mAvatar;
                // A skill id of 0 or below means the pet has no such skill, so that skill field is
                // left unset.
                if (main.pet.passive_skill_id > 0)
                {
                    info.mPetInfo.mPassiveSkill = new MatchSkill(mGeneralsModule.GetSkillInfo(main.pet.passive_skill_id), main.pet.passive_skill_lev, null);
                }
                if (main.pet.manual_skill_id > 0)
                {
                    info.mPetInfo.mSkill = new PetManualSkill(pet.mHead, new MatchSkill(mGeneralsModule.GetSkillInfo(main.pet.manual_skill_id), main.pet.manual_skill_lev, null), pet.mQua);
                }
            }
        }
        return info;
    }

    /// <summary>
    /// Skills come from the template; the attributes are the recorded ones, whose fractions were
    /// stored multiplied by 10000.
    /// </summary>
    private PlayerInfo GeneratePlayerInfo(Match_NormaPlayer_Info p)
    {
        if (p == null)
        {
            return null;
        }
        GeneralsTemplate t = mGeneralsModule.GetGeneralsTemplate(p.template_id);
        if (t == null)
        {
            LogWrapper.LogError("replay names a general that does not exist : " + p.template_id);
            return null;
        }
        // Builds the general from its template first, then overwrites the attributes with the
        // recorded values below.
        PlayerInfo info = mPveModule.GeneratePlayerInfoByGeneralsTemplate(t, p.grid_index, 1, -1, 1);
        if (p.normal_magic_weapon_skill_id > 0)
        {
            // The recorded magic weapon skill replaces the template skill with the same id at the
            // recorded level, and only when such a skill exists.
            int index = info.mSkillInfo.mSkills.FindIndex(s => s.mId == p.normal_magic_weapon_skill_id);
            if (index >= 0)
            {
                info.mSkillInfo.mSkills[index] = new MatchSkill(mGeneralsModule.GetSkillInfo(p.normal_magic_weapon_skill_id), p.normal_magic_weapon_skill_level, null, 0);
            }
        }

        PlayerBaseAttrInfo attr = info.mBaseAttr;
        attr.mGridIndex = p.grid_index;
        attr.mMaxHP = p.max_hp;
        // The fighter starts at full health.
        attr.mInitHp = p.max_hp;
        // For example, a stored 1500 becomes 0.15.
        attr.mRoundAddHp = p.round_add_hp / 10000f;
        attr.mAttackValue = p.attack_value;
        attr.mMagicDefenceValue = p.magic_def_value;
        attr.mPhysicalDefenceValue = p.phy_def_value;
        attr.mCrit = p.crit;
        attr.mAntiCrit = p.anti_crit;
        attr.mParry = p.parry;
        attr.mMiss = p.miss;
        attr.mFinalDamage = p.final_damage;
        attr.mFinalMissDamage = p.final_miss_damage;
        attr.mHitAdd = p.hit_add;
        attr.mMonsterAddDamage = p.monster_add_damage / 10000f;
        attr.mGodAddDamage = p.god_add_damage / 10000f;
        attr.mBuddhaAddDamage = p.buddha_add_damage / 10000f;
        attr.mNeutralAddDamage = p.neutral_add_damage / 10000f;
        attr.mMonsterReduceDamage = p.monster_reduce_damage / 10000f;
        attr.mGodReduceDamage = p.god_reduce_damage / 10000f;
        attr.mBuddhaReduceDamage = p.buddha_reduce_damage / 10000f;
        attr.mNeutralReduceDamage = p.neutral_reduce_damage / 10000f;
        attr.mPhyAddDamage = p.phy_add_damage / 10000f;
        attr.mMagicAddDamage = p.magic_add_damage / 10000f;
        attr.mPhyReduceDamage = p.phy_reduce_damage / 10000f;
        attr.mMagicReduceDamage = p.magic_reduce_damage / 10000f;
        attr.mAddDamage = p.add_damage / 10000f;
        attr.mReduceDamage = p.reduce_damage / 10000f;
        attr.mKillRecoverHp = p.kill_recover_hp / 10000f;
        // The lists are cleared before filling, so none of the template's values are mixed in with
        // the recorded ones.
        attr.mHpAddDamage.Clear();
        foreach (int v in p.hp_add_damage)
        {
            attr.mHpAddDamage.Add(v / 10000f);
        }
        attr.mHpReduceDamage.Clear();
        foreach (int v in p.hp_reduce_damage)
        {
            attr.mHpReduceDamage.Add(v / 10000f);
        }
        attr.mLowHpAddDamage = p.low_hp_add_damage / 10000f;
        attr.mHighHpAddDamage = p.high_hp_add_damage / 10000f;
        attr.mLowHpReduceDamage = p.low_hp_reduce_damage / 10000f;
        attr.mHighHpReduceDamage = p.high_hp_reduce_damage / 10000f;
        attr.mUseSkillAddBuff.Clear();
        // Buff ids are copied as they are, with no scaling.
        foreach (int b in p.use_skill_add_buff)
        {
            attr.mUseSkillAddBuff.Add(b);
        }
        attr.mFightAddBuff.Clear();
        foreach (int b in p.fight_add_buff)
        {
            attr.mFightAddBuff.Add(b);
        }
        attr.mDamageToHp = p.damage_to_hp / 10000f;
        attr.mBeAttackLowHpAddDamage.Clear();
        foreach (int v in p.be_attack_lowHp_add_damage)
        {
            attr.mBeAttackLowHpAddDamage.Add(v / 10000f);
        }
        attr.mOnDeadDamage = p.on_dead_damage / 10000f;
        attr.mOnDeadAddHp = p.on_dead_add_hp / 10000f;
        return info;
    }
}
