/*
 * Builds the fixed match setup for the guide battle: one home round with a general, a main player,
 * magic weapons and a pet, three away rounds of five generals each, and three home reinforcement
 * rounds. CreateGuildMatchParam is the entry point. It fills a MatchStateParam with fixed settings
 * and then calls the generators, each of which turns GeneralGridPair entries into Match.PlayerInfo
 * objects through GenerateMatchPlayerInfo. Every stat comes from a general template looked up
 * through the module manager and is computed at level 1. Each player is placed on the grid cell
 * named by its pair.
 */
using ArtSharedDll;
using Match;
using System.Collections.Generic;

public class ShowMatchData
{
	/// <summary>
	/// Copied into mLevelId by CreateGuildMatchParam.
	/// </summary>
	public const int GuideMatchLevelId = 999999;
	public const string GuideMatchSceneName = "tianting";
	public const BGM GuidBGM = BGM.Battle_rexue_1;

    //武将对应的方格
    public class GeneralGridPair
    {
        /// <summary>
        /// Template id that GenerateMatchPlayerInfo looks up in IGenerals.
        /// </summary>
        public int genId;
        /// <summary>
        /// Copied into mBaseAttr.mGridIndex as the cell the player stands on.
        /// </summary>
        public int gridId;

        public GeneralGridPair(int gen, int grid)
        {
            genId = gen;
            gridId = grid;
        }
    }

    /// <summary>
    /// Each entry becomes one normal player of the single home round.
    /// </summary>
    public static List<GeneralGridPair> HomeGenerals = new List<GeneralGridPair>()
	{
        new GeneralGridPair(40002, 8)
	};
    /// <summary>
    /// GenerateMainPlayerInfo picks one of these two by the user's main card sex, and both use cell
    /// 5.
    /// </summary>
    public static GeneralGridPair HomeMaleMainPlayer = new GeneralGridPair(40001, 5);
    public static GeneralGridPair HomeFemaleMainPlayer = new GeneralGridPair(40000, 5);

	//不管玩家性别，三轮援军是按以下顺序出现
    public static GeneralGridPair HomeRound1Reinforce = new GeneralGridPair(40004, 3);
    public static GeneralGridPair HomeRound2Reinforce = new GeneralGridPair(40003, 1);
    public static GeneralGridPair HomeRound3Reinforce = new GeneralGridPair(40005, 2);

    /// <summary>
    /// Each away list becomes one MatchInputRound, appended to mAwayTeam.mRounds in the order 1, 2,
    /// 3.
    /// </summary>
    public static List<GeneralGridPair> AwayRound1Generals = new List<GeneralGridPair>()
	{
        new GeneralGridPair(40006, 1), new GeneralGridPair(40007, 3), new GeneralGridPair(40008, 5), 
        new GeneralGridPair(40009, 7), new GeneralGridPair(40010, 9),
	};
    public static List<GeneralGridPair> AwayRound2Generals = new List<GeneralGridPair>()
	{
        new GeneralGridPair(40011, 1), new GeneralGridPair(40012, 3), new GeneralGridPair(40013, 5), 
        new GeneralGridPair(40014, 7), new GeneralGridPair(40015, 9),
	};
    public static List<GeneralGridPair> AwayRound3Generals = new List<GeneralGridPair>()
	{
        new GeneralGridPair(40016, 1), new GeneralGridPair(40017, 3), new GeneralGridPair(40018, 5), 
        new GeneralGridPair(40019, 7), new GeneralGridPair(40020, 9),
	};

    /// <summary>
    /// Magic weapon template ids for the main player, each built at level 1; any id without a
    /// template is skipped.
    /// </summary>
    public static int HomeMainPlayerMagicWeapon1Id = 9001;
    public static int HomeMainPlayerMagicWeapon2Id = 9002;
    public static int HomeMainPlayerMagicWeapon3Id = 9004;
    /// <summary>
    /// Pet template id; if no template exists, mPetInfo is left null.
    /// </summary>
    public static int HomePetId = 999;
    /// <summary>
    /// The one general whose PlayerInfo gets a card drop; it is also the first general of away
    /// round 1.
    /// </summary>
    public static int AwayCatchId = 40006;

    /// <summary>
    /// Builds a new MatchStateParam on each call and stores matchEndCallback as its mCallback. Away
    /// rounds are appended, so the order of the three GenerateAwayPlayerInfo calls fixes the round
    /// order.
    /// </summary>
    public static MatchStateParam CreateGuildMatchParam(OnMatchEnd matchEndCallback)
	{
		MatchStateParam mateParam = new MatchStateParam(MatchType.MT_GuideShow);
		mateParam.mSeed = 0;
		mateParam.mCallback = matchEndCallback;
		mateParam.SceneName = GuideMatchSceneName;
		// 24 * 3600 = 86400.
		mateParam.mTimeOut = 24 * 3600;
        mateParam.mAutoBattle = false;
		mateParam.mLevelId = GuideMatchLevelId;
        mateParam.mPlaySpeed = BattlePlaySpeed.Speed_1x;
        // The music is passed as the enum's name string.
        mateParam.mBGM = GuidBGM.ToString();
        mateParam.mCatch100 = true;

        GenerateHomePlayerInfo(mateParam.mHomeTeam);

		//电脑生成的比赛信息
        GenerateAwayPlayerInfo(mateParam.mAwayTeam, AwayRound1Generals);
        GenerateAwayPlayerInfo(mateParam.mAwayTeam, AwayRound2Generals);
        GenerateAwayPlayerInfo(mateParam.mAwayTeam, AwayRound3Generals);

		Match.MatchInputHomeTeam tmpHomeInfo = mateParam.mHomeTeam;
        // One list per reinforcement round; each pair holds a player and a float.
        List<KeyValuePair<Match.PlayerInfo, float>>[] reinforces = new List<KeyValuePair<Match.PlayerInfo, float>>[3]
		{ 
			new List<KeyValuePair<PlayerInfo, float>>(), 
			new List<KeyValuePair<PlayerInfo, float>>(), 
			new List<KeyValuePair<PlayerInfo, float>>() 
		};
		// The array is assigned before it is filled, and the Add calls below write into the same
		// lists it holds.
		tmpHomeInfo.mReinforcePlayerList = reinforces;
		//玩家准备的援军信息
        reinforces[0].Add(new KeyValuePair<Match.PlayerInfo, float>(GenerateMatchPlayerInfo(HomeRound1Reinforce), 0.3f));
        reinforces[1].Add(new KeyValuePair<Match.PlayerInfo, float>(GenerateMatchPlayerInfo(HomeRound2Reinforce), 1.0f));
        reinforces[2].Add(new KeyValuePair<Match.PlayerInfo, float>(GenerateMatchPlayerInfo(HomeRound3Reinforce), 1.0f));
		return mateParam;
	}

    /// <summary>
    /// Adds each HomeGenerals entry to the home round's normal players, then sets that round's main
    /// player.
    /// </summary>
    private static void GenerateHomePlayerInfo(MatchInputHomeTeam infos)
    {
		//玩家布阵的人

        foreach (var item in HomeGenerals)
        {   
            Match.PlayerInfo tmpAwayPlayer = GenerateMatchPlayerInfo(item);
            infos.mRound.mNormalPlayer.Add(tmpAwayPlayer);
        }

		infos.mRound.mMainPlayer = GenerateMainPlayerInfo();
    }

    /// <summary>
    /// Builds a new round from the list and appends it, so the call order sets the round order.
    /// </summary>
    private static void GenerateAwayPlayerInfo(MatchInputAwayTeam infos, List<GeneralGridPair> roundGenerals)
    {
		Match.MatchInputRound roundInfo = new Match.MatchInputRound();
        foreach (var item in roundGenerals)
        {
            Match.PlayerInfo tmpAwayPlayer = GenerateMatchPlayerInfo(item);
			roundInfo.mNormalPlayer.Add(tmpAwayPlayer);
        }
		infos.mRounds.Add(roundInfo);
    }

    /// <summary>
    /// Returns a new PlayerInfo for the pair's general. All derived attributes pass 1 as their
    /// first Calc argument. tmp.genId must resolve to a template, because its fields are read
    /// directly.
    /// </summary>
    private static Match.PlayerInfo GenerateMatchPlayerInfo(GeneralGridPair tmp)
    {
		Match.PlayerInfo matachPlayerInfo = new Match.PlayerInfo();

        var generalsModel = GameApp.Inst.ModuleMgr.GetModule<IGenerals>();
        GeneralsTemplate tmpGeneralsTemp = generalsModel.GetGeneralsTemplate(tmp.genId);
        matachPlayerInfo.mBaseAttr.mTemplateId = tmpGeneralsTemp.mTemplateId;
        matachPlayerInfo.mBaseAttr.mName = tmpGeneralsTemp.mName;
        // mId takes the template id, so two players of the same general share it.
        matachPlayerInfo.mBaseAttr.mId = tmpGeneralsTemp.mTemplateId;
        matachPlayerInfo.mBaseAttr.mMaxHP = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerMaxHp(1, tmpGeneralsTemp, tmpGeneralsTemp.mCaptainValue);
        // Players start at full HP.
        matachPlayerInfo.mBaseAttr.mInitHp = matachPlayerInfo.mBaseAttr.mMaxHP;
        matachPlayerInfo.mBaseAttr.mAttackValue = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerAttackAttr(1, tmpGeneralsTemp, tmpGeneralsTemp.mForceValue, tmpGeneralsTemp.mMagicValue);
        matachPlayerInfo.mBaseAttr.mMagicDefenceValue = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerMagicDefenceAttr(1, tmpGeneralsTemp, tmpGeneralsTemp.mMagicValue);
        matachPlayerInfo.mBaseAttr.mPhysicalDefenceValue = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerPhySicalDefenceAttr(1, tmpGeneralsTemp, tmpGeneralsTemp.mForceValue);
        matachPlayerInfo.mBaseAttr.mPosType = tmpGeneralsTemp.mPos;
        matachPlayerInfo.mBaseAttr.mCrit = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerCritAttr(1, tmpGeneralsTemp);
        matachPlayerInfo.mBaseAttr.mAntiCrit = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerAntiCritAttr(1, tmpGeneralsTemp);
        matachPlayerInfo.mBaseAttr.mParry = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerParryAttr(1, tmpGeneralsTemp);
        matachPlayerInfo.mBaseAttr.mMiss = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerMissAttr(1, tmpGeneralsTemp);
        matachPlayerInfo.mBaseAttr.mFinalDamage = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerFinalDamageAttr(1, tmpGeneralsTemp);
        matachPlayerInfo.mBaseAttr.mFinalMissDamage = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerFinalMissDamageAttr(1, tmpGeneralsTemp);
        matachPlayerInfo.mBaseAttr.mHitAdd = GeneralsAttrToMatchPlayerAttrFunc.CalcPlayerHitAddAttr(1, tmpGeneralsTemp);
        matachPlayerInfo.mBaseAttr.mRoundAddHp = tmpGeneralsTemp.mRoundAddHp;
        matachPlayerInfo.mBaseAttr.mRace = tmpGeneralsTemp.mRace;
        matachPlayerInfo.mBaseAttr.mSex = tmpGeneralsTemp.mSex;
        matachPlayerInfo.mBaseAttr.mAttackDist = tmpGeneralsTemp.mAttackDis;
        matachPlayerInfo.mBaseAttr.mAttackCD = tmpGeneralsTemp.mAttackCd;
        // The grid cell comes from the pair, not from the template.
        matachPlayerInfo.mBaseAttr.mGridIndex = tmp.gridId;

        MagicWeaponTemplate magic = GameApp.Inst.ModuleMgr.GetModule<IMagicWeapon>().GetMagicWeaponTemplate(tmpGeneralsTemp.mMagicWeapon);

        // Skill ids with no SkillInfo are dropped instead of failing the build.
        foreach (int tmpSkill in tmpGeneralsTemp.mSkills)
        {
            SkillInfo skillInfo = generalsModel.GetSkillInfo((int)tmpSkill);
            if (skillInfo == null)
            {
                continue;//此处为服务器脏数据添加，不添加任何技能
            }

            MatchSkill tmpMatchSkill = new MatchSkill(skillInfo, 1, null);
            matachPlayerInfo.mSkillInfo.mSkills.Add(tmpMatchSkill);
        }

        // Every loop id goes into mSkillCycle, even when its SkillInfo is missing. A MatchSkill is
        // added only when no existing one has a matching mId, so a repeated id adds at most one
        // MatchSkill.
        foreach (int tmpCycle in tmpGeneralsTemp.mSkillLoop)
        {
            matachPlayerInfo.mSkillInfo.mSkillCycle.Add(tmpCycle);
            if (matachPlayerInfo.mSkillInfo.mSkills.Find((p) => { return p.mId == tmpCycle; }) == null)
            {
                SkillInfo skillInfo = generalsModel.GetSkillInfo((int)tmpCycle);
                if (skillInfo == null)
                {
                    continue;//此处为服务器脏数据添加，不添加任何技能
                }
                MatchSkill tmpMatchSkill = new MatchSkill(skillInfo, 1, null);
                matachPlayerInfo.mSkillInfo.mSkills.Add(tmpMatchSkill);
            }
        }

		matachPlayerInfo.mBaseAttr.mAvatarName = tmpGeneralsTemp.mAvatar;
		matachPlayerInfo.mBaseAttr.mRangeFlag = tmpGeneralsTemp.mRangeFlag;
		matachPlayerInfo.mBaseAttr.mControlFalg = tmpGeneralsTemp.mControlFalg;

        // The drop is matched on genId, so it applies wherever this general appears.
        if (tmp.genId == AwayCatchId)
        {
            matachPlayerInfo.mDropInfo = new PlayerDropInfo();
            matachPlayerInfo.mDropInfo.mDropType = PlayerDropType.PDT_Card;
            matachPlayerInfo.mDropInfo.mKillParam = 10000;
            matachPlayerInfo.mDropInfo.mTemplateId = 1063;
        }

		return matachPlayerInfo;
    }
    /// <summary>
    /// Builds the main player's base info from the male or female pair, then adds up to three magic
    /// weapons and a pet.
    /// </summary>
    private static MainPlayerInfo GenerateMainPlayerInfo()
    {
        MainPlayerInfo mainPlayerInfo = new MainPlayerInfo();
        GeneralsCard userCard = GameApp.Inst.ModuleMgr.GetModule<IUser>().mUserInfo.mMainGeneralsCard;
        // Every value other than GS_Male gives the female main player.
        if (userCard.mSex == GeneralsSex.GS_Male)
        {
            mainPlayerInfo.mBaseInfo = GenerateMatchPlayerInfo(HomeMaleMainPlayer);
        }
        else
        {
            mainPlayerInfo.mBaseInfo = GenerateMatchPlayerInfo(HomeFemaleMainPlayer);
        }
		mainPlayerInfo.mMagicBase = 0;

        // Each weapon is added only when its template exists, so mMagicSkill ends up holding zero
        // to three entries, in the order 1, 2, 3.
        MagicWeaponInfo magic1 = generateMagicSkillInfo(HomeMainPlayerMagicWeapon1Id, 1);
        if (magic1 != null)
        {
            mainPlayerInfo.mMagicSkill.Add(magic1);
        }
        MagicWeaponInfo magic2 = generateMagicSkillInfo(HomeMainPlayerMagicWeapon2Id, 1);
        if (magic2 != null)
        {
            mainPlayerInfo.mMagicSkill.Add(magic2);
        }
        MagicWeaponInfo magic3 = generateMagicSkillInfo(HomeMainPlayerMagicWeapon3Id, 1);
        if (magic3 != null)
        {
            mainPlayerInfo.mMagicSkill.Add(magic3);
        }

        GeneratePetInfo(mainPlayerInfo);

        return mainPlayerInfo;
    }

    /// <summary>
    /// Returns null for an unknown template id. Otherwise it wraps the weapon's skill at level lev
    /// and passes magicInfo as the third MatchSkill argument, which the general and pet skills
    /// leave null.
    /// </summary>
    private static MagicWeaponInfo generateMagicSkillInfo(int magicWeaponTemplateId, int lev)
    {
        MagicWeaponTemplate info = GameApp.Inst.ModuleMgr.GetModule<IMagicWeapon>().GetMagicWeaponTemplate(magicWeaponTemplateId);
        if (info != null)
        {
            var skillInfo = GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetSkillInfo(info.mMagicWeaponSkill);
            MagicWeaponInfo magicInfo = new MagicWeaponInfo(info.mHead, info.mAvatar, magicWeaponTemplateId, info.mQua);
            magicInfo.mSkill = new MatchSkill(skillInfo, lev, magicInfo);
            return magicInfo;
        }
        return null;
    }

    /// <summary>
    /// A missing pet template sets mPetInfo to null. Otherwise both pet skills are built at level
    /// 1, and the manual skill is wrapped with the pet's head and quality.
    /// </summary>
    private static void GeneratePetInfo(MainPlayerInfo info)
    {
        IPet pm = GameApp.Inst.ModuleMgr.GetModule<IPet>();
        PetTemplate pet = pm.GetPetTemplate(HomePetId);
        if (pet == null)
        {
            info.mPetInfo = null;
            return;
        }
        info.mPetInfo = new PetInfo();
        info.mPetInfo.mTemplateId = pet.mTemplateId;
        info.mPetInfo.mAvatarName = pet.mAvatar;

        info.mPetInfo.mPassiveSkill = new MatchSkill(GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetSkillInfo(pet.mPassiveSkillId), 1, null);
        info.mPetInfo.mSkill = new PetManualSkill(pet.mHead, new MatchSkill(GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetSkillInfo(pet.mManualSkillId), 1, null), pet.mQua);
    }
}
