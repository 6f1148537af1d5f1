/*
 * Drives one combatant in a match scene: a default appearance, an optional transform appearance
 * and any attached magic weapons. InitUnitData must run first, since every other member reads the
 * appearance, scene manager and weapon table it sets. The Appearance property and the
 * current-animation property point at either the default or the alternate slot, depending on
 * whether a transform buff is active. The scene calls DoUpdate each frame; skills, hits, buffs and
 * pause go through the public methods. When the unit is done, its appearances and weapons either
 * go back to the scene pool or are destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityExtension;
using ArtSharedDll;
using Match;
using EffectType = Match.EffectType;

public class AvatarController : MonoBehaviour, IFightPlayer {
    //Init时传入的参数
    public bool IsPlayer { get; private set; }
    public int PosIdx    { get; private set; }
    public bool IsPaused { get; private set; }
    public bool IsReinforce { get; private set; }
    public bool IsNewCreated { get; private set; }

    //不需要保存的临时变量
    private MatchSceneManager mSceneMgr;

    /// <summary>
    /// Weapon controllers keyed by appearance data ID; GetMagicWeapon looks weapons up by that same
    /// key.
    /// </summary>
    private Dictionary<string, MagicWeaponController> mMagicWeaponCtrlList = new Dictionary<string, MagicWeaponController>();
    private AvatarAppearance DefAppearance { get; set; }
    private AvatarAppearance AltAppearance { get; set; }
    /// <summary>
    /// Reads and writes the alternate slot while a transform is active, and the default slot
    /// otherwise.
    /// </summary>
    public AvatarAppearance Appearance {
        get { return mIsAltAppEnabled ? AltAppearance : DefAppearance; }
        set {
            if(mIsAltAppEnabled) AltAppearance = value;
            else DefAppearance = value;
        }
    }
    private ShakeCtrl mShakeCtrl;
    private bool mIsAltAppEnabled = false;
    
    private CombinedAnimationState mDefCurrentAnim;
    private CombinedAnimationState mAltCurrentAnim;
    private CombinedAnimationState mDefTempAnim;
    private CombinedAnimationState mAltTempAnim;
    /// <summary>
    /// Each appearance keeps its own last-played state, so a transform can carry the animation name
    /// across in both directions.
    /// </summary>
    private CombinedAnimationState mCurrentAnim {
            get   { return mIsAltAppEnabled ? mAltCurrentAnim : mDefCurrentAnim; }
            set { if(mIsAltAppEnabled) mAltCurrentAnim = value; else mDefCurrentAnim = value; }
    }
    private float mDefLastAnimTime,mAltLastAnimTime;
    public Action<CombinedAnimationState> OnNonLoopAnimationFinish;

    //========================public method============================================
    public void DoUpdate(float dt)
    {
        //更新挂载在武器Dummy上的武器挂件
        foreach (var kv in mMagicWeaponCtrlList) {
            // Weapons are advanced even while paused; their pause is applied through SetPauseState
            // instead.
            kv.Value.DoUpdate(dt);
        }
        if (IsPaused) {
            // While paused, only the basic appearance update runs and the current state is not
            // advanced.
            Appearance.UpdateAvatarBasic(dt);
        }
        else {
            Appearance.UpdateAvatar(dt, true);
            if(mCurrentAnim != null) {
                // States that carry a skill are not advanced here; a non-skill state that returns
                // a sub-object event is logged as an error.
                if(!mCurrentAnim.HasSkill()) {
                    if(mCurrentAnim.Update(dt) != null) {
                        LogWrapper.LogError("non skill combined animation has triggered subObj event");
                    }
                }
                // This is checked on every update, so the callback fires each frame for as long as
                // the same state reports finished.
                if(mCurrentAnim.IsAnimationAndEventsFinished() && OnNonLoopAnimationFinish != null) {
                    OnNonLoopAnimationFinish(mCurrentAnim);
                }
            }
        }
    }

    public void InitUnitData(bool isplayer, int pos, Match.PlayerInfo info, bool isReinforce, MatchSceneManager mgr, AvatarAppearanceData appData, GameObject avatar, Dictionary<string, AppearanceDataInstPair> mwList) {
        IsPlayer = isplayer;
        IsReinforce = isReinforce;
        IsNewCreated = true;
        PosIdx = pos;
        mSceneMgr = mgr;
        // Produces side prefix, then position, then prefab, e.g. player at pos 2 with prefab
        // "Hero" gives "ply2_Hero".
        name = string.Format("{1}{2}_{0}", appData.AvatarPrefab, isplayer ? "ply" : "eny", pos);

        avatar.transform.SetParentAndClearLocal(this.transform);

        //添加Avatar组件
        DefAppearance = avatar.AddComponentIfNotExist<AvatarAppearance>();
        // With no transform active this writes DefAppearance again; the default appearance must
        // exist before the weapon loop, because weapon Init reads owner.Appearance.
        Appearance = DefAppearance;
        Appearance.Init(appData, !isplayer, null, this);
        MatchSceneData sceneData = mgr.sceneData;
        if(sceneData != null) {
            Appearance.SetTintColor(sceneData.TintColor, sceneData.TintIntensity, sceneData.TintBrightness);
        }

        // The shake component sits on the animation object, so the shake moves the model and not
        // this root.
        mShakeCtrl = Appearance._avatarAnimation.gameObject.AddComponentIfNotExist<ShakeCtrl>();

        foreach (var appearanceData in mwList.Values) {
            if (appearanceData.data == null) continue;
            // When two entries share an ID, only the first gets a controller.
            if (mMagicWeaponCtrlList.ContainsKey(appearanceData.data.ID)) continue;

            if (appearanceData.inst == null) {
                LogWrapper.LogError("magic weapon inst is not found: " + appearanceData.data.ID);
                continue;
            }
            // The new controller's Init re-parents the instance under this unit's fabao dummy.
            MagicWeaponController ctrl = appearanceData.inst.AddComponent<MagicWeaponController>();
            ctrl.Init(this, isplayer, appearanceData.data);
            mMagicWeaponCtrlList.Add(appearanceData.data.ID, ctrl);
        }
    }


    public void PlayOnHitEffect(HitDamageType HitType) {
        // The hit colour always plays; only the shake below has guards.
        Appearance.PlayHitColorAnim(0.6f,0.07f);
        ShakeInfoConfig.ShakeParam sand = mSceneMgr._Logic.GetShakeInfo().GetShakeParam(HitType);

        if (sand == null)
            return;

        if (mShakeCtrl == null)
            return;
        // An active shake is not restarted, so rapid hits do not cut the shake short.
        if (mShakeCtrl.IsPlaying())
            return;

        mShakeCtrl.duration = sand.duration;
        mShakeCtrl.method = sand.method;
        mShakeCtrl.methodStyle = sand.methodStyle;
        mShakeCtrl.loopType = sand.loopType;
        mShakeCtrl.loopNum = sand.loopNum;
        mShakeCtrl.animationCurve = sand.animationCurve;
        mShakeCtrl.to = sand.range;

        mShakeCtrl.Play();
    }

    //根据命令来旋转方向
    public void SetDirection(Vector3 direction) {
        // A zero vector is ignored, so the model keeps its facing.
        if (direction != Vector3.zero) {
            direction.y = 0;

            // Depth is damped harder going back than forward: (1,0,-4) becomes (1,0,-0.4) and
            // (1,0,4) becomes (1,0,2), so the model turns mostly sideways.
            if (direction.z < 0) {
                direction.z = direction.z*0.1f;
            } else {
                direction.z = direction.z*0.5f;
            }

            Appearance.SetModelWorldDirection(direction, IsPlayer);
        }
    }

    public CombinedAnimationState PlayAnim(string animClipName, VisualSkillInfo vskl = null, bool randomAnimStartTime = false, bool noCrossFade = false) {
        if (animClipName == null)
            return null;

        // An unknown clip returns null and leaves the current state as it was.
        if (Appearance.HasCombinedAnimation(animClipName)) {
            CombinedAnimationClip clip = Appearance.GetCombinedAnimation(animClipName);
            mCurrentAnim = Appearance.PlayConbinedAnimation(clip, vskl, float.MaxValue, -1, noCrossFade);
            if(randomAnimStartTime) {
                // Start time is drawn from [0, length), so units playing the same loop are out of
                // step with each other.
                mCurrentAnim.RawAnimStateTime = UnityEngine.Random.Range(0, mCurrentAnim.RawAnimStateLength);
            }
            return mCurrentAnim;
        }

        return null;
    }

    public void DieAndFadeout() {
        // Reuses the critical-hit colour and shake as the death hit, then plays Die and fades this
        // unit and its weapons.
        PlayOnHitEffect(HitDamageType.HDT_Critical);
        PlayAnim(AvatarAnim.Die.ToString());
        foreach (var v in mMagicWeaponCtrlList) {
            v.Value.Die();
        }
        Appearance.RemoveAllEffect();
        
        Appearance.StartAlphaFade();
        Appearance.StopHitColorAnim();
    }

    public MagicWeaponController GetMagicWeapon(string avatarName) {
        // A null or empty name returns null without logging; an unknown name logs an error.
        if (string.IsNullOrEmpty(avatarName)) {
            return null;
        }

        MagicWeaponController mw = null;

        if (mMagicWeaponCtrlList.TryGetValue(avatarName, out mw)) {
            return mw;
        }

        LogWrapper.LogError("can't find magic weapon : " + avatarName);
        return null;
    }

    public void OnRoundEnd() {
        IsNewCreated = false;
        // Weapon idles go straight through the weapon appearance, so the weapon controller's own
        // tracked state is not updated.
        PlayAnim(AvatarAnim.Idle.ToString());
        foreach (var kv in mMagicWeaponCtrlList) {
            kv.Value.appearance.PlayConbinedAnimation(AvatarAnim.Idle.ToString());
        }
    }

    public void TryPlayHitAnimation() {
        if (IsPaused) {
            // While paused, Hit plays on the appearance without replacing the tracked current
            // state, so Resume still restores the stored one.
            Appearance.PlayConbinedAnimation(AvatarAnim.Hit.ToString());
            return;
        }
        if((mCurrentAnim != null) && mCurrentAnim.HasSkill()) {
            //如果正在做动技不做击打动画更改
            return;
        } else {
            PlayAnim(AvatarAnim.Hit.ToString());
        }
    }
    
    /// <summary>
    /// 专门播放技能
    /// </summary>
    public MagicWeaponAnimator PlaySkill (string sklName, float maxLen, bool mwSkill, string mwName) {
        VisualSkillInfo vi = GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetVisualSkillInfo(sklName);
        // When the weapon is not found, the animator gets a null weapon appearance.
        var mw = GetMagicWeapon(mwName);
        MagicWeaponAnimator animator = new MagicWeaponAnimator(this.Appearance, mw != null ? mw.appearance : null,
            vi, mSceneMgr._positionIndicator.GetDefaultPosition(IsPlayer, PosIdx));

        if (mwSkill) {
            //魔器技能只是抽出了魔器外观为技能动作，和战魂技能作区分
            switch(animator.mwAnimData.animType) {
                case MWAnimType.Weapon_Ranged:
                case MWAnimType.Weapon_Melee:
                    animator.avatarState = PlayAnim(vi.combinedAnimationClip, VisualSkillInfo.DUMMY);
                    break;
                case MWAnimType.Avatar_Ranged:
                case MWAnimType.Avatar_Melee:
                    animator.avatarState = PlayAnim(animator.mwAnimData.preCastAnimName);
                    break;
            }
            // Weapons start hidden, see MagicWeaponController.Init, and are shown here for weapon
            // skills.
            if(mw != null) {
                mw.appearance.avatarVisible = true;
                mw.appearance.gameObject.SetActive(true);
            }
        } else {
            // A skill without a weapon plays the clip with its full visual info.
            animator.avatarState = PlayAnim(vi.combinedAnimationClip, vi);
        }
        return animator;
    }

    public void Pause() {
        // The IsPaused guard keeps a second Pause from overwriting the stored state with Idle.
        if (!IsPaused) {
            Appearance.PlayConbinedAnimationAndStoreCurrState(AvatarAnim.Idle.ToString(), true);
            Appearance.StopHitColorAnim();
            Appearance.PauseAvatar();
            foreach (var kv in mMagicWeaponCtrlList) {
                kv.Value.SetPauseState(true);
            }
            IsPaused = true;
        }
    }

    public void Resume() {
        if (IsPaused) {
            // Restores the state stored by Pause before unfreezing the appearance.
            Appearance.RecoverLastStoredAnimState();
            Appearance.ResumeAvatar();
            foreach (var kv in mMagicWeaponCtrlList) {
                kv.Value.SetPauseState(false);
            }
            IsPaused = false;
        }
    }

    /// <summary>
    /// 将角色加入最前景渲染队列
    /// </summary>
    public void SetForeEnd(bool isFore) {
        if (this.gameObject == null)
            return;
        int layer = this.gameObject.layer;

        // Toggles between the foreground layer and Default; nothing is set when the layer already
        // matches.
        int desLayer = LayerMask.NameToLayer(isFore ? "AvatarFore" : "Default"); //前景渲染层Fore
        if (layer != desLayer) {
            NGUITools.SetLayer(this.gameObject, desLayer);
        }
    }

    /// <summary>
    /// 运行时更换角色外观，不让框架调用，请游戏内部自己调用
    /// </summary>
    /// <param name="newAppName"> 新Appearance的名字</param>
    public void ChangeDefaultAppearance(string newAppName) {
        IGenerals generals = GameApp.Inst.ModuleMgr.GetModule<IGenerals>();

        AvatarAppearanceData data = generals.GetAppearanceData(newAppName);
        // The new appearance comes from the scene's object source by prefab name and is set up
        // like the one in InitUnitData.
        AvatarAppearance newApp = mSceneMgr.GetAvatarObject(data.AvatarPrefab).GetComponent<AvatarAppearance>();
        newApp.Init(data, !this.IsPlayer, null, this);
        newApp.transform.SetParentAndClearLocal(this.transform);

        //和scene保持同步
        MatchSceneData sceneData = mSceneMgr.sceneData;
        if(sceneData != null) {
            newApp.SetTintColor(sceneData.TintColor, sceneData.TintIntensity, sceneData.TintBrightness);
        }

        newApp.PlayConbinedAnimation(AvatarAnim.Idle.ToString());

        var oldAppearance = DefAppearance;
        // Only the default slot is replaced; an active transform appearance stays in use until it
        // is removed.
        DefAppearance = newApp;

        //更新魔器的Owner
        foreach (var kv in mMagicWeaponCtrlList) {
            // ChangeOwner reads Appearance, so while a transform is active the weapons go under
            // the alternate appearance's dummy.
            kv.Value.ChangeOwner(this);
        }

        NGUITools.SetLayer(newApp.gameObject, oldAppearance.gameObject.layer);

        if (oldAppearance != null) {
            oldAppearance.RemoveAllEffect();
            // The old appearance goes back to the pool under its prefab name.
            mSceneMgr.AddResourceToPool(oldAppearance._appData.AvatarPrefab, oldAppearance.gameObject);
        }
    }

    public void AddBuff(int buffInstId, BuffType bType, EffectType eType, string buffName)
    {
        VisualBuffInfo vi = GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetVisualBuffInfo(buffName);
        // bType values not listed here fall through this switch with no effect.
        switch (bType) {
            case BuffType.BT_Normal:
            case BuffType.BT_MainHalo:
            case BuffType.BT_ViceHalo:
                // Each effect type here, and any other, takes the same AddBuff call.
                switch (eType) {
                    case EffectType.ET_PhysicalDamageAvoid:
                        Appearance.AddBuff(buffInstId, vi);
                        break;
                    case EffectType.ET_MagicDamageAvoid:
                        Appearance.AddBuff(buffInstId, vi);
                        break;
                    case EffectType.ET_BreakAvoid:
                        Appearance.AddBuff(buffInstId, vi);
                        break;
                    case EffectType.ET_AddHP:
                        Appearance.AddBuff(buffInstId, vi);
                        break;
                    case EffectType.ET_PhysicalDamage:
                    case EffectType.ET_MagicDamage:
                        Appearance.AddBuff(buffInstId, vi);
                        break;
                    case EffectType.ET_Control:
                    default:
                        Appearance.AddBuff(buffInstId, vi);
                        break;
                }
                break;
            case BuffType.BT_Control:
                Appearance.AddBuff(buffInstId, vi);
                break;
            case BuffType.BT_Transform:
                // Uses the buff's transform appearance; without one, it falls back to the data's
                // origin appearance.
                string appName = vi.transformAppearance ?? Appearance._appData.originAppearance;
                if(string.IsNullOrEmpty(appName)) {
                    LogWrapper.LogError("变形外观数据不正确", vi.transformAppearance, Appearance._appData.originAppearance);
                } else if(!mIsAltAppEnabled) {
                    DefAppearance.gameObject.SetActive(false);
                    // The flag is set before AltAppearance is assigned, so from here on Appearance
                    // and the current-state property refer to the alternate slot.
                    mIsAltAppEnabled = true;
                    IGenerals general = GameApp.Inst.ModuleMgr.GetModule<IGenerals>();
                    AvatarAppearanceData data = general.GetAppearanceData(appName);
                    AltAppearance = mSceneMgr.GetAvatarObject(data.AvatarPrefab).GetComponent<AvatarAppearance>();
                    AltAppearance.Init(data, !this.IsPlayer, null, this);
                    AltAppearance.transform.SetParentAndClearLocal(this.transform);
                    MatchSceneData sceneData = mSceneMgr.sceneData;
                    if(sceneData != null) {
                        AltAppearance.SetTintColor(sceneData.TintColor, sceneData.TintIntensity, sceneData.TintBrightness);
                    }
                    // Carries the default state's animation over when the new appearance has it,
                    // and falls back to Idle otherwise.
                    AltAppearance.PlayConbinedAnimation(!AltAppearance.HasCombinedAnimation(mDefCurrentAnim.CombinedAnimName) ? AvatarAnim.Idle.ToString() : mDefCurrentAnim.CombinedAnimName);
                    Appearance.TriggerTransformEffect(vi);
                    VisualBuffCtrl.AffectAvatar(Appearance, vi.affectType);
                    // Copies the layer so a unit in the foreground stays there after transforming.
                    NGUITools.SetLayer(AltAppearance.gameObject, DefAppearance.gameObject.layer);
                }
                break;
        }
    }

    public void RemoveBuff(BuffType bType, string buffName, int buffInstId)
    {
        if (bType == BuffType.BT_Control) {
            Appearance.RemoveBuff(buffInstId);
        } else if (bType == BuffType.BT_Transform) {
            // Removing a transform when none is active does nothing.
            if(!mIsAltAppEnabled) return;
            
            VisualBuffInfo vi = GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetVisualBuffInfo(buffName);
            DefAppearance.gameObject.SetActive(true);
            // Clearing the flag first makes the effect and colour reset below apply to the default
            // appearance.
            mIsAltAppEnabled = false;
            // Resumes, on the default appearance, the animation the transformed form was playing.
            if(mAltCurrentAnim != null) DefAppearance.PlayConbinedAnimation(mAltCurrentAnim.CombinedAnimName);
            Appearance.TriggerTransformEffect(vi);
            Appearance.StopHitColorAnim();
                NGUITools.SetLayer(DefAppearance.gameObject, AltAppearance.gameObject.layer);
            AltAppearance.RemoveAllEffect();
            mSceneMgr.AddResourceToPool(AltAppearance._appData.AvatarPrefab, AltAppearance.gameObject);
            // Clearing the slot lets ReturnPlayerResourceToPool skip it.
            AltAppearance = null;
        } else {
            Appearance.RemoveBuff(buffInstId);
        }
    }

    public void TriggerBuff(int buffInstId) {
        Appearance.TriggerBuff(buffInstId);
    }

    public void Destroy() {
        Appearance.RemoveAllEffect();
        foreach (var kv in mMagicWeaponCtrlList) {
            // The no-argument method name does not clash with the overload used here; this is
            // UnityEngine.Object.Destroy, which is deferred to the end of the frame.
            Destroy(kv.Value.gameObject);
        }
        Destroy(this.gameObject);
    }

    //================ Attribute ===================//
    public Transform[] DummyObjAtkArray {
        get { return Appearance.dummyTfAtkArray; }
    }

    public Transform DummyObjFabao {
        get { return Appearance.dummyTfFabao; }
    }

    /// <summary>
    /// 身体中心点
    /// </summary>
    public Transform DummyObjBody {
        get { return Appearance.dummyTfBody; }
    }

    /// <summary>
    /// 脚底
    /// </summary>
    public Transform DummyObjFoot {
        get { return Appearance.dummyTfFoot; }
    }

    public Vector3 HpPosition {
        get {
            Vector3 result;
            
            if(Appearance.dummyTfTop == null) {
                result = Appearance.transform.position;
                // With no top dummy, the height is an absolute 3 in world space.
                result.y = 3;
                return result;
            }
    
            result = Appearance.dummyTfTop.TransformPoint(Appearance._appData.hpPosOffset);
            //判断是否头顶是否可能会低于人物
            float averageY = result.y-Appearance.transform.position.y;
            // The point is clamped to at most 5 above the appearance: a head point 7 above is
            // lowered by 2.
            if(averageY>5) {
                result.y-=(averageY-5);
            }
            return result;
        }
    }

    //================ Utility ====================//
    public float GetDistanceTo(AvatarController target, bool space2d) {
        // The 2D case drops height and measures on x and z: (0,5,0) to (3,0,4) gives 5.
        if (space2d) {
            var pos1 = this.transform.localPosition;
            var pos2 = new Vector2(pos1.x, this.transform.localPosition.z);
            pos1 = target.transform.localPosition;
            var pos4 = new Vector2(pos1.x, target.transform.localPosition.z);
            return Vector2.Distance(pos2, pos4);
        } else {
            return Vector3.Distance(this.transform.localPosition, target.transform.localPosition);
        }
    }

    /// <summary> 
    /// lobby可能是playerAppearnace,需要把整个appearance及其下面挂载的资源都释放掉
    /// </summary>
    public void ReturnPlayerResourceToPool() {
        if (DefAppearance != null) {
            var gameObject = DefAppearance.gameObject;
            gameObject.transform.parent = null;
            // Renaming to the prefab name makes that name the pool key below.
            gameObject.name = DefAppearance._appData.AvatarPrefab;
            DefAppearance.RemoveAllEffect(); //所有face特效需要清理

            mSceneMgr.AddResourceToPool(gameObject.name, gameObject);
        }
        if(AltAppearance != null) {
            var gameObject = AltAppearance.gameObject;
            gameObject.transform.parent = null;
            gameObject.name = AltAppearance._appData.AvatarPrefab;
            AltAppearance.RemoveAllEffect();
            mSceneMgr.AddResourceToPool(gameObject.name, gameObject);
        }
        foreach (var kv in mMagicWeaponCtrlList) {
            var gameObject = kv.Value.gameObject;
            gameObject.transform.parent = null;
            gameObject.name = kv.Value.appearance._appData.AvatarPrefab;
            kv.Value.appearance.RemoveAllEffect();
            // The controller is removed so that a later InitUnitData can add a fresh one to the
            // pooled instance.
            gameObject.RemoveComponent<MagicWeaponController>();
            mSceneMgr.AddResourceToPool(gameObject.name, gameObject);
        }
    }

    /// <summary>
    /// Either field may be null; InitUnitData skips such entries, and logs the ones with a missing
    /// instance.
    /// </summary>
    public class AppearanceDataInstPair {
        public AvatarAppearanceData data;
        public GameObject inst;
    }
}
