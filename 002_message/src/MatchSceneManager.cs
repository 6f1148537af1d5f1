/*
 * Runs the visible side of a match. LoadAsset gathers every resource name the match can need into
 * deduplicated sets, loads them into the shared DefaultSkillFxMgr pool and then switches to the
 * Match state. InitAvatarController builds an AvatarController for each logic player and stores it
 * in one of two arrays indexed by grid slot. EnterBattleField moves the stage, tweens the avatars
 * in, runs the guide dialogues and then calls BeginFight and sets Initialized, which is the flag
 * that lets FixedUpdate tick the logic and the avatars. Between rounds, PlayNext frees dead
 * players, swaps the away team's per-round resources using the sets LoadAsset recorded, and runs
 * EnterBattleField again. mActiveTweens is shared state: SetPause and StopAvatarTweens reach every
 * running march-in tween through it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Match;
using Prime31.GoKitLite;
using ArtSharedDll;
using UnityExtension;

public class MatchSceneManager : SceneManagerBase
{
    /// <summary>
    /// March-in speed in local x units per second. A 12-unit walk takes 12 / 6 = 2 seconds. It also
    /// turns a run time back into a distance when SetupAvatarMarchIn places the point where an
    /// avatar starts running after its Enter clip.
    /// </summary>
    public const float MARCH_IN_AVATAR_SPEED = 6f;

    /// <summary>
    /// Optional dialogue component. When it is null, EnterBattleField skips both dialogue calls and
    /// starts the fight as soon as the march-in is done.
    /// </summary>
    public GuideOnRoundStart guideRoundStart;
    public RoundEndDialogue roundEndDialogue;
    /// <summary>
    /// Supplies the background parent, the battlefield root, the camera, and the start and default
    /// positions for each side and slot.
    /// </summary>
    public AssetSpawner _positionIndicator;

    /// <summary>
    /// Loaded on first read from a path that includes GameConfigData.i18nDataPath, then cached. If
    /// the load yields nothing of type MatchStoryAsset, the field stays null and the next read
    /// tries again.
    /// </summary>
    public MatchStoryAsset matchStory
    {
        get
        {
            if (_matchStory == null)
            {
                _matchStory = ResourceManager.LoadResource(string.Format("Config/{0}MatchStory", GameConfigData.i18nDataPath)) as MatchStoryAsset;
            }
            return _matchStory;
        }
        private set { }
    }

    private MatchStoryAsset _matchStory;
    /// <summary>
    /// Slot arrays indexed by mGridIndex - 1, with null marking an empty slot. Some loops walk the
    /// whole array, while the march-in, reinforce and idle-reset loops cover only indices 0 to 8.
    /// </summary>
    private AvatarController[] mPlayerAvatarCtrl = new AvatarController[10];
    private AvatarController[] mEnemyAvatarCtrl = new AvatarController[10];

    private GameObject mSceneObj;
    public Match.MatchLogicManager _Logic
    {
        get
        {
            return mLogic;
        }
    }

    private MatchLogicManager mLogic = new MatchLogicManager();
    public MatchSceneData sceneData { get; private set; }
    /// <summary>
    /// Set by EnterMatchScene and passed to every guideRoundStart call of the match.
    /// </summary>
    private int matchStageId = -1;

    private bool mLoadAllResource = true;

    public bool Initialized { get; private set; }

    private bool mIsPaused;
    /// <summary>
    /// Maps GoKitLite tween id to the transform it moves. Entries are added as march-in and camera
    /// tweens are created. SetPause pauses them, and StopAvatarTweens stops them and empties the
    /// map. Adding the same id twice would throw.
    /// </summary>
    private Dictionary<int, Transform> mActiveTweens = new Dictionary<int, Transform>();

    public UIWidget _gameView;
    public UIPaneLoader hpLoading;
    public UIPaneLoader textLoading;

    /// <summary>
    /// Copied from the match parameters in LoadAsset and reported through mOnTimeChange when the
    /// scene is entered.
    /// </summary>
    private int mTimeOut;

    /// <summary>
    /// When true, only the first away round's resources are loaded up front, and each later round
    /// is loaded in DelayPlayNextAfterLoadResources just before it starts.
    /// </summary>
    private bool isDynamicLoadRoundResource = true;
    // 强制客户端回合资源动态卸载
    private bool isDynamicDestroyRoundResource = true;
    private MatchStateParam matchStateParam;
    // 圣道会战开始之后，不会卸载的资源
    private HashSet<string> stableAvatarSet = new HashSet<string>();
    /// <summary>
    /// Copied by AnalyzeMatchResources from the home team and home reinforcement sets.
    /// DestroyRoundReource never removes anything named in these sets.
    /// </summary>
    private HashSet<string> stableMagicWeaponSet = new HashSet<string>();
    private HashSet<string> stableInstRes = new HashSet<string>();
    private HashSet<string> stableShareRes = new HashSet<string>();
    // 圣道会战开始之后，根据加载资源规则而加载到场景的资源，在回合结束之后卸载。
    // 这些set用来记着，在日后的回合会不会用到。
    // list的index 0 记录本场战斗会遇到的第一个卸载的资源
    private List<HashSet<string>> awayAvatarSetList = new List<HashSet<string>>();
    /// <summary>
    /// Index i holds round i of the away team, reinforcements included. DestroyRoundReource shrinks
    /// the stored set in place with ExceptWith.
    /// </summary>
    private List<HashSet<string>> awayMagicWeaponSetList = new List<HashSet<string>>();
    private List<HashSet<string>> awayInstResSetList = new List<HashSet<string>>();
    private List<HashSet<string>> awayShareResSetList = new List<HashSet<string>>();

    private IEnumerator DelayHideLoading()
    {
        yield return null;
        // Runs one frame after the coroutine starts, then hides the loading panel registered for
        // the current state.
        LoadingPanelController lc = (GameApp.Inst.StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.loading)) as LoadingPanelController;
        lc.SetViewActive(false);
    }


    /// <summary>
    /// One task of the LoadAsset runner. It waits a frame, then loads and opens the HP-bar pane,
    /// and loads, opens and hides the text pane. Each pane is skipped if its UI object already
    /// exists, so running it again does not create a second copy.
    /// </summary>
    private IEnumerator LoadUI()
    {
        yield return null;

        if(hpLoading.GetUIGameObject() == null)
        {
            hpLoading.LoadUIResource();
            hpLoading.Open(null);
        }
        if(textLoading.GetUIGameObject() == null)
        {
            textLoading.LoadUIResource();
            textLoading.Open(null);
            textLoading.Hide();
        }
        yield break;
    }

    /// <summary>
    /// Callback of ResourceManager.LoadSceneObject. It parents the background under the BG parent
    /// with a cleared local transform and has ViewDepthEmulator locate the new node. It keeps the
    /// object in mSceneObj so later LoadAsset calls skip reloading it, and picks up MatchSceneData
    /// from the children. A null object leaves every field as it was.
    /// </summary>
    void OnLoadMatchBG(string path, GameObject obj)
    {
        if (obj != null)
        {
            obj.transform.SetParentAndClearLocal(_positionIndicator._BGSceneParent, false);
            _positionIndicator._BGSceneParent.GetComponent<ViewDepthEmulator>().FindBGSceneNode();

            mSceneObj = obj;

            sceneData = _positionIndicator._BGSceneParent.GetComponentInChildren<MatchSceneData>();

            if (sceneData != null)
            {
                // Lightmaps are turned on here and off in LeaveMatchScene. Scene animations are
                // stopped so that EnterBattleField can play them stage by stage with
                // PlaySceneAnimation.
                sceneData.ActivateLightmapSetting(true);
                sceneData.StopAllSceneAnimation();
            }
        }
    }

    /// <summary>
    /// Also available from the inspector's context menu. It recomputes the battle camera viewport
    /// from the size of _gameView.
    /// </summary>
    [ContextMenu("Update Camera Rect")]
    private void UpdateCameraRect()
    {
        SetupCameraViewRect(_gameView.localSize.x, _gameView.localSize.y);
    }

    private void SetupCameraViewRect(float view_width, float view_height)
    {
        _positionIndicator.SetupCameraViewRect(Utility.GetRealViewPortRect(view_width, view_height));
    }

    void Start()
    {
        UpdateCameraRect();
    }

    /// <summary>
    /// Only drops the references. The controllers are not destroyed or returned to the pool, and
    /// any camp other than PC_USER clears the enemy array.
    /// </summary>
    public void ClearAvatarCtrlRef(PlayerCamp camp)
    {
        if (camp == PlayerCamp.PC_USER)
        {
            System.Array.Clear(mPlayerAvatarCtrl, 0, mPlayerAvatarCtrl.Length);
        }
        else
        {
            System.Array.Clear(mEnemyAvatarCtrl, 0, mEnemyAvatarCtrl.Length);
        }
    }
    /// <summary>
    /// Nothing runs until EnterBattleField sets Initialized. Logic updates first, then every
    /// present avatar advances by the same constant MatchLogicManager.UPDATE_DELTA instead of the
    /// frame time, so visuals and logic move in the same fixed steps.
    /// </summary>
    void FixedUpdate()
    {
        if (Initialized)
        {
            mLogic.Update();

            for (int i = 0; i < mPlayerAvatarCtrl.Length; ++i)
            {
                if (mPlayerAvatarCtrl[i] != null)
                {
                    mPlayerAvatarCtrl[i].DoUpdate(MatchLogicManager.UPDATE_DELTA);
                }
            }
            for (int i = 0; i < mEnemyAvatarCtrl.Length; ++i)
            {
                if (mEnemyAvatarCtrl[i] != null)
                {
                    mEnemyAvatarCtrl[i].DoUpdate(MatchLogicManager.UPDATE_DELTA);
                }
            }
        }
    }

    /// <summary>
    /// Reports the starting timeout, zeroes the damage display for the money-spinner mode and
    /// prepares world-boss info, then starts the first round. The first round places the camera at
    /// matchStartAtStage; the GetCurRound() - 1 argument is only used on later rounds.
    /// </summary>
    public void EnterMatchScene(MatchType type, int matchStartAtStage, int matchStageId, bool skipFirstMarchIn)
    {
        if (this.mLogic.mOnTimeChange != null)
        {
            this.mLogic.mOnTimeChange(mTimeOut);
        }

        if (type == MatchType.MT_MoneySpinner)
        {
            if (this.mLogic.mOnSetDamage != null)
            {
                this.mLogic.mOnSetDamage(0);
            }
        }

        if (type == MatchType.MT_WorldBoss)
        {
            this.mLogic.InitWorldBossShowInfo();
        }
        this.matchStageId = matchStageId;
        StartCoroutine(EnterBattleField(true, skipFirstMarchIn, mLogic.GetCurRound() - 1, matchStartAtStage));
    }

    /// <summary>
    /// Round-start sequence: move the battlefield root to the target stage, run the march-in tweens
    /// (and on later rounds pan the camera) for their longest duration, bring in reinforcements,
    /// run the dialogue, and only then start the fight. On later rounds nextStage must be at least
    /// 1, because the previous stage nextStage - 1 is read for the pan distance and the scene
    /// animation. For example, stage x values 0 and 20 with nextStage 1 give a pan of 20.
    /// </summary>
    IEnumerator EnterBattleField(bool isFirstRound, bool skipFirstMarchIn, int nextStage, int firstRoundAtStage = 0)
    {
        ViewDepthEmulator viewDepEmu = _positionIndicator._BGSceneParent.GetComponent<ViewDepthEmulator>();
        IList<Vector2> stagePosList = viewDepEmu.GetStageList();
        Vector2 cameraDstPos = stagePosList[isFirstRound ? firstRoundAtStage : nextStage];
        float viewDepEmuTotalDist = (isFirstRound) ? (0f) : (cameraDstPos.x - stagePosList[nextStage - 1].x);
        Transform bfRootTf = _positionIndicator._battleFieldRoot;
        Transform vdeCameraTf = viewDepEmu._mainCamera.transform.parent;   // dynamic panning camera in ViewDepthEmulator

        //one match end, move the stage to the right position
        if (isFirstRound)
        {
            bfRootTf.localPosition = new Vector3(cameraDstPos.x, cameraDstPos.y, 0f);
        }
        else
        {
            // Player avatars are unparented before the root jumps, so they keep their world
            // position, and are re-parented afterwards. Their local position then measures the
            // distance still to walk, and SetupAvatarMarchIn lets later-round players march from
            // there instead of resetting them to a start position.
            for (int i = 0; i < this.mPlayerAvatarCtrl.Length; i++)
            {
                if (mPlayerAvatarCtrl[i] != null)
                {
                    this.mPlayerAvatarCtrl[i].transform.parent = null;
                }
            }
            bfRootTf.localPosition = new Vector3(cameraDstPos.x, cameraDstPos.y, 0f);
        }

        IGenerals gameModule = GameApp.Inst.ModuleMgr.GetModule<IGenerals>();

        if (!isFirstRound)
        {
            for (int i = 0; i < this.mPlayerAvatarCtrl.Length; i++)
            {
                if (mPlayerAvatarCtrl[i] != null)
                {
                    this.mPlayerAvatarCtrl[i].transform.parent = this._positionIndicator._battleFieldRoot;
                }
            }
        }

        if (isFirstRound)
        {
            sceneData.StopAllSceneAnimation();
            // hide all avatar first
            Vector3[] playerpos = new Vector3[9];
            // Positions are saved, moved far to the left, and written back before the coroutine
            // next yields, so each avatar ends the block where it began.
            Vector3[] enemypos = new Vector3[9];
            for (int i = 0; i < 9; i++)
            {
                AvatarController avatarCtrl = mPlayerAvatarCtrl[i];
                if (avatarCtrl != null)
                {
                    playerpos[i] = this.mPlayerAvatarCtrl[i].transform.position;
                    this.mPlayerAvatarCtrl[i].transform.position = Vector3.left * 100;
                }
            }
            for (int i = 0; i < 9; i++)
            {
                AvatarController avatarCtrl = mEnemyAvatarCtrl[i];
                if (avatarCtrl != null)
                {
                    enemypos[i] = this.mEnemyAvatarCtrl[i].transform.position;
                    this.mEnemyAvatarCtrl[i].transform.position = Vector3.left * 200;
                }
            }
            // restore avatar positions
            for (int i = 0; i < 9; i++)
            {
                AvatarController avatarCtrl = mPlayerAvatarCtrl[i];
                if (avatarCtrl != null)
                {
                    this.mPlayerAvatarCtrl[i].transform.position = playerpos[i];
                }
            }
            for (int i = 0; i < 9; i++)
            {
                AvatarController avatarCtrl = mEnemyAvatarCtrl[i];
                if (avatarCtrl != null)
                {
                    this.mEnemyAvatarCtrl[i].transform.position = enemypos[i];
                }
            }
        }
        else
        {
            // Blocks until the transition animation for leaving stage nextStage - 1 completes.
            yield return sceneData.PlaySceneAnimation(nextStage - 1);
        }

        // The map is emptied before new tweens are registered, because ids are added with Add and
        // a leftover id would make a later Add throw.
        mActiveTweens.Clear();
        // The return value is the longest march-in time across all avatars, or 0 when there are
        // none. It is used both as the camera pan duration and as the wait below.
        float marchInSec = PlayMarchInAnimation(isFirstRound, skipFirstMarchIn, viewDepEmu.GetPathList(), cameraDstPos, false);
        if (isFirstRound)
        {
            // On the first round the camera snaps to the stage. On later rounds a custom tween
            // pans it from its current x across the stage distance. With a start of 5, a distance
            // of 20 and t = 0.5, the camera is emulated at 15. The pan is registered in
            // mActiveTweens so SetPause and StopAvatarTweens reach it.
            viewDepEmu.Emulate(cameraDstPos.x);
        }
        else
        {
            float vdeCamTargetPosX = vdeCameraTf.position.x;
            var cameraPaner = Prime31.GoKitLite.GoKitLite.instance.customAction(vdeCameraTf, marchInSec, (tf, t) =>
            {
                viewDepEmu.Emulate(vdeCamTargetPosX + viewDepEmuTotalDist * t);
            });
            mActiveTweens.Add(cameraPaner.getId(), vdeCameraTf);
        }

        // wait until march-in finished
        while (marchInSec > 0f)
        {
            // Counts down only on unpaused frames. A pause stretches the wait by the same time the
            // tweens are frozen by SetPause.
            yield return null;
            if (!mIsPaused) marchInSec -= Time.deltaTime;
        }

        // Stops whatever tweens remain and puts every avatar in Idle, so the reinforcement step
        // starts from a still lineup.
        StopAvatarTweens();
        // play reinforce animation

        float reinPreDelayRun = 0f;
        bool reinTriggerFx = false;

        // play greeting dialogue from assist char
        if (!HasHelpingForceRound1PreDialogue() && isFirstRound || guideRoundStart == null)
        {
            // The test reads as (no round-1 helping-force pre-dialogue and first round) or no
            // guide component. So this branch runs on the first round when no such story event
            // exists, or whenever guideRoundStart is null. Later rounds with a guide go to the
            // else branch. Reinforcements activated here march in with onlyReinforce set. If the
            // march-in takes 2.0 s, the extra wait becomes 2.0 - 0.7 = 1.3, then 0.6 after the fx
            // wait.
            reinTriggerFx = TriggerNewReinforceFx();
            // parallelize playing animations (marching-in & enter-from-bg) of each player(in this frame)
            reinPreDelayRun = Mathf.Max(0.7f, PlayMarchInAnimation(isFirstRound, skipFirstMarchIn, viewDepEmu.GetPathList(), cameraDstPos, true /*only reinforce*/)) - 0.7f;
            if (reinTriggerFx)
            {
                reinPreDelayRun -= 0.7f;

                // After 0.7 s every reinforce avatar is made visible again. TriggerNewReinforceFx
                // hid the ones that play the transform effect.
                yield return new WaitForSeconds(0.7f);

                for (int i = 0; i < 9; i++)
                {
                    AvatarController av = mPlayerAvatarCtrl[i];
                    if (av != null && av.IsReinforce)
                    {
                        av.Appearance.avatarVisible = true;
                    }
                    av = mEnemyAvatarCtrl[i];
                    if (av != null && av.IsReinforce)
                    {
                        av.Appearance.avatarVisible = true;
                    }
                }
                if (!isFirstRound)
                {
                    // Only later rounds wait out the rest of the reinforcement march. On the first
                    // round the code goes straight on to StopAvatarTweens.
                    yield return new WaitForSeconds(reinPreDelayRun);
                }
            }
        }
        else
        {
            bool dialogueFinish = false;
            // Reinforcement activation and its march-in run inside the dialogue callback, and the
            // loop below waits for that callback. In this branch the 0.7 s is not taken off before
            // the fx wait, so a 2.0 s march leads to 0.7 s and then 1.3 s.
            guideRoundStart.Invoke(matchStageId, mLogic.CurrentRound, true, () =>
            {
                reinTriggerFx = TriggerNewReinforceFx();
                reinPreDelayRun = Mathf.Max(0.7f, PlayMarchInAnimation(isFirstRound, skipFirstMarchIn, viewDepEmu.GetPathList(), cameraDstPos, true /*only reinforce*/));
                dialogueFinish = true;
            }
            );
            while (!dialogueFinish) yield return null;
            if (reinTriggerFx)
            {
                reinPreDelayRun -= 0.7f;
                yield return new WaitForSeconds(0.7f);
                //在动过结束以后把援军设置为可见状态
                for (int i = 0; i < 9; i++)
                {
                    AvatarController av = mPlayerAvatarCtrl[i];
                    if (av != null && av.IsReinforce)
                    {
                        av.Appearance.avatarVisible = true;
                    }
                    av = mEnemyAvatarCtrl[i];
                    if (av != null && av.IsReinforce)
                    {
                        av.Appearance.avatarVisible = true;
                    }
                }
                yield return new WaitForSeconds(reinPreDelayRun);
            }
        }
        // Ends any reinforcement march still running, so every avatar starts the fight in Idle at
        // its tween target or current spot.
        StopAvatarTweens();

        // play beginning dialogue
        if (guideRoundStart != null)
        {
            // Initialized turns true only when the dialogue callback fires. Until then FixedUpdate
            // does nothing and PlayNext returns early.
            guideRoundStart.Invoke(matchStageId, mLogic.CurrentRound, false, () =>
            {
                mLogic.BeginFight();
                Initialized = true; //begin work after this round
            });
        }
        else
        {
            mLogic.BeginFight();// turning into battle field.
            Initialized = true; //begin work after this round
        }
    }

    /// <summary>
    /// Stops every registered tween; the second argument is true only if the moved transform still
    /// exists. It then clears the map and plays Idle on slots 0 to 8 of both sides. Both the
    /// march-in wait and the reinforcement step call this.
    /// </summary>
    private void StopAvatarTweens()
    {
        //clean up Avatar Tween

        foreach (KeyValuePair<int, Transform> pair in mActiveTweens)
        {
            GoKitLite.instance.stopTween(pair.Key, pair.Value != null);
        }
        mActiveTweens.Clear();

        for (int i = 0; i < 9; ++i)
        {
            if (mPlayerAvatarCtrl[i] != null)
            {
                mPlayerAvatarCtrl[i].PlayAnim(AvatarAnim.Idle.ToString(), null, false, false); // reset pos
            }

            if (mEnemyAvatarCtrl[i] != null)
            {
                mEnemyAvatarCtrl[i].PlayAnim(AvatarAnim.Idle.ToString(), null, false, false); // reset pos
            }
        }
    }

    /// <summary>
    /// Activates each reinforce avatar in slots 0 to 8 whose GameObject is inactive, and returns
    /// true when at least one was activated. Avatars without a combined Enter clip get the
    /// transform effect from the buff named HardcodedResources.reinforceEnterBuffName and are
    /// hidden until EnterBattleField shows them. If that buff info is missing they appear visible
    /// right away.
    /// </summary>
    private bool TriggerNewReinforceFx()
    {
        bool ret = false;

        // find buff data
        VisualBuffInfo visualBuffInfo = GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetVisualBuffInfo(HardcodedResources.reinforceEnterBuffName);

        for (int i = 0; i < 9; ++i)
        {
            AvatarController avatarCtrl = mPlayerAvatarCtrl[i];
            if (avatarCtrl != null && avatarCtrl.IsReinforce && avatarCtrl.gameObject.activeSelf == false)
            {
                avatarCtrl.gameObject.SetActive(true);
                ret = true;

                // Avatars with their own Enter animation skip the transform effect; the
                // others stay hidden until EnterBattleField reveals them.
                if (!avatarCtrl.Appearance.HasCombinedAnimation(AvatarAnim.Enter.ToString()) && visualBuffInfo != null)
                {
                    avatarCtrl.Appearance.TriggerTransformEffect(visualBuffInfo);
                    avatarCtrl.Appearance.avatarVisible = false;
                }
            }

            avatarCtrl = mEnemyAvatarCtrl[i];
            if (avatarCtrl != null && avatarCtrl.IsReinforce && avatarCtrl.gameObject.activeSelf == false)
            {
                avatarCtrl.gameObject.SetActive(true);
                ret = true;

                if (!avatarCtrl.Appearance.HasCombinedAnimation(AvatarAnim.Enter.ToString()) && visualBuffInfo != null)
                {
                    avatarCtrl.Appearance.TriggerTransformEffect(visualBuffInfo);
                    avatarCtrl.Appearance.avatarVisible = false;
                }
            }
        }

        return ret;
    }

    private float PlayMarchInAnimation(bool firstRound, bool skipFirstMarchIn, IList<Vector2> stagePosList, Vector3 dstStagePos, bool onlyReinforce)
    {
        // The reference duration is the player slot-1 distance from start to default divided by
        // the speed. A start x of -10 and a default x of 2 give 12 / 6 = 2 s. Every Enter-clip
        // timeline is fitted to this duration.
        Vector3 BF_CTP_Home = _positionIndicator.GetStartPosition(true, 1);
        float marchInAnimDstRel = Mathf.Abs(BF_CTP_Home.x - _positionIndicator.GetDefaultPosition(true, 1, false).x);
        float marchInAnimDur = marchInAnimDstRel / MARCH_IN_AVATAR_SPEED;

        float slowestPathTime = float.MinValue;
        // loop through all avatar controllers
        for (int i = 0; i < 9; ++i)
        {
            // Each avatar gets a random run-after-Enter time in [0, 0.5). Enemies also receive the
            // slowest player time, so a delayed enemy tween ends together with the slowest player.
            AvatarController avatarCtrl = mPlayerAvatarCtrl[i];
            if (avatarCtrl != null)
            {
                if (onlyReinforce && !avatarCtrl.IsReinforce) continue;

                float pathTime = SetupAvatarMarchIn(firstRound, skipFirstMarchIn,
                                          avatarCtrl, stagePosList, dstStagePos,
                                          marchInAnimDur, UnityEngine.Random.value / 2f, 0f);
                if (pathTime > slowestPathTime) slowestPathTime = pathTime;
            }
        }
        // player side go first, enemy side go latter
        float playerSideMaxRunTime = slowestPathTime;
        for (int i = 0; i < 9; ++i)
        {
            AvatarController avatarCtrl = mEnemyAvatarCtrl[i];
            if (avatarCtrl != null)
            {
                if (onlyReinforce && !avatarCtrl.IsReinforce) continue;

                float pathTime = SetupAvatarMarchIn(firstRound, skipFirstMarchIn,
                                          avatarCtrl, stagePosList, dstStagePos,
                                          marchInAnimDur, UnityEngine.Random.value / 2f, playerSideMaxRunTime);
                if (pathTime > slowestPathTime) slowestPathTime = pathTime;
            }
        }
        // slowestPathTime starts at float.MinValue, so with no avatar set up the result is clamped
        // to 0. This keeps the march-in wait and the camera pan at zero length.
        return slowestPathTime > 0 ? slowestPathTime : 0f;
    }

    /// <summary>
    /// Places one avatar and registers its tweens, returning the seconds until it stands in its
    /// slot. A skipped first march, or a new reinforcement without an Enter clip, snaps to the
    /// default position and returns 0. An avatar with an Enter clip, on the first round or as a new
    /// reinforcement, runs an Enter timeline and returns the full reference duration. All other
    /// avatars run along a path and return the distance divided by speed.
    /// </summary>
    private float SetupAvatarMarchIn(bool firstRound, bool skipFirstMarchIn,
                                     AvatarController ac,
                                     IList<Vector2> stagePathList, Vector3 dstStagePos,
                                     float firstRoundMarchInDuration, float runDurationAfterEnter, float plySideMaxDuration)
    {
        Transform avatarTf = ac.transform;
        bool isPlayer = ac.IsPlayer;
        int index = ac.PosIdx;
        bool isReinforce = ac.IsReinforce;
        if (isReinforce && ac.IsNewCreated)
        {
            // New reinforcements go straight from their Enter clip to Idle, without a run phase.
            runDurationAfterEnter = 0f;
        }

        if (firstRound)
        {
            if (skipFirstMarchIn)
            {
                ac.SetDirection(isPlayer ? Vector3.right : -Vector3.right);
                ac.PlayAnim(AvatarAnim.Idle.ToString(), null, false, false);
                ac.transform.localPosition = _positionIndicator.GetDefaultPosition(isPlayer, index);
                return 0f;
            }
        }

        if (isReinforce && ac.IsNewCreated && !ac.Appearance.HasCombinedAnimation(AvatarAnim.Enter.ToString()))
        {
            ac.SetDirection(isPlayer ? Vector3.right : -Vector3.right);
            ac.PlayAnim(AvatarAnim.Idle.ToString(), null, false, false);
            ac.transform.localPosition = _positionIndicator.GetDefaultPosition(isPlayer, index);
            return 0f;
        }

        if ((firstRound || (isReinforce && ac.IsNewCreated)) && ac.Appearance.HasCombinedAnimation(AvatarAnim.Enter.ToString()))
        {
            //---------------以下是采用cg入场的流程

            // avatar face opponent and begin mark in
            ac.SetDirection(isPlayer ? Vector3.right : -Vector3.right);

            // Timeline: wait extraRunTime, jump to enterPos, play Enter for cgPlayLength, run
            // runDurationAfterEnter at speed to the slot, then Idle. With a total of 2, a clip of
            // 1.2 and a run of 0.3, the wait is 0.5 and enterPos lies 0.3 * 6 = 1.8 units short of
            // the slot.
            CombinedAnimationClip cg = ac.Appearance.GetCombinedAnimation(AvatarAnim.Enter.ToString());

            // play bg-entering animation, using PlayAnim() interface:
            CombinedAnimationState state = ac.PlayAnim(AvatarAnim.Enter.ToString(), null, false, true);

            // wait until bg preparation finish and animation play finish
            float cgPlayLength = state.CombinedAnimPlayLength;
            // A negative wait is first fixed by dropping the run. With a total of 2, a clip of 1.8
            // and a run of 0.4, the run becomes 0 and the wait 0.2. If the clip alone is longer
            // than the total, the wait stays negative and the fallback below applies.
            float extraRunTime = firstRoundMarchInDuration - cgPlayLength - runDurationAfterEnter;
            if (extraRunTime < 0 && firstRoundMarchInDuration >= cgPlayLength)
            {
                runDurationAfterEnter = 0f;
                extraRunTime = firstRoundMarchInDuration - cgPlayLength;
            }

            Vector3 defaultPos = _positionIndicator.GetDefaultPosition(isPlayer, index);
            Vector3 enterPos = isPlayer ?
                                defaultPos.SetX(defaultPos.x - runDurationAfterEnter * MARCH_IN_AVATAR_SPEED) :
                                defaultPos.SetX(defaultPos.x + runDurationAfterEnter * MARCH_IN_AVATAR_SPEED);
            float tCost = firstRoundMarchInDuration;
            avatarTf.localPosition = _positionIndicator.GetStartPosition(isPlayer, index);

            if (extraRunTime < 0)
            {
                ac.Appearance._avatarAnimation.Stop();
                // Fallback when the clip does not fit: the clip is stopped, the case is logged,
                // and the avatar slides linearly to its slot over the whole duration before
                // switching to Idle.
                LogWrapper.LogError("enter animation delay less than 0, check 'Enter' animation length in: ", ac.Appearance._appData.AvatarPrefab, extraRunTime, firstRoundMarchInDuration, cgPlayLength, runDurationAfterEnter);
                var mp = GoKitLite.instance.localPositionTo(avatarTf, firstRoundMarchInDuration, defaultPos)
                    .setEaseFunction(GoKitLiteEasing.Linear.EaseNone)
                    .setCompletionHandler((tf) =>
                    {
                        AvatarController ac1 = (tf != null) ? (tf.GetComponent<AvatarController>()) : (null);
                        if (ac1 != null)
                        {
                            ac1.PlayAnim(AvatarAnim.Idle.ToString(), null, false, false);
                        }
                    }
                    );
                mActiveTweens.Add(mp.getId(), avatarTf);
            }
            else
            {
                // The animation component is stopped here so that the tween below can drive the
                // Enter clip by hand through UpdateAvatar.
                ac.Appearance._avatarAnimation.Stop();


                // Holds the time of the last manual animation step. It starts at float.MaxValue,
                // so the computed elapsed time is negative and no step runs until the Enter clip
                // actually begins.
                float prevUpdateTimestamp = float.MaxValue; //極大值戳，動畫未開始前不更新動畫

                //left part:use customeAction, having no need to update animation system 
                var mp = GoKitLite.instance.customAction(avatarTf, extraRunTime, (tf, t) =>
                {
                }
                , 0f, GoKitLiteEasing.Linear.EaseNone
                ).setCompletionHandler(
                    (tf) =>
                    {
                        // At the end of the idle wait the avatar jumps to enterPos, starts Enter
                        // again from its beginning, and starts the clock that the next tween
                        // reads.
                        if (tf != null)
                        {
                            tf.localPosition = enterPos;
                        }
                        ac.PlayAnim(AvatarAnim.Enter.ToString(), null, false, true);
                        prevUpdateTimestamp = Time.time;
                    }
                );
                mActiveTweens.Add(mp.getId(), avatarTf);

                //right part:  AvatarController.PlayAnim()

                //below is the animation part
                mp = mp.next(cgPlayLength, (tf, t) =>
                {
                    // Each frame of the clip segment advances the avatar by the real time since
                    // the last step. Elapsed time of zero or less is skipped.
                    float dtMS = Time.time - prevUpdateTimestamp;
                    if (dtMS > 0f)
                    {
                        ac.Appearance.UpdateAvatar(dtMS, true); // playAnim.setting two script controlling
                        prevUpdateTimestamp = Time.time;
                    }
                }
                );

                //below is the run part, hero speed up animation while running after finish early animation

                if (runDurationAfterEnter > 0)
                {
                    // With a run phase, the end of the clip switches to Run, and a position tween
                    // carries the avatar from enterPos to its slot. Both tween ids are registered
                    // so pause and stop reach them.
                    mp.setEaseFunction(GoKitLiteEasing.Linear.EaseNone).setCompletionHandler(
                        (tf) =>
                        {
                            AvatarController ac2 = (tf != null) ? (tf.GetComponent<AvatarController>()) : (null);
                            if (ac2 != null) ac2.PlayAnim(AvatarAnim.Run.ToString(), null, false, false);
                        }
                    );
                    mActiveTweens.Add(mp.getId(), avatarTf);
                    mp = mp.next(GoKitLite.TweenType.position, runDurationAfterEnter, defaultPos, false)
                        .setEaseFunction(GoKitLiteEasing.Linear.EaseNone);
                }
                // Idle is set on the last tween of the chain: the run tween when there is one,
                // otherwise the clip tween.
                mp.setCompletionHandler(
                    (tf) =>
                    {
                        AvatarController ac2 = (tf != null) ? (tf.GetComponent<AvatarController>()) : (null);
                        if (ac2 != null) ac2.PlayAnim(AvatarAnim.Idle.ToString(), null, false, false);
                    }
                );
                mActiveTweens.Add(mp.getId(), avatarTf);
            }

            // The full reference duration is returned even in the fallback case, so
            // EnterBattleField waits the same time for every Enter-clip avatar.
            return tCost;
        }
        else
        {
            ac.SetDirection(isPlayer ? Vector3.right : -Vector3.right);
            ac.PlayAnim(AvatarAnim.Run.ToString(), null, false, false);

            if (!isPlayer || firstRound)
            {
                // Enemies, and every avatar on the first round, start from the side's start
                // position. Later-round players keep their current local position, which
                // EnterBattleField kept relative to the moved root.
                avatarTf.localPosition = _positionIndicator.GetStartPosition(isPlayer, index);
            }
        }
        //--------------以下是不采用cg入场的流程
        Vector3 curLocalPos = avatarTf.localPosition;
        Vector3 defaultPos2 = _positionIndicator.GetDefaultPosition(isPlayer, index);
        float marchTime = Mathf.Abs(curLocalPos.x - defaultPos2.x) / MARCH_IN_AVATAR_SPEED;
        // Zero distance adds no tween, and the avatar keeps the Run animation set above.
        if (marchTime > 0f)
        {
            Prime31.GoKitLite.GoKitLite.Tween mp = null;
            if (isPlayer)
            {
                // The player path starts at the current position and takes the emulator path
                // points, shifted into stage-local space, that lie between the current x and the
                // slot x. Each point's y is offset by the slot y. Each segment's time is its share
                // of the total x distance. With current x -10, slot x 2 and path points -4, 0 and
                // 5, the path is -10, -4, 0, 2, and a 2 s march splits into 1, 0.667 and 0.333 s.
                List<Vector3> rstPath = new List<Vector3>() { curLocalPos };
                foreach (var vp in stagePathList)
                {
                    Vector3 p = vp.ToVector3XY(0) - dstStagePos;
                    if (p.x >= defaultPos2.x) break;
                    if (p.x > curLocalPos.x)
                    {
                        rstPath.Add(new Vector3(p.x, p.y + defaultPos2.y, defaultPos2.z));
                    }
                }
                rstPath.Add(defaultPos2);
                int i = 1;
                mp = GoKitLite.instance.localPositionTo(avatarTf, marchTime * (rstPath[i].x - rstPath[i - 1].x) / (defaultPos2.x - curLocalPos.x),
                        rstPath[i])
                        .setEaseFunction(GoKitLiteEasing.Linear.EaseNone);
                while (++i < rstPath.Count)
                {
                    mp = mp.next(GoKitLite.TweenType.position, marchTime * (rstPath[i].x - rstPath[i - 1].x) / (defaultPos2.x - curLocalPos.x),
                        rstPath[i])
                        .setEaseFunction(GoKitLiteEasing.Linear.EaseNone);
                }
            }
            else
            {
                // An enemy moves straight to its slot, delayed by the slowest player time minus
                // its own time, so both finish together. A negative difference means no delay.
                mp = GoKitLite.instance.localPositionTo(avatarTf, marchTime, defaultPos2)
                    .setDelay((plySideMaxDuration > marchTime) ? (plySideMaxDuration - marchTime) : (0f))
                    .setEaseFunction(GoKitLiteEasing.Linear.EaseNone);
            }
            mp.setCompletionHandler(
                (tf) =>
                {
                    AvatarController ac2 = (tf != null) ? (tf.GetComponent<AvatarController>()) : (null);
                    if (ac2 != null) ac2.PlayAnim(AvatarAnim.Idle.ToString(), null, false, false);
                }
            );
            mActiveTweens.Add(mp.getId(), avatarTf);
        }
        return marchTime;
    }

    /// <summary>
    /// Registers the player's controller in its slot, at index mGridIndex - 1. If the player
    /// already has one, only the slot is set. Otherwise this builds the body from the pooled
    /// prefab, plus a dictionary of magic-weapon bodies. A main player gets one body per distinct
    /// magic skill avatar name and always a "dummy" body; every other player gets only "dummy". The
    /// new GameObject is initialised, set to Idle and placed in its slot.
    /// </summary>
    public void InitAvatarController(SkillPlayer pl, IGenerals gmdl)
    {
        bool isP = pl.mCamp == PlayerCamp.PC_USER;
        int idx = pl.mGridIndex - 1;

        if (pl.AvatarCtrl != null)
        {
            if (isP)
            {
                mPlayerAvatarCtrl[idx] = pl.AvatarCtrl;
            }
            else
            {
                mEnemyAvatarCtrl[idx] = pl.AvatarCtrl;
            }
            return;
        }

        GameObject avatarObj;

        AvatarAppearanceData ad = gmdl.GetAppearanceData(pl.mAvatarName);

        avatarObj = GetAvatarObject(ad.AvatarPrefab);

        var magicAppearances = new Dictionary<string, AvatarController.AppearanceDataInstPair>();

        if (MatchUtil.IsMain(pl))
        {
            MatchMainPlayer mp = pl as MatchMainPlayer;

            AvatarController.AppearanceDataInstPair pair = null;
            for (int i = 0; i < mp.mMagicSkillList.Count; i++)
            {
                // Several magic skills can share an avatar name. The first one wins, so Add never
                // meets a duplicate key.
                if (magicAppearances.ContainsKey(mp.mMagicSkillList[i].mAvatarName)) continue;

                pair = new AvatarController.AppearanceDataInstPair();
                pair.data = gmdl.GetMagicWeaponData(mp.mMagicSkillList[i].mAvatarName);
                pair.inst = GetAvatarObject(pair.data.AvatarPrefab);
                magicAppearances.Add(mp.mMagicSkillList[i].mAvatarName, pair);
            }

            //dummy 必须加载
            if (!magicAppearances.ContainsKey("dummy"))
            {
                pair = new AvatarController.AppearanceDataInstPair();
                pair.data = gmdl.GetMagicWeaponData("dummy");
                pair.inst = GetAvatarObject(pair.data.AvatarPrefab);
                magicAppearances.Add("dummy", pair);
            }
        }
        else
        {
            AvatarController.AppearanceDataInstPair pair = new AvatarController.AppearanceDataInstPair();
            pair.data = gmdl.GetMagicWeaponData("dummy");

            pair.inst = GetAvatarObject(pair.data.AvatarPrefab);
            magicAppearances.Add("dummy", pair);
        }

        AvatarController ac = new GameObject().AddComponent<AvatarController>();
        pl.AvatarCtrl = ac;

        ac.InitUnitData(
               isP, // isPlayer
               idx, // positionIndex
               pl.GetPlayerAttr(), // attribute
               pl.mType == MatchPlayerType.MPT_Reinforce, // isReinforce
               this, // _mgr
               ad, avatarObj, magicAppearances);
        ac.PlayAnim(AvatarAnim.Idle.ToString(), null, false, false);

        // reset avatar position
        _positionIndicator.SetAvatarPosition(isP, idx, ac.transform);

        if (isP)
        {
            mPlayerAvatarCtrl[idx] = ac;
        }
        else
        {
            mEnemyAvatarCtrl[idx] = ac;
        }

        // Pets and assists get no HP bar. Others take a home or away bar from the HpContainer on
        // the HP pane, hidden at first, which is why LoadUI must have finished. An away bar is
        // also told whether the player has mCandrop set.
        if (!MatchUtil.IsPet(pl) && !MatchUtil.IsAssist(pl))
        {
            bool isCanDrop = false;
            MatchNormalGeneral ng = pl as MatchNormalGeneral;
            if (ng != null)
            {
                isCanDrop = ng.mCandrop;
            }

            var containerController = (isP ? hpLoading.GetUIGameObject().GetComponent<HpContainer>().GetHomeHPBar(idx) : hpLoading.GetUIGameObject().GetComponent<HpContainer>().GetAwayHPBar(idx, isCanDrop)).GetComponent<HPContrl>();
            containerController.visible = false;
            (pl as LogicPlayer).SetHPUIController(containerController);
        }
    }

    /// <summary>
    /// Advances to the next round. It does nothing once the match has ended or while a round
    /// transition is running (Initialized false). Dead players on both sides have their avatar
    /// resources returned. With dynamic loading the rest moves to a coroutine; otherwise the
    /// outgoing away resources are unloaded right away before the next round is entered.
    /// </summary>
    public void PlayNext()
    {
        if (mLogic.MatchHasEnd() || !Initialized) return;

        // clean up things
        foreach (LogicPlayer p in mLogic.GetTargetCampPlayers(PlayerCamp.PC_USER))
        {
            if (p.IsDead())
            {
                ReturnPlayerResoucesToPool(p);
                if (mPlayerAvatarCtrl[p.mGridIndex - 1] == p.AvatarCtrl)
                {
                    mPlayerAvatarCtrl[p.mGridIndex - 1] = null;
                }
            }
        }

        foreach (LogicPlayer p in mLogic.GetTargetCampPlayers(PlayerCamp.PC_ENMY))
        {
            if (p.IsDead())
            {
                ReturnPlayerResoucesToPool(p);
                if (mEnemyAvatarCtrl[p.mGridIndex - 1] == p.AvatarCtrl)
                {
                    mEnemyAvatarCtrl[p.mGridIndex - 1] = null;
                }
            }
        }

        if (isDynamicLoadRoundResource)
        {
            StartCoroutine(DelayPlayNextAfterLoadResources());
            return;
        }

        if (isDynamicDestroyRoundResource)
        {
            // Passing CurrentRound + 1 unloads the set stored at index CurrentRound, except
            // anything still needed by index CurrentRound + 1 onwards, as DestroyRoundReource
            // computes.
            DestroyRoundReource(mLogic.CurrentRound + 1);
            ResourceManager.UnloadUnusedAssets(false);
        }

        mLogic.PlayNextRound();

        // Cleared before the coroutine starts, so FixedUpdate stops ticking until EnterBattleField
        // turns it back on.
        Initialized = false;
        StartCoroutine(EnterBattleField(false, false, mLogic.GetCurRound() - 1));
    }

    /// <summary>
    /// Order matters. The outgoing round's resources are removed first. Next, the set at index
    /// CurrentRound + 1 is loaded, skipping names still in the pool. Then unused assets are
    /// unloaded, and only after two more frames do the logic and the scene move to the next round.
    /// </summary>
    private IEnumerator DelayPlayNextAfterLoadResources()
    {
        Initialized = false;

        if (isDynamicDestroyRoundResource)
        {
            DestroyRoundReource(mLogic.CurrentRound + 1);
        }

        yield return StartCoroutine(LoadRoundAwayTeamSource(mLogic.CurrentRound + 1));

        ResourceManager.UnloadUnusedAssets(false);

        yield return null;
        yield return null;

        mLogic.PlayNextRound();

        StartCoroutine(EnterBattleField(false, false, mLogic.GetCurRound() - 1));
    }

    /// <summary>
    /// Starts one of the two end coroutines. The match-end path waits and then reports to the UI;
    /// the next-round path waits and then simulates the next button.
    /// </summary>
    public void BattleRoundEnd(bool win, bool matchEnd)
    {
        StartCoroutine(matchEnd ? (MatchEndAction(win)) : (NextRoundAction()));
    }

    /// <summary>
    /// Waits for the hero-absorb delay, then for the avatar fade time (AvatarAlphaCtrl.mTotalTime).
    /// On a win with a dialogue, the dialogue's time counts toward the remaining fade: with a total
    /// of 2, a delay of 0.5 and a dialogue of 1 s, 0.5 s more is waited. Afterwards play speed goes
    /// back to 1x and the match-end UI callback fires.
    /// </summary>
    IEnumerator MatchEndAction(bool win)
    {
        float delay = _Logic.GetAbsorbHeroDelay();
        if (delay > 0f)
        {
            yield return new WaitForSeconds(delay);
        }
        if (roundEndDialogue != null && win)
        {
            bool dialogueFinish = false;
            roundEndDialogue.Invoke(_Logic.CurrentRound, true, () =>
            {
                dialogueFinish = true;
            });
            // The remaining fade time can go negative. In that case no extra wait follows the
            // dialogue.
            float fadeTime = AvatarAlphaCtrl.mTotalTime - delay;
            while (!dialogueFinish)
            {
                yield return null;
                fadeTime -= Time.deltaTime;
            }
            if (fadeTime > 0f)
            {
                yield return new WaitForSeconds(fadeTime);
            }
        }
        else
        {
            yield return new WaitForSeconds(AvatarAlphaCtrl.mTotalTime);
        }
        mLogic.SetBattlePlaySpeed(BattlePlaySpeed.Speed_1x);
        if (_Logic.mOnMatchEndUICb != null)
        {
            _Logic.mOnMatchEndUICb(win, _Logic.mType);
        }
    }

    IEnumerator NextRoundAction()
    {
        // When the home couple heal applies, its UI is shown. 30% of the returned duration is
        // waited, the heal buff fires, and the remaining 70% is waited. The fade waits below are
        // then set to zero, because this time already covered them.
        bool coupleAssistFired = false;                                                                                     // if fired, NO need of waiting checking
        if (mLogic.mHomeTeam.CanFireCoupleAddHpBuff(mLogic.mParam.mType))
        {
            BattlePanelController bc = GameApp.Inst.StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.battle)
                                                          as BattlePanelController;
            float delay = bc.ShowXianLvHuiXieUI(mLogic.mHomeTeam.GetCoupleAddHpValue(),
                                                mLogic.mHomeTeam.mCoupleAssistPlayer.mBaseInfo.mGeneralsTemplate.mCouplePic);
            yield return new WaitForSeconds(delay * 0.3f);

            mLogic.mHomeTeam.FireCoulpeAddHpBuff();
            yield return new WaitForSeconds(delay * 0.7f);
            coupleAssistFired = true;
        }
        if (roundEndDialogue != null)
        {
            //play dialogue
            bool dialogueFinish = false;
            roundEndDialogue.Invoke(_Logic.CurrentRound, false, () =>
            {
                dialogueFinish = true;
            });
            // The dialogue's running time is taken off the fade wait, as in MatchEndAction.
            float fadeTime = AvatarAlphaCtrl.mTotalTime;
            if (coupleAssistFired) fadeTime = 0;
            while (!dialogueFinish)
            {
                yield return null;
                fadeTime -= Time.deltaTime;
            }
            if (fadeTime > 0f)
            {
                yield return new WaitForSeconds(fadeTime);
            }
            //play dialogue end
            if (mLogic.WaitPlayNextMatch())
            {
                if (mLogic.mOnClickNextBtn != null)
                {
                    mLogic.mOnClickNextBtn();
                }
            }
            else
            {
                LogWrapper.LogError("status error on round end");
            }
        }
        else
        {
            float delay = AvatarAlphaCtrl.mTotalTime;
            if (coupleAssistFired) delay = 0;
            // Without a dialogue, the same check and next-button callback run after the fade
            // delay, or straight away after a couple heal.
            this.DelayAction(delay, () =>
            {
                if (mLogic.WaitPlayNextMatch())
                {
                    if (mLogic.mOnClickNextBtn != null)
                    {
                        mLogic.mOnClickNextBtn();
                    }
                }
            });
        }
    }

    // 应该是需要外面调用LeaveMatchScene 
    public void LeaveMatchScene()
    {
        // Teardown order: logic, HP pane, lightmaps, then the avatars of players the logic still
        // lists are returned to the pool. Any controller left in the arrays is destroyed; the bare
        // array test is Unity's object truth test, so slots holding destroyed objects are skipped.
        // Finally all playing sounds stop.
        _Logic.EndAndClear();

        hpLoading.Close();

        // hide lightmapsetting first
        if (sceneData != null)
        {
            sceneData.ActivateLightmapSetting(false);
        }

        ReturnResourcesToPool();


        for (int i = 0; i < mPlayerAvatarCtrl.Length; ++i)
        {
            if (mPlayerAvatarCtrl[i])
            {
                mPlayerAvatarCtrl[i].Destroy();
                mPlayerAvatarCtrl[i] = null;
            }
        }
        for (int i = 0; i < mEnemyAvatarCtrl.Length; ++i)
        {
            if (mEnemyAvatarCtrl[i])
            {
                mEnemyAvatarCtrl[i].Destroy();
                mEnemyAvatarCtrl[i] = null;
            }
        }

        // 自动停止了所有的音效
        SoundManager.Inst.ClearAllPlayingSound();
    }

    /// <summary>
    /// Returns each listed player's avatar resources and clears that player's slot, whether or not
    /// the player is alive.
    /// </summary>
    private void ReturnResourcesToPool()
    {
        foreach (LogicPlayer p in mLogic.GetTargetCampPlayers(PlayerCamp.PC_USER))
        {
            ReturnPlayerResoucesToPool(p);
            mPlayerAvatarCtrl[p.mGridIndex - 1] = null;
        }
        foreach (LogicPlayer p in mLogic.GetTargetCampPlayers(PlayerCamp.PC_ENMY))
        {
            ReturnPlayerResoucesToPool(p);
            mEnemyAvatarCtrl[p.mGridIndex - 1] = null;
        }
    }

    /// <summary>
    /// Pooled pieces are handed back before the controller's GameObject is destroyed immediately,
    /// so it is gone within the same frame. The player's reference is cleared even when it was
    /// already null.
    /// </summary>
    private void ReturnPlayerResoucesToPool(SkillPlayer pl)
    {
        AvatarController ac = pl.AvatarCtrl;

        if (ac != null)
        {
            ac.ReturnPlayerResourceToPool();
            GameObject.DestroyImmediate(ac.gameObject);
        }

        pl.AvatarCtrl = null;
    }

    public void SetPause(bool paused)
    {
        // The flag stretches the march-in wait in EnterBattleField. Each tween whose transform
        // still exists is paused or resumed by id, and the logic is paused as well.
        mIsPaused = paused;
        
        // trigger avatar tween pause
        
        foreach (KeyValuePair<int, Transform> pair in mActiveTweens)
        {
            if (pair.Value != null)
            {
                GoKitLite.instance.setTweenPauseState(pair.Key, paused);
            }
        }

        mLogic.Pause(paused);
    }

    public void SetAvatarMaskEnable(bool enable, SkillMask mask, string sklName)
    {
        // In super-speed mode neither the mask nor the skill-name label is shown.
        if (mLogic.mParam.EnableSuperSpeed)
        {
            return; // disable mask in super speed mode
        }

        _positionIndicator.EnableMask(enable, mask);
        if (mLogic.mOnSetSkillNameLabel != null)
        {
            mLogic.mOnSetSkillNameLabel(enable, sklName);
        }
    }
    /// <summary>
    /// pos is the zero-based slot index, not mGridIndex. Values outside 0 to 9 throw
    /// IndexOutOfRangeException.
    /// </summary>
    public AvatarController GetAvatarController(bool isplayer, int pos)
    {
        return isplayer ? mPlayerAvatarCtrl[pos] : mEnemyAvatarCtrl[pos];
    }

    /// <summary>
    /// Adds the battlefield root's local position to the default slot position, so the result
    /// follows the stage the root has been moved to.
    /// </summary>
    public Vector3 GetAvatarWorldPosition(bool isplayer, int pos)
    {
        return _positionIndicator._battleFieldRoot.localPosition + _positionIndicator.GetDefaultPosition(isplayer, pos, false);
    }

    #region 玩家和魔法武器资源动态加载及池的初始化
    /// <summary>
    /// Takes an instance for the given prefab name from the shared effect pool filled during
    /// loading.
    /// </summary>
    public GameObject GetAvatarObject(string prefName)
    {
        return (GameApp.Inst.DefaultSkillFxMgr.GetGameObject(prefName, true));
    }

    /// <summary>
    /// Load callback for every resource loader. It registers the loaded object in the pool under
    /// its name with a count of 1.
    /// </summary>
    public void AddResourceToPool(string keyName, UnityEngine.Object obj)
    {
        GameApp.Inst.DefaultSkillFxMgr.Add(keyName, obj, 1);
    }
    #endregion

    #region 引导设置属性
    /// <summary>
    /// Guide helper: resets the pet's manual skill cooldown, then adds addedValue magic to the main
    /// player, resets the magic-weapon cooldown, and checks right away whether a magic skill can be
    /// used. Either part is skipped when that unit is absent.
    /// </summary>
    public void GuideSetMainPlayerPower(int addedValue = 10)
    {
        MatchPet pet = mLogic.mHomeTeam.mPet;
        if (pet != null)
        {
            pet.ResetManualSkillCollDown();
        }

        MatchMainPlayer mainPlayer = mLogic.mHomeTeam.mMainPlayer;
        if (mainPlayer != null)
        {
            mainPlayer.AddMagicValue(addedValue);
            mainPlayer.ResetMagicWeaponCoolDown();

            mainPlayer.CheckMagicSkillUse();
        }
    }
    #endregion

    /// <summary>
    /// Screen point above the head of the living player at the grid index, seen through the battle
    /// camera; false (and the zero point) when no living player stands there.
    /// </summary>
    public bool GuideGetPlayerScreenPoint(bool isplayer, int index, out Vector3 screenPos)
    {
        // index is compared directly with mGridIndex, unlike GetAvatarController, which takes the
        // slot index mGridIndex - 1.
        MatchTeam team = isplayer ? mLogic.mHomeTeam : mLogic.mAwayTeam;
        LogicPlayer lp = team.mFightPlayer.Find(item => item.mGridIndex == index && !item.IsDead());
        if (lp == null || lp.AvatarCtrl == null)
        {
            screenPos = Vector3.zero;
            return false;
        }
        screenPos = _positionIndicator._mainCamera.WorldToScreenPoint(lp.AvatarCtrl.HpPosition);
        return true;
    }

    /// <summary>
    /// Looks up living players at grid index index. More than one match is logged as an error, and
    /// only the first is brought to the front, and only while the logic is in skill pause.
    /// </summary>
    public void GuideSetPlayerHighlight(bool isplayer, int index)
    {
        MatchTeam team = isplayer ? mLogic.mHomeTeam : mLogic.mAwayTeam;
        List<LogicPlayer> lp = team.mFightPlayer.FindAll(item => item.mGridIndex == index && !item.IsDead());
        if (lp.Count > 1)
        {
            LogWrapper.LogError("发现多个角色位于同一个索引");
        }
        if (lp.Count > 0 && mLogic.IsInSkillPause())
        {
            lp[0].AvatarCtrl.SetForeEnd(true);
        }
    }

    /// <summary>
    /// Pauses or resumes every active floating text taken from TextPoolManager.
    /// </summary>
    public static void PauseHpText(bool isPause)
    {
        List<GameObject> lGo = TextPoolManager.Inst.GetActiveGameObjects();
        foreach (GameObject go in lGo)
        {
            TextContrl ctrl = go.GetComponent<TextContrl>();
            ctrl.SetPause(isPause);
        }
    }

    /// <summary>
    /// Reads the level id from the current state's MatchStateParam and asks the match story for a
    /// Round1BeginBeforeHelpingForce event. EnterBattleField uses this to decide whether the first
    /// round goes through the guide dialogue.
    /// </summary>
    public bool HasHelpingForceRound1PreDialogue()
    {
        MatchStateParam param = GameApp.Inst.StateMgr.GetCurrentState().GetParam() as MatchStateParam;
        bool bHas = matchStory.HasEventAtLevel(param.mLevelId, LevelEventStory.LevelEvent.Round1BeginBeforeHelpingForce);
        return bHas;
    }

    /// <summary>
    /// Loading coroutine run before the Match state exists. It collects resource names, adds the
    /// BGM and the reinforce-entry effect, loads everything through one CoroutineRunner while
    /// stepping the loading bar once per finished task, starts the BGM, and switches to the Match
    /// state. Because the names sit in HashSets, a resource shared by several players is loaded
    /// once.
    /// </summary>
    public System.Collections.IEnumerator LoadAsset(MatchStateParam param)
    {
        matchStateParam = param;

        Initialized = false;
        
        mTimeOut = param.mTimeOut;

        HashSet<string> avatarSet = new HashSet<string>();
        HashSet<string> magicWeaponSet = new HashSet<string>();
        HashSet<string> instRes = new HashSet<string>();
        HashSet<string> shareRes = new HashSet<string>();

        // The per-round lists are rebuilt for each match, so indexes always match the current away
        // team's rounds.
        awayAvatarSetList = new List<HashSet<string>>();
        awayMagicWeaponSetList = new List<HashSet<string>>();
        awayInstResSetList = new List<HashSet<string>>();
        awayShareResSetList = new List<HashSet<string>>();

        AnalyzeMatchResources(matchStateParam, ref avatarSet, ref magicWeaponSet, ref instRes, shareRes);

        // Load the background music.
        BGM? curBGM = null;
        // Enum.IsDefined needs an exact, case-sensitive name. A null name becomes an empty string,
        // fails the check and only logs a warning, and the match then runs without BGM. Parse
        // ignores case but only runs after the exact check succeeded.
        if (Enum.IsDefined(typeof(BGM), param.mBGM ?? String.Empty))
        {
            curBGM = (BGM)Enum.Parse(typeof(BGM), param.mBGM, true);
            string path = SoundManager.Inst.GetBGMPath(curBGM.Value);
            if (path != null) shareRes.Add(path);
        }
        else
        {
            LogWrapper.LogWarning("战斗场景背景音乐配置错误：", param.mBGM);
        }

        VisualBuffInfo reinForceFx = GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetVisualBuffInfo(HardcodedResources.reinforceEnterBuffName);
        if (reinForceFx != null)
        {
            reinForceFx.ExportEffectResources(ref instRes, shareRes);
        }
        else
        {
            LogWrapper.LogWarning("援军入场的特效配置错误，BuffName：", HardcodedResources.reinforceEnterBuffName);
        }

        LoadingPanelController lc = GameApp.Inst.StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.loading) as LoadingPanelController;

        // The bar total is the four set sizes plus 2. Each finished task steps by 1, and
        // SetValue(1f) afterwards fills the bar whatever the count reached.
        lc.totalResCount = avatarSet.Count + magicWeaponSet.Count + instRes.Count + shareRes.Count + 2;
        lc.Step(0);


        UnityExtension.CoroutineRunner loadAssetsRunner = new UnityExtension.CoroutineRunner(this, delegate (UnityExtension.CoroutineRunner runner, int finishedCount, int totalCount)
        {
            lc.Step(1);
        }, GameLocalSetting.loadingMatchSceneCoroutineCount);

        loadAssetsRunner.AddTask(LoadUI());

        // The background is loaded only once; OnLoadMatchBG stores it in mSceneObj for later
        // matches.
        if (mSceneObj == null)
        {
            LogWrapper.LogInfo("scene name: " + param.SceneName);
            loadAssetsRunner.AddTask(ResourceManager.LoadSceneObject(param.SceneName, OnLoadMatchBG));
        }

        foreach (string name in avatarSet)
        {
            loadAssetsRunner.AddTask(ResourceManager.LoadAvatarObject(name, AddResourceToPool));
        }
        foreach (string name in magicWeaponSet)
        {
            loadAssetsRunner.AddTask(ResourceManager.LoadAvatarObject(name, AddResourceToPool));
        }
        foreach (string name in instRes)
        {
            loadAssetsRunner.AddTask(ResourceManager.LoadResourceInstance(name, AddResourceToPool));
        }
        foreach (string name in shareRes)
        {
            loadAssetsRunner.AddTask(ResourceManager.LoadResource(name, AddResourceToPool));
        }
        yield return loadAssetsRunner.Process();
        lc.SetValue(1f);

        yield return null;

        if (curBGM.HasValue)
        {
            SoundManager.Inst.PlayBGM(curBGM.Value, false, .3f);
        }

        //切换到战斗场景
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Match, param);

        yield break;
    }

    /// <summary>
    /// Home round and all home reinforcements go into the sets and are copied as the stable sets.
    /// With dynamic load or destroy, each away round gets its own sets. With dynamic loading only
    /// round 0 is merged for the initial load; otherwise all rounds are merged. With three away
    /// rounds and dynamic loading, rounds 1 and 2 wait for LoadRoundAwayTeamSource. Without either
    /// flag every away round goes straight into the main sets.
    /// </summary>
    private void AnalyzeMatchResources(MatchStateParam param, ref HashSet<string> avatarSet, ref HashSet<string> magicWeaponSet,
                                       ref HashSet<string> instRes, HashSet<string> shareRes)
    {
        AnalyzeRoundResources(param.mHomeTeam.mRound, ref avatarSet, ref magicWeaponSet, ref instRes, shareRes);
        IGenerals gmdl = GameApp.Inst.ModuleMgr.GetModule<IGenerals>();
        if (param.mHomeTeam.mReinforcePlayerList != null)
        {
            for(int reinIdx = 0; reinIdx < param.mHomeTeam.mReinforcePlayerList.Length; ++reinIdx)
                AnalyzeReinforceRound(param.mHomeTeam.mReinforcePlayerList, reinIdx, ref avatarSet, ref instRes, shareRes);
        }
        stableAvatarSet = new HashSet<string>(avatarSet);
        stableMagicWeaponSet = new HashSet<string>(magicWeaponSet);
        stableInstRes = new HashSet<string>(instRes);
        stableShareRes = new HashSet<string>(shareRes);
        // analyze away team resource
        if (isDynamicLoadRoundResource || isDynamicDestroyRoundResource)
        {
            for (int i = 0; i < param.mAwayTeam.mRounds.Count; ++i)
            {
                HashSet<string> roundAvatarSet = new HashSet<string>();
                HashSet<string> roundMagicWeaponSet = new HashSet<string>();
                HashSet<string> roundInstRes = new HashSet<string>();
                HashSet<string> roundShareRes = new HashSet<string>();
                AnalyzeRoundResources(param.mAwayTeam.mRounds[i], ref roundAvatarSet, ref roundMagicWeaponSet, ref roundInstRes, roundShareRes);
                AnalyzeReinforceRound(param.mAwayTeam.mReinforcePlayerList, i, ref roundAvatarSet, ref roundInstRes, roundShareRes);
                awayAvatarSetList.Add(roundAvatarSet);
                awayMagicWeaponSetList.Add(roundMagicWeaponSet);
                awayInstResSetList.Add(roundInstRes);
                awayShareResSetList.Add(roundShareRes);
            }

            int destoryIndex = 0;
            if (!isDynamicLoadRoundResource)
            {
                destoryIndex = param.mAwayTeam.mRounds.Count - 1;
            }
            for (int i = 0; i <= destoryIndex; ++i)
            {
                avatarSet.UnionWith(awayAvatarSetList[i]);
                magicWeaponSet.UnionWith(awayMagicWeaponSetList[i]);
                instRes.UnionWith(awayInstResSetList[i]);
                shareRes.UnionWith(awayShareResSetList[i]);
            }
        }
        else
        {
            for (int i = 0; i < param.mAwayTeam.mRounds.Count; ++i)
            {
                MatchInputRound round = param.mAwayTeam.mRounds[i];
                AnalyzeRoundResources(round, ref avatarSet, ref magicWeaponSet, ref instRes, shareRes);
                AnalyzeReinforceRound(param.mAwayTeam.mReinforcePlayerList, i, ref avatarSet, ref instRes, shareRes);
            }
        }
    }

    /// <summary>
    /// Adds the resources of every reinforcement for round roundId. A null array, or a round index
    /// at or past its length, adds nothing. The float of each pair is not read here.
    /// </summary>
    private void AnalyzeReinforceRound(List<KeyValuePair<PlayerInfo, float>>[] allReinforce, int roundId,
        ref HashSet<string> avatarSet, ref HashSet<string> instRes, HashSet<string> shareRes)
    {
        IGenerals gmdl = GameApp.Inst.ModuleMgr.GetModule<IGenerals>();
        if (allReinforce != null && allReinforce.Length > roundId)
        {
            foreach (KeyValuePair<PlayerInfo, float> pair in allReinforce[roundId])
            {
                AnalyzePlayerInfoResources(pair.Key, gmdl, ref avatarSet, ref instRes, shareRes);
            }
        }
    }
    /// <summary>
    /// Removes from the pool the names in round roundIndex - 1 that neither the stable sets nor
    /// rounds roundIndex to useIndex use. With dynamic loading only the next round is kept;
    /// otherwise every later round is. For example, sets {A,B} and {B,C} with stable {D} and
    /// roundIndex 1 remove only A. The stored set is changed in place. Indexes roundIndex - 1 and
    /// roundIndex must exist in the lists.
    /// </summary>
    public void DestroyRoundReource(int roundIndex)
    {
        LogWrapper.LogInfo("---------------------------------DestroyRoundReource");
        HashSet<string> removeAvatarSet = awayAvatarSetList[roundIndex - 1];
        HashSet<string> removeMagicWeaponSet = awayMagicWeaponSetList[roundIndex - 1];
        HashSet<string> removeInstResSet = awayInstResSetList[roundIndex - 1];
        HashSet<string> removeShareResSet = awayShareResSetList[roundIndex - 1];

        // keep resources which are still used in the current or a future round.
        HashSet<string> availableAvatarSet = new HashSet<string>(stableAvatarSet);
        HashSet<string> availableInstResSet = new HashSet<string>(stableInstRes);
        HashSet<string> availableShereResSet = new HashSet<string>(stableShareRes);
        int useIndex = roundIndex;
        if (!isDynamicLoadRoundResource)
        {
            useIndex = matchStateParam.mAwayTeam.mRounds.Count - 1;
        }
        for (int j = roundIndex; j <= useIndex; ++j)
        {
            HashSet<string> useAvatarSet = awayAvatarSetList[j];
            HashSet<string> useMagicWeaponSet = awayMagicWeaponSetList[j];
            HashSet<string> useInstResSet = awayInstResSetList[j];
            HashSet<string> useShereResSet = awayShareResSetList[j];
            availableAvatarSet.UnionWith(useAvatarSet);
            availableInstResSet.UnionWith(useInstResSet);
            availableShereResSet.UnionWith(useShereResSet);
        }
        removeAvatarSet.ExceptWith(availableAvatarSet);
        removeInstResSet.ExceptWith(availableInstResSet);
        removeShareResSet.ExceptWith(availableShereResSet);
        int count = 0;
        foreach (string name in removeAvatarSet)
        {
            ++count;
            GameApp.Inst.DefaultSkillFxMgr.RemoveGameObject(name, true);
        }
        foreach (string name in removeInstResSet)
        {
            ++count;
            GameApp.Inst.DefaultSkillFxMgr.RemoveGameObject(name, true);
        }
        foreach (string name in removeShareResSet)
        {
            ++count;
            GameApp.Inst.DefaultSkillFxMgr.RemoveResource(name);
        }
        LogWrapper.LogInfo("destroy " + count + " resources");
        // Cloned objects of the pool are cleared after the removals; PlayNext then unloads unused
        // assets.
        GameApp.Inst.DefaultSkillFxMgr.ClearClonedGameObject();
    }

    /// <summary>
    /// Loads the resources of away round roundIndex, zero-based, skipping names the pool still
    /// holds. The runner count is at least 2, or the setting divided by 3 in integer division: 8
    /// gives 2 and 12 gives 4.
    /// </summary>
    public IEnumerator LoadRoundAwayTeamSource(int roundIndex)
    {
        LogWrapper.LogInfo("---------------------------------LoadRoundAwayTeamSource");
        HashSet<string> avatarSet = awayAvatarSetList[roundIndex];
        HashSet<string> magicWeaponSet = awayMagicWeaponSetList[roundIndex];
        HashSet<string> instRes = awayInstResSetList[roundIndex];
        HashSet<string> shareRes = awayShareResSetList[roundIndex];

        UnityExtension.CoroutineRunner loadAssetsRunner = new UnityExtension.CoroutineRunner(this, null, Mathf.Max(2, Mathf.FloorToInt(GameLocalSetting.loadingMatchSceneCoroutineCount / 3)));
        int loadedCount = 0;

        foreach (string name in avatarSet)
        {
            if (!GameApp.Inst.DefaultSkillFxMgr.Contains(name))
            {
                ++loadedCount;
                loadAssetsRunner.AddTask(ResourceManager.LoadAvatarObject(name, AddResourceToPool));
            }
        }
        foreach (string name in magicWeaponSet)
        {
            if (!GameApp.Inst.DefaultSkillFxMgr.Contains(name))
            {
                ++loadedCount;
                loadAssetsRunner.AddTask(ResourceManager.LoadAvatarObject(name, AddResourceToPool));
            }
        }
        foreach (string name in instRes)
        {
            if (!GameApp.Inst.DefaultSkillFxMgr.Contains(name))
            {
                ++loadedCount;
                loadAssetsRunner.AddTask(ResourceManager.LoadResourceInstance(name, AddResourceToPool));
            }
        }
        foreach (string name in shareRes)
        {
            if (!GameApp.Inst.DefaultSkillFxMgr.Contains(name))
            {
                ++loadedCount;
                loadAssetsRunner.AddTask(ResourceManager.LoadResource(name, AddResourceToPool));
            }
        }
        LogWrapper.LogInfo("will load " + loadedCount + " resources");
        yield return loadAssetsRunner.Process();
        yield break;
    }

    /// <summary>
    /// Collects one round's names. Normal players, the main player and the main player's pet add
    /// their appearances and skills to avatarSet. The "dummy" magic-weapon body is added for every
    /// round, even without a main player. Each magic weapon adds its body to magicWeaponSet, plus
    /// its skill, its transfer skill, the transfer general template for the player's sex and weapon
    /// type, and, for the Buddha type, buff id 25.
    /// </summary>
    private void AnalyzeRoundResources(MatchInputRound round, ref HashSet<string> avatarSet, ref HashSet<string> magicWeaponSet,
                                      ref HashSet<string> instRes, HashSet<string> shareRes)
    {
        IGenerals gmdl = GameApp.Inst.ModuleMgr.GetModule<IGenerals>();
        AvatarAppearanceData appData = null;
        for (int i = 0; i < round.mNormalPlayer.Count; ++i)
        {
            appData = gmdl.GetAppearanceData(round.mNormalPlayer[i].mBaseAttr.mAvatarName);
            AnalyzeAppearanceResources(appData, gmdl, ref avatarSet, ref instRes, shareRes);

            foreach (MatchSkill sklInfo in round.mNormalPlayer[i].mSkillInfo.mSkills)
            {
                AnalyzeSkillResources(sklInfo.mTemplate, gmdl, ref avatarSet, ref instRes, shareRes);
            }
        }

        if (round.mMainPlayer != null)
        {
            appData = gmdl.GetAppearanceData(round.mMainPlayer.mBaseInfo.mBaseAttr.mAvatarName);
            AnalyzeAppearanceResources(appData, gmdl, ref avatarSet, ref instRes, shareRes);

            foreach (MatchSkill sklInfo in round.mMainPlayer.mBaseInfo.mSkillInfo.mSkills)
            {
                AnalyzeSkillResources(sklInfo.mTemplate, gmdl, ref avatarSet, ref instRes, shareRes);
            }
            //summoned pet
            if (round.mMainPlayer.mPetInfo != null)
            {
                appData = gmdl.GetAppearanceData(round.mMainPlayer.mPetInfo.mAvatarName);
                AnalyzeAppearanceResources(appData, gmdl, ref avatarSet, ref instRes, shareRes);

                if (round.mMainPlayer.mPetInfo.mPassiveSkill != null)
                {
                    AnalyzeSkillResources(round.mMainPlayer.mPetInfo.mPassiveSkill.mTemplate, gmdl, ref avatarSet, ref instRes, shareRes);
                }
                if (round.mMainPlayer.mPetInfo.mSkill != null)
                {
                    AnalyzeSkillResources(round.mMainPlayer.mPetInfo.mSkill.mSkill.mTemplate, gmdl, ref avatarSet, ref instRes, shareRes);
                }
            }
        }

        appData = gmdl.GetMagicWeaponData("dummy");
        AnalyzeAppearanceResources(appData, gmdl, ref magicWeaponSet, ref instRes, shareRes);

        if (round.mMainPlayer != null)
        {
            foreach (MagicWeaponInfo info in round.mMainPlayer.mMagicSkill)
            {
                appData = gmdl.GetMagicWeaponData(info.mAvatarName);
                AnalyzeAppearanceResources(appData, gmdl, ref magicWeaponSet, ref instRes, shareRes);

                AnalyzeSkillResources(info.mSkill.mTemplate, gmdl, ref avatarSet, ref instRes, shareRes);
                SkillInfo transferSkillInfo = gmdl.GetSkillInfo(info.mSkill.mTransferMagicSkillId);
                if (transferSkillInfo != null)
                {
                    AnalyzeSkillResources(transferSkillInfo, gmdl, ref avatarSet, ref instRes, shareRes);
                }
                else
                {
                    LogWrapper.LogError("invalid transfer magic skill id "
                        + info.mSkill.mTransferMagicSkillId + " for magic skill " + info.mSkill.mName);
                }

                GeneralsTemplate gt = GetTransferGeneralTemplate(round.mMainPlayer.mBaseInfo.mBaseAttr.mSex, info.mSkill.mType, gmdl);
                AnalyzeGeneralTemplateResources(gt, gmdl, ref avatarSet, ref instRes, shareRes);

                if (info.mSkill.mType == SkillType.ST_MagicWeaponBuddha)
                {
                    AnalyzeBuffResouce(25, gmdl, ref avatarSet, ref instRes, shareRes);
                }
            }
        }
    }

    /// <summary>
    /// Picks a fixed template id from the weapon type and the player's sex. An unknown weapon type,
    /// or an id with no template, is logged and gives null.
    /// </summary>
    private GeneralsTemplate GetTransferGeneralTemplate(GeneralsSex sex, SkillType mwType, IGenerals genMod)
    {
        int tid;
        if (mwType == SkillType.ST_MagicWeaponBuddha)
        {
            tid = sex == GeneralsSex.GS_Female ? (127) : (124);
        }
        else if (mwType == SkillType.ST_MagicWeaponGod)
        {
            tid = sex == GeneralsSex.GS_Female ? (126) : (123);
        }
        else if (mwType == SkillType.ST_MagicWeaponMonster)
        {
            tid = sex == GeneralsSex.GS_Female ? (128) : (125);
        }
        else
        {
            LogWrapper.LogError("unknown main player type : " + mwType);
            return null;
        }
        GeneralsTemplate gt = genMod.GetGeneralsTemplate(tid);
        if (gt == null)
        {
            LogWrapper.LogError("general template not found for id : " + tid);
            return null;
        }
        return gt;
    }

    /// <summary>
    /// A null appearance adds nothing. Otherwise the prefab name and the appearance's effect
    /// resources are added, along with the prefab and effects of the appearance named by
    /// originAppearance when one is set. Every set is filled in place.
    /// </summary>
    private void AnalyzeAppearanceResources(AvatarAppearanceData appData, IGenerals genMod,
                                            ref HashSet<string> avatarOrMagicWeaponSet, ref HashSet<string> instRes, HashSet<string> shareRes)
    {
        if (appData == null) return;
        avatarOrMagicWeaponSet.Add(appData.AvatarPrefab);
        appData.ExportEffectResources(ref instRes, shareRes);
        if (!String.IsNullOrEmpty(appData.originAppearance))
        {
            AvatarAppearanceData originAppearance = genMod.GetAppearanceData(appData.originAppearance);
            avatarOrMagicWeaponSet.Add(originAppearance.AvatarPrefab);
            originAppearance.ExportEffectResources(ref instRes, shareRes);
        }
    }

    /// <summary>
    /// Adds the visual skill's effects, the skill's buff and self buff, and, for summon skills, the
    /// whole summoned template, which can recurse into that template's own skills.
    /// </summary>
    private void AnalyzeSkillResources(SkillInfo sklInfo, IGenerals genMod, ref HashSet<string> avatarSet, ref HashSet<string> instRes, HashSet<string> shareRes)
    {
        if (sklInfo == null) return;
        genMod.GetVisualSkillInfo(sklInfo.mShowSkill).ExportEffectResources(ref instRes, shareRes);
        AnalyzeBuffResouce(sklInfo.mBuffInfoID, genMod, ref avatarSet, ref instRes, shareRes);
        AnalyzeBuffResouce(sklInfo.mSelfBuffInfoID, genMod, ref avatarSet, ref instRes, shareRes);

        if (sklInfo.mEffectType == SkillEffectType.SET_Summon)
        {
            GeneralsTemplate gt = genMod.GetGeneralsTemplate(sklInfo.mSummonId);
            AnalyzeGeneralTemplateResources(gt, genMod, ref avatarSet, ref instRes, shareRes);
        }
    }

    /// <summary>
    /// A buff id of zero or less, or an unknown id, means no buff. Otherwise the buff's summon
    /// effect, its visual effects and any transform appearance prefab are added.
    /// </summary>
    private void AnalyzeBuffResouce(int buffId, IGenerals genMod,
                                    ref HashSet<string> avatarSet, ref HashSet<string> instRes, HashSet<string> shareRes)
    {
        if (buffId <= 0) return;
        BuffInfo buffInfo = genMod.GetBuffInfo(buffId);
        if (buffInfo == null) return;
        AnalyzeSummonBuff(buffInfo, genMod, ref avatarSet, ref instRes, shareRes);
        VisualBuffInfo visualBuffInfo = genMod.GetVisualBuffInfo(buffInfo.mFxName);
        visualBuffInfo.ExportEffectResources(ref instRes, shareRes);
        if (!String.IsNullOrEmpty(visualBuffInfo.transformAppearance))
        {
            AvatarAppearanceData appData = genMod.GetAppearanceData(visualBuffInfo.transformAppearance);
            appData.ExportEffectResources(ref instRes, shareRes);
            avatarSet.Add(appData.AvatarPrefab);
        }
    }

    /// <summary>
    /// The first effect of type ET_Summon adds template 96 and ends the scan, so a buff with
    /// several summon effects analyses it once.
    /// </summary>
    private void AnalyzeSummonBuff(BuffInfo buff, IGenerals genMod,
                                 ref HashSet<string> avatarSet, ref HashSet<string> instRes, HashSet<string> shareRes)
    {
        if (buff == null) return;
        for (int j = 0; j < buff.mEffects.Count; ++j)
        {
            if (buff.mEffects[j].mType == Match.EffectType.ET_Summon)
            {
                GeneralsTemplate gt = genMod.GetGeneralsTemplate(96);
                AnalyzeGeneralTemplateResources(gt, genMod, ref avatarSet, ref instRes, shareRes);
                break;
            }
        }
    }

    /// <summary>
    /// Adds the template's avatar appearance and every skill in its skill id list, through the same
    /// skill analysis used for players.
    /// </summary>
    private void AnalyzeGeneralTemplateResources(GeneralsTemplate gt, IGenerals genMod,
        ref HashSet<string> avatarSet, ref HashSet<string> instRes, HashSet<string> shareRes)
    {
        AvatarAppearanceData appData = genMod.GetAppearanceData(gt.mAvatar);
        AnalyzeAppearanceResources(appData, genMod, ref avatarSet, ref instRes, shareRes);
        for (int i = 0; i < gt.mSkills.Count; ++i)
        {
            SkillInfo sklInfo = genMod.GetSkillInfo(gt.mSkills[i]);
            AnalyzeSkillResources(sklInfo, genMod, ref avatarSet, ref instRes, shareRes);
        }
    }

    /// <summary>
    /// Used for reinforcements: adds the player's appearance and the template of each of the
    /// player's skills.
    /// </summary>
    private void AnalyzePlayerInfoResources(PlayerInfo pInfo, IGenerals genMod,
        ref HashSet<string> avatarSet, ref HashSet<string> instRes, HashSet<string> shareRes)
    {
        AvatarAppearanceData appData = genMod.GetAppearanceData(pInfo.mBaseAttr.mAvatarName);
        AnalyzeAppearanceResources(appData, genMod, ref avatarSet, ref instRes, shareRes);
        foreach (MatchSkill sklInfo in pInfo.mSkillInfo.mSkills)
        {
            AnalyzeSkillResources(sklInfo.mTemplate, genMod, ref avatarSet, ref instRes,shareRes);
        }
    }
}
