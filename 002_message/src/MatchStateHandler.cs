/*
 * Sets up and tears down the battle state. MatchStateParam carries the match type, teams, players
 * and options. SetParam fills in its play speed and auto-battle flag from local settings for each
 * match type, and EnterState hands it to the scene's match logic and to the battle panel before
 * entering the match scene. LeaveState undoes that work: it closes views, destroys the text pool,
 * leaves the scene, resets time scale and re-enables effects. mParam is the state these calls
 * share, so SetParam must run before EnterState. Init must run before both EnterState and
 * LeaveState, because they fetch the battle panel by the tag it registers.
 */
using ArtSharedDll;
using Match;
using System;
using UnityEngine;

public class MatchStateHandler : GameStateHandlerBase
{
    /// <summary>
    /// Set by SetParam and read by EnterState and LeaveState. It stays null until SetParam receives
    /// a MatchStateParam, so calling EnterState first throws on its first read.
    /// </summary>
    MatchStateParam mParam;

    public override void Init()
    {
        // Controllers are registered under view tags. EnterState and LeaveState fetch the battle
        // panel back by GameViewTag.battle, so that tag must stay registered as a
        // BattlePanelController or their as-casts yield null.
        RegistControllerHandler(new BattlePanelController(), GameViewTag.battle);
        RegistControllerHandler(new BattlePauseController(), GameViewTag.battlePause);
        RegistControllerHandler(new MatchStoryController(), GameViewTag.matchStory);
    }

    public override void SetParam(object param)
    {
        // The as-cast gives null for any other type, and the next line then throws
        // NullReferenceException, so callers must pass a MatchStateParam.
        mParam = param as MatchStateParam;
        
        // Normal PVE reads its own pair of settings, while every other type picks a slot in
        // pveSpeeds and, for some types, in pveAutos. Types the switch does not list, such as the
        // replay and exploring types, keep whatever speed and auto flag the caller put on the
        // param.
        if (mParam.mType == MatchType.MT_NormalPve)
        {
            mParam.mAutoBattle = GameLocalSetting.PVEAuto;

            // Only a stored value of exactly 2 selects double speed; 0, 1, 3 or any other value
            // falls back to 1x.
            if (GameLocalSetting.PVESpeed == 2)
                mParam.mPlaySpeed = BattlePlaySpeed.Speed_2x;
            else
                mParam.mPlaySpeed = BattlePlaySpeed.Speed_1x;
        }
        else
        {
            switch (mParam.mType)
            {
                // Arena, snatch-treasure and friend-challenge set speed only, so mAutoBattle stays
                // as the caller set it. The switch fixes the indices: pveSpeeds needs at least 10
                // entries and pveAutos at least 7, or indexing throws IndexOutOfRangeException.
                case MatchType.MT_Arena:
                    SetParamPlaySpeed(GameLocalSetting.pveSpeeds[0]);
                    break;
                case MatchType.MT_SnatchTreasure_User:
                case MatchType.MT_SnatchTreasure_Npc:
                    SetParamPlaySpeed(GameLocalSetting.pveSpeeds[1]);
                    break;
                case MatchType.MT_MoneySpinner://金钱树
                case MatchType.MT_ExpPanda://经验熊猫
                case MatchType.MT_ExpTreasure://经验宝物
                    SetParamPlaySpeed(GameLocalSetting.pveSpeeds[2]);
                    mParam.mAutoBattle = GameLocalSetting.pveAutos[0];
                    break;

                // Both tower kinds share speed slot 3 and auto slot 1. For example, with
                // pveSpeeds[3] == 2 and pveAutos[1] == true, a tower match ends up at Speed_2x
                // with auto battle on.
                case MatchType.MT_TowerNormal:
                case MatchType.MT_TowerMystic:
                    SetParamPlaySpeed(GameLocalSetting.pveSpeeds[3]);
                    mParam.mAutoBattle = GameLocalSetting.pveAutos[1];
                    break;
                case MatchType.MT_WorldBoss:
                    SetParamPlaySpeed(GameLocalSetting.pveSpeeds[4]);
                    mParam.mAutoBattle = GameLocalSetting.pveAutos[2];
                    break;
                case MatchType.MT_MagicWeaponDuplicate:
                    SetParamPlaySpeed(GameLocalSetting.pveSpeeds[5]);
                    mParam.mAutoBattle = GameLocalSetting.pveAutos[3];
                    break;
                case MatchType.MT_FriendChallenge:
                    SetParamPlaySpeed(GameLocalSetting.pveSpeeds[6]);
                    break;
                case MatchType.MT_FactionDuplicate:
                    SetParamPlaySpeed(GameLocalSetting.pveSpeeds[7]);
                    mParam.mAutoBattle = GameLocalSetting.pveAutos[4];
                    break;
                case MatchType.MT_CatchMonsterDuplicate:
                    SetParamPlaySpeed(GameLocalSetting.pveSpeeds[8]);
                    mParam.mAutoBattle = GameLocalSetting.pveAutos[5];
                    break;
                case MatchType.MT_PetDuplicate:
                    SetParamPlaySpeed(GameLocalSetting.pveSpeeds[9]);
                    mParam.mAutoBattle = GameLocalSetting.pveAutos[6];
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Applies the same rule as the normal PVE branch: 2 maps to Speed_2x and anything else to
    /// Speed_1x. It writes straight into mParam, so it must only run after mParam is assigned.
    /// </summary>
    private void SetParamPlaySpeed(int settingSpeed)
    {
        if (settingSpeed == 2)
            mParam.mPlaySpeed = BattlePlaySpeed.Speed_2x;
        else
            mParam.mPlaySpeed = BattlePlaySpeed.Speed_1x;
    }

    /// <summary>
    /// Returns the same object SetParam stored, including the speed and auto values SetParam
    /// overwrote, or null before SetParam has run.
    /// </summary>
    public override object GetParam()
    {
        return this.mParam;
    }

    /// <summary>
    /// 强制卸载战斗图集
    /// </summary>
    private void ForceUnloadResource()
    {
        // Resources.FindObjectsOfTypeAll also returns loaded textures that are in no scene, so the
        // scan covers every Texture2D in memory. The loop unloads only the first texture whose
        // name matches case-insensitively, then stops. The elapsed real time in seconds is logged
        // whether or not any texture matched.
        float startTime = Time.realtimeSinceStartup;

        Texture2D[] allTexture = Resources.FindObjectsOfTypeAll<Texture2D>();
        for (int i = 0; i < allTexture.Length; i++)
        {
            if (allTexture[i].name.Equals("CommonAtlas", StringComparison.OrdinalIgnoreCase))
            {
                Resources.UnloadAsset(allTexture[i]);
                LogWrapper.LogInfo("force unload " + allTexture[i].name);
                break;
            }
        }

        LogWrapper.LogInfo("force unload time " + (Time.realtimeSinceStartup - startTime));
    }

    public override void EnterState()
    {
        // Effects are switched off when EnableSuperSpeed is set, and LeaveState sets EnableEffect
        // back to true unconditionally.
        ArtSharedDll.EffectFactory.EnableEffect = !mParam.EnableSuperSpeed;
        ForceUnloadResource();

        LogWrapper.LogCritical("match level id : " + mParam.mLevelId);

        // Assumes the current scene manager is a MatchSceneManager; otherwise the cast gives null
        // and the next call throws.
        MatchSceneManager matchSceneManager = GameApp.Inst.CurrSceneMgr as MatchSceneManager;

        // The match logic is initialised with the param and round 0 is played before the battle
        // panel is given the param and activated, and before the match scene is entered.
        matchSceneManager._Logic.Init(mParam);
        matchSceneManager._Logic.PlayRound(0);
        BattlePanelController battlePanelController = GetRegistController(GameViewTag.battle) as BattlePanelController;
        battlePanelController.SetParam(mParam);
        battlePanelController.SetViewActive(true);
        matchSceneManager.EnterMatchScene(mParam.mType, mParam.mMatchStartAtStage, mParam.mLevelId, false);

        // The text pool is bound to the scene's loading text object here, and LeaveState destroys
        // it before leaving the match scene.
        TextPoolManager.Inst.Init(matchSceneManager.textLoading.GetUIGameObject());

    }

    public override void LeaveState()
    {
        // Views are closed first, then the text pool is destroyed and the scene is left, and only
        // after that is the battle panel deactivated.
        controllerRegister.CloseAllView();

        GameApp.Inst.globalControllerRegister.CloseAllView(GameViewTag.gameBusy);

        TextPoolManager.Inst.Destroy();
        MatchSceneManager matchSceneManager = GameApp.Inst.CurrSceneMgr as MatchSceneManager;
        matchSceneManager.LeaveMatchScene();

        BattlePanelController battlePanelController = GetRegistController(GameViewTag.battle) as BattlePanelController;
        battlePanelController.SetViewActive(false);

        // Resets the global time scale to 1 so that later states run at normal speed, whatever
        // value was set during the match.
        Time.timeScale = 1.0f;

        // Clears skill effects and unloads unused assets, then re-enables the effects that
        // EnterState may have switched off for super speed.
        GameApp.Inst.DefaultSkillFxMgr.Clear();
        ResourceManager.UnloadUnusedAssets();
        ArtSharedDll.EffectFactory.EnableEffect = true;
    }
}

/// <summary>
/// The match type is fixed at construction because its setter is private. Both team inputs are
/// created eagerly, so they are non-null unless someone replaces them.
/// </summary>
public class MatchStateParam
{
    public const string DefaultLoadingBG = "shengli";

    public string loadingText;
    public string loadingBg = DefaultLoadingBG;

    public object mOtherParam;

    public bool EnableSuperSpeed;

    public Match.MatchInputHomeTeam mHomeTeam = new Match.MatchInputHomeTeam();
    public Match.MatchInputAwayTeam mAwayTeam = new Match.MatchInputAwayTeam();

    public CatchMonsterDuplicateSceneType mBuffType = CatchMonsterDuplicateSceneType.CMDST_None;

    /// <summary>
    /// Defaults to normal PVE, the home side, home moving first and mCatch100 off; other properties
    /// keep their type defaults until set.
    /// </summary>
    public MatchStateParam(MatchType type = MatchType.MT_NormalPve)
    {
        mType = type;
        mIsHome = true;
        mCatch100 = false;
        mIsHomeFirst = true;
    }

    public string SceneName
    {
        get;
        set;
    }
    public int mSeed
    {
        get;
        set;
    }
    public int mTimeOut
    {
        get;
        set;
    }
    public string mBGM
    {
        get;
        set;
    }
    public int mLevelId
    {
        get;
        set;
    }
    //Home
    public long mUserId
    {
        get;
        set;
    }
    public int mPower
    {
        get;
        set;
    }
    public int mHomeStar
    {
        get;
        set;
    }
    public string mUserName
    {
        get;
        set;
    }
    //Away
    public long mTargetId
    {
        get;
        set;
    }
    public int mTargetPower
    {
        get;
        set;
    }
    public int mTargetStar
    {
        get;
        set;
    }
    public string mTargetName
    {
        get;
        set;
    }

    /// <summary>
    /// Only the constructor sets this, and SetParam's settings lookup and the three classification
    /// properties below all branch on it.
    /// </summary>
    public MatchType mType
    {
        get;
        private set;
    }

    /// <summary>
    /// 引导战斗才有用
    /// </summary>
    public bool ignoreNonGuideMatchStory
    {
        get;
        set;
    }

    public bool mCatch100
    {
        get;
        set;
    }

    public int mMatchStartAtStage
    {
        get;
        set;
    }

    public OnMatchEnd mCallback
    {
        get;
        set;
    }

    public bool mIsHome
    {
        get;
        set;
    }

    public bool mIsHomeFirst
    {
        get;
        set;
    }

    public bool mAutoBattle
    {
        get;
        set;
    }

    public BattlePlaySpeed mPlaySpeed
    {
        get;
        set;
    }

    /// <summary>
    /// Derived from mType alone; the private setter discards any value. It covers the same types as
    /// IsPVP plus MT_ExploringPVE and MT_ExploringPVEReply.
    /// </summary>
    public bool IsAutoOnly
    {
        get
        {
            switch (mType)
            {
                //竞技场
                case MatchType.MT_Arena://竞技场
                case MatchType.MT_SnatchTreasure_User://夺宝
                case MatchType.MT_SnatchTreasure_Npc://夺宝（野怪）
                case MatchType.MT_ReplayArenaLog://竞技场回放挑战
                case MatchType.MT_ReplayArenaChallenge://竞技场回放
                case MatchType.MT_ReplaySnatchTreasureLog://夺宝回放记录
                case MatchType.MT_ReplaySnatchTreasureNpcChallenge://夺宝回放mt_野怪挑战
                case MatchType.MT_ReplaySnatchTreasureUserChallenge://夺宝回放挑战
                case MatchType.MT_ReplayShare://分享
                case MatchType.MT_FriendChallenge://好友对战
                case MatchType.MT_ExploringPVP:
                case MatchType.MT_ExploringPVE:
                case MatchType.MT_ExploringPVPReply:
                case MatchType.MT_ExploringPVEReply:
				case MatchType.MT_ExploringPVPReportReplay:
					return true;
            }
            return false;
        }
        private set
        {
        }
    }

    /// <summary>
    /// Differs from IsAutoOnly only by leaving out the two exploring PVE types; replays of PVP
    /// battles also count as PVP here.
    /// </summary>
    public bool IsPVP
    {
        get
        {
            switch (mType)
            {
                case MatchType.MT_Arena://竞技场
                case MatchType.MT_SnatchTreasure_User://夺宝
                case MatchType.MT_SnatchTreasure_Npc://夺宝（野怪）
                case MatchType.MT_ReplayArenaLog://竞技场回放挑战
                case MatchType.MT_ReplayArenaChallenge://竞技场回放
                case MatchType.MT_ReplaySnatchTreasureLog://夺宝回放记录
                case MatchType.MT_ReplaySnatchTreasureNpcChallenge://夺宝回放mt_野怪挑战
                case MatchType.MT_ReplaySnatchTreasureUserChallenge://夺宝回放挑战
                case MatchType.MT_ReplayShare://分享
                case MatchType.MT_FriendChallenge://好友对战
                case MatchType.MT_ExploringPVP:
                case MatchType.MT_ExploringPVPReply:
				case MatchType.MT_ExploringPVPReportReplay:
					return true;
            }
            return false;
        }
        private set
        {
        }
    }

    /// <summary>
    /// Read-only. It is true for the six arena, snatch-treasure and share replay types and for the
    /// three exploring reply types; MT_ExploringPVEReply is a replay here while IsPVP treats it as
    /// non-PVP.
    /// </summary>
    public bool IsReplay
    {
        get
        {
            switch (mType)
            {
                case MatchType.MT_ReplayArenaLog:
                case MatchType.MT_ReplayArenaChallenge:
                case MatchType.MT_ReplaySnatchTreasureLog:
                case MatchType.MT_ReplaySnatchTreasureNpcChallenge:
                case MatchType.MT_ReplaySnatchTreasureUserChallenge:
                case MatchType.MT_ReplayShare:
                case MatchType.MT_ExploringPVPReply:
                case MatchType.MT_ExploringPVEReply:
				case MatchType.MT_ExploringPVPReportReplay:
					return true;
            }
            return false;
        }
    }
}
