/*
 * Drives an avatar model's visual side in Unity. Init reads the appearance data, finds the
 * skeleton mirror components, scales the model to the configured world size, indexes child
 * transforms by name, then sets up effects, a shadow, and the alpha and color controllers.
 * Combined animations are looked up by name in the data, played on the legacy Animation component,
 * and wrapped in a CombinedAnimationState whose Update returns timeline events, which CreateEffect
 * turns into effect controllers. One saved state lets a temporary animation run and later be
 * restored, and freezing blocks new plays until StopFreeze. The caller ticks UpdateAvatar each
 * frame, and LateUpdate keeps the shadow under the root bone.
 */
namespace ArtSharedDll
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityExtension;

    /// <summary>
    /// Init must run before any update, pause, tint or fade call, because the alpha and color
    /// controllers and the skeleton references are only assigned there.
    /// </summary>
    public class AvatarAppearance : MonoBehaviour
    {
        public const float HPBarMaxHeight = 5f;
        public Animation _avatarAnimation;
        public AvatarAppearanceData _appData;
        /// <summary>
        /// Shared by every AvatarAppearance and created on first access by
        /// SkillSystemWorldRootNode.
        /// </summary>
        private static Transform mSkillSystemWorldRootNode;
        private Transform mRootBone;
        private MirrorSkeleton _skeletonCtrl;
        private SkeletonMirrorData _skeletonDataCtrl;
        private CombinedAnimationState mCombinedAnimState;
        /// <summary>
        /// At most one saved state at a time. It is set by PlayConbinedAnimationAndStoreCurrState
        /// and cleared by RecoverLastStoredAnimState. While it refers to the current state,
        /// StopCurrentAnimation leaves that state undisposed.
        /// </summary>
        private AvatarAppearance.TempAnimStateData mStoredAnimState = null;
        /// <summary>
        /// While true, PlayConbinedAnimation returns the current state unchanged, and
        /// RecoverLastStoredAnimState drops the saved state instead of restoring it.
        /// </summary>
        private bool mFreeze = false;
        /// <summary>
        /// Effects spawned by animation events. They are disposed each time a new combined
        /// animation starts.
        /// </summary>
        private BatchEffectController mAnimEffectsController = new BatchEffectController();
        /// <summary>
        /// Persistent avatar effects and transform effects. They are disposed only by
        /// RemoveAllEffect.
        /// </summary>
        private BatchEffectController mAvatarEffectsContrller = new BatchEffectController();
        /// <summary>
        /// Visual buffs, keyed by buff instance id.
        /// </summary>
        private BatchVisualBuffController mBatchBuffController = new BatchVisualBuffController();
        /// <summary>
        /// Maps transform names to transforms. On duplicate names the first transform found wins,
        /// and the parent appearance is stored under ParentAppearanceNodeName.
        /// </summary>
        private Dictionary<string, Transform> mBones = new Dictionary<string, Transform>();
        private EffectControllerBase mLastTransformEffect;
        private Renderer mAvatarRenderer;
        private Material mAvatarMaterial;
        public const float SCALE_SHADOW_HEIGHT_MAX = 18f;
        public const float SCALE_SHADOW_HEIGHT_MID = 3f;
        public const float SCALE_SHADOW_HEIGHT_MIN = 1f;
        public const float SCALE_SHADOW_HEIGHT_MID_WEIGHT = 0.4f;
        /// <summary>
        /// Seconds left before the shadow is shown. It is set by each played animation and counted
        /// down in LateUpdate.
        /// </summary>
        private float showShadowDelay;
        public AvatarAlphaCtrl mAlphaCtrl;
        private MaterialColorCtrl mColorCtrl;
        /// <summary>
        /// Name of the child node inserted under swapped left/right bones. Init leaves nodes with
        /// this name out of mBones.
        /// </summary>
        public const string sIntermediateNodeName = "IntermediateNode";
        public const string ParentAppearanceNodeName = "__ParentAppearanceNode__";
        private AvatarAppearance mParentAppearance;
        private DieAbsorbController mDieMoveCtrl;
        /// <summary>
        /// Filled in Init in the order left hand, right hand, weapon.
        /// </summary>
        private Transform[] mDummyTfAtkArray;
        private Transform mDummyTfFabao;
        private Transform mDummyTfTop;
        private Transform mDummyTfBody;
        private Transform mDummyTfFoot;
        private Transform mShadowTf;
        private IFightPlayer mOwnerFightPlayer;

        /// <summary>
        /// True once Init has found a transform named "Bip01".
        /// </summary>
        public bool IsRootBoneFound()
        {
            return mRootBone != null;
        }

        public CombinedAnimationState CombinedAnimState
        {
            get
            {
                return mCombinedAnimState;
            }
            private set
            {
            }
        }

        public static Transform SkillSystemWorldRootNode
        {
            get
            {
                // Unity's overloaded null check also treats a destroyed node as null, so a
                // destroyed root is recreated here.
                if (mSkillSystemWorldRootNode != null)
                {
                    return mSkillSystemWorldRootNode;
                }
                else
                {
                    mSkillSystemWorldRootNode = new GameObject().transform;
                    mSkillSystemWorldRootNode.name = "SkillSystemWorldRootNode";
                    mSkillSystemWorldRootNode.ClearLocal();
                    return mSkillSystemWorldRootNode;
                }
            }
        }

        public Dictionary<string, Transform> Bones
        {
            get
            {
                return mBones;
            }
        }

        public Renderer AvatarRenderer
        {
            get
            {
                return mAvatarRenderer;
            }
            private set
            {
            }
        }

        /// <summary>
        /// Reads and writes the enabled flag of the MirrorSkeleton found in Init.
        /// </summary>
        public bool mirrorEnabled
        {
            get
            {
                return _skeletonCtrl.enabled;
            }
            set
            {
                _skeletonCtrl.enabled = value;
            }
        }

        public Transform[] dummyTfAtkArray
        {
            get => this.mDummyTfAtkArray;
            private set => this.mDummyTfAtkArray = value;
        }

        public Transform dummyTfFabao
        {
            get => this.mDummyTfFabao;
            private set => this.mDummyTfFabao = value;
        }

        public Transform dummyTfTop
        {
            get => this.mDummyTfTop;
            private set => this.mDummyTfTop = value;
        }

        public Transform dummyTfBody
        {
            get => this.mDummyTfBody;
            private set => this.mDummyTfBody = value;
        }

        public Transform dummyTfFoot
        {
            get => this.mDummyTfFoot;
            private set => this.mDummyTfFoot = value;
        }

        /// <summary>
        /// If a shadow is assigned before Init, InitShadow keeps it and does not load the prefab.
        /// </summary>
        public UnityEngine.Transform shadowTf
        {
            get => this.mShadowTf;
            set => this.mShadowTf = value;
        }

        public IFightPlayer ownerFightPlayer
        {
            get => this.mOwnerFightPlayer;
            private set => this.mOwnerFightPlayer = value;
        }

        public void Init(AvatarAppearanceData appData, bool attackLeft, AvatarAppearance parentApp, IFightPlayer owner, bool withAvatarFx = true)
        {
            _skeletonCtrl = GetComponentInChildren<MirrorSkeleton>();
            _skeletonDataCtrl = GetComponentInChildren<SkeletonMirrorData>();
            // The model is mirrored when attackLeft differs from the data flag. For example,
            // attackLeft true with the flag false gives mirroring on, and both true gives
            // mirroring off.
            mirrorEnabled = attackLeft != appData.mirrorOnAttackToRight;
            ownerFightPlayer = owner;
            // Makes the next played animation start with Play rather than a cross-fade.
            mAnimNotPlayedAfterInit = true;
            mDieMoveCtrl = null;
            dummyTfFabao = this._skeletonDataCtrl._dummyFabao;
            // The foot dummy is the SkeletonMirrorData object's own transform, not a child dummy.
            dummyTfFoot = this._skeletonDataCtrl.transform;
            dummyTfBody = this._skeletonDataCtrl._dummyHit;
            dummyTfTop = this._skeletonDataCtrl._dummyTop;
            dummyTfAtkArray = new Transform[] { this._skeletonDataCtrl._dummyLeftHand, this._skeletonDataCtrl._dummyRightHand, this._skeletonDataCtrl._dummyWeapon };
            if (dummyTfTop != null)
            {
                dummyTfTop.localEulerAngles = UnityEngine.Vector3.zero;
            }
            _appData = appData;

            _avatarAnimation = GetComponentInChildren<Animation>();

            if (_appData.rotateY180)
                _avatarAnimation.transform.localEulerAngles = new Vector3(0f, 180f, 0f);

            // Divides by the parent's world scale so the avatar's world scale equals avatarScale.
            // For example, avatarScale 2 under a parent with lossy scale (4,4,4) gives localScale
            // 0.5, which yields a world scale of 2.
            Vector3 s = new Vector3(_appData.avatarScale, _appData.avatarScale, _appData.avatarScale);
            Vector3 parentScale = transform.parent != null ? transform.parent.lossyScale : Vector3.one;
            transform.localScale = new Vector3(s.x / parentScale.x, s.y / parentScale.y, s.z / parentScale.z);

            //load materials
            mAvatarRenderer = GetComponentInChildren<SkinnedMeshRenderer>();
            // Renderer.material returns this renderer's own material instance, so tint and texture
            // changes affect only this avatar.
            if (mAvatarRenderer != null)
                mAvatarMaterial = mAvatarRenderer.material;
            else
                LogWrapper.LogError("can't find skin mesh renderer for avatar " + name);

            // Runs before the bone scan, so the parent entry is already in mBones and the scan
            // only adds names not yet present.
            SetParentAppearance(parentApp);

            //init bones
            Transform[] allTfs = _avatarAnimation.gameObject.GetComponentsInChildren<Transform>();
            for (int i = 0; i < allTfs.Length; i++)
            {
                // GetComponentsInChildren includes the Animation object itself, so it is skipped
                // by name along with intermediate nodes.
                if (allTfs[i].name != _avatarAnimation.name && allTfs[i].name != sIntermediateNodeName)
                {
                    if (mBones.ContainsKey(allTfs[i].name))
                    {
                        LogWrapper.LogWarning(string.Format("appearance {0} has multiple bones named {1}", this.name, allTfs[i].name));
                    }
                    else
                        mBones.Add(allTfs[i].name, allTfs[i]);
                }

                // The first transform in traversal order named "Bip01" becomes the root bone that
                // the shadow follows.
                if (mRootBone == null && allTfs[i].name == "Bip01")
                    mRootBone = allTfs[i];
            }
            if (mRootBone == null)
                LogWrapper.LogWarning("root bone not found in " + name);

            // Effects are spawned after the bone scan because EffectFactory receives mBones and
            // mirrorEnabled.
            if (withAvatarFx)
            {
                //load effects
                SpawnEffect();
            }

            SetExtraTexture();

            // InitShadow must precede InitAlphaCtrl, which reads the shadow's MeshRenderer.
            InitShadow();

            InitAlphaCtrl(mAvatarRenderer);

            // The color controller is created only once and stays bound to the material seen on
            // the first Init.
            if (mColorCtrl == null)
            {
                mColorCtrl = new MaterialColorCtrl(mAvatarMaterial);
            }
        }

        /// <summary>
        /// Passing null only clears the reference. An earlier entry under ParentAppearanceNodeName
        /// stays in mBones.
        /// </summary>
        public void SetParentAppearance(AvatarAppearance parentApp)
        {
            mParentAppearance = parentApp;
            if (parentApp == null)
                return;

            if (mBones.ContainsKey(ParentAppearanceNodeName))
                mBones[ParentAppearanceNodeName] = parentApp.transform;
            else
                mBones.Add(ParentAppearanceNodeName, parentApp.transform);
        }

        /// <summary>
        /// On a repeat Init the existing controller is only reset. Otherwise a new one is bound to
        /// the avatar material, the avatar renderer and the shadow's MeshRenderer.
        /// </summary>
        private void InitAlphaCtrl(Renderer avatarRenderer)
        {
            if (mAlphaCtrl != null)
            {
                mAlphaCtrl.Reset();
                return;
            }
            mAlphaCtrl = new AvatarAlphaCtrl();
            mAlphaCtrl.Init(mAvatarMaterial, avatarRenderer, shadowTf.GetComponent<MeshRenderer>());
        }

        public void StartAlphaFade()
        {
            mAlphaCtrl.Play();
        }

        public void StopAlphaFade()
        {
            mAlphaCtrl.Reset();
        }

        public void PlayHitColorAnim(float fadeStart = 0.6f, float fadeDuration = 0.1f)
        {
            mColorCtrl.PlayHitColorAnim(fadeStart, fadeDuration);
        }

        public void StopHitColorAnim()
        {
            mColorCtrl.StopHitColorAnim();
        }

        public void SetTintColor(Color color, float intensity, float brightness)
        {
            mColorCtrl.SetDefaultTint(color, intensity, brightness);
        }

        public void updateTintBrightness(float t)
        {
            mColorCtrl.updateBrightness(t);
        }

        /// <summary>
        /// Loads the shadow prefab from Resources, parents it at the avatar's local origin, and
        /// scales it by shadowScale. LateUpdate later overrides the scale whenever a root bone
        /// exists.
        /// </summary>
        private void InitShadow()
        {
            if (shadowTf != null)
                return;

            GameObject go = Instantiate(Resources.Load("Misc/Prefab/Prefab_CharShadow")) as GameObject;
            shadowTf = go.transform;
            shadowTf.parent = transform;
            shadowTf.localPosition = Vector3.zero;
            shadowTf.localScale = new Vector3(_appData.shadowScale, _appData.shadowScale, _appData.shadowScale);
        }

        /// <summary>
        /// Toggles the whole shadow GameObject. shadowVisible only toggles its renderer, and that
        /// renderer flag is what animations and LateUpdate drive.
        /// </summary>
        public bool shadowEnabled
        {
            get
            {
                return shadowTf.gameObject.activeSelf;
            }
            set
            {
                shadowTf.gameObject.SetActive(value);
            }
        }

        public bool shadowVisible
        {
            get
            {
                return shadowTf.renderer.enabled;
            }
            set
            {
                shadowTf.renderer.enabled = value;
            }
        }

        public bool avatarVisible
        {
            get
            {
                return mAvatarRenderer.enabled;
            }
            set
            {
                mAvatarRenderer.enabled = value;
            }
        }

        /// <summary>
        /// With rotateY180 the model faces opposite to dir. A nonzero dirOffsetY then adds a yaw
        /// that is negated for the player. For example, an offset of 10 gives -10 degrees for the
        /// player and +10 otherwise.
        /// </summary>
        public void SetModelWorldDirection(Vector3 dir, bool isplayer)
        {
            if (_appData.rotateY180)
                _avatarAnimation.transform.forward = -dir;
            else
                _avatarAnimation.transform.forward = dir;

            if (_appData.dirOffsetY != 0)
            {
                _avatarAnimation.transform.rotation *= Quaternion.Euler(0f, (_appData.dirOffsetY * (isplayer ? -1f : 1f)), 0f);
            }
        }

        /// <summary>
        /// Replaces the avatar material's main texture with "AvatarExtraTex/" plus the configured
        /// name. It does nothing when there is no material or no name.
        /// </summary>
        private void SetExtraTexture()
        {
            if (mAvatarMaterial == null || string.IsNullOrEmpty(_appData.extraTexture))
                return;
            Texture2D texture = ResourceManagerHolder.Instance.GetResource("AvatarExtraTex/" + _appData.extraTexture) as Texture2D;
            if (texture == null)
            {
                LogWrapper.LogError("loaded appearance extra texture is null : " + _appData.extraTexture);
                return;
            }
            mAvatarMaterial.mainTexture = texture;
        }

        /// <summary>
        /// Creates the persistent effects listed in the data. It stops silently when effects are
        /// globally disabled.
        /// </summary>
        private void SpawnEffect()
        {
            if (_appData == null)
                return;

            if (!EffectFactory.EnableEffect)
                return;

            for (int i = 0; i < _appData.AvatarFxList.Count; i++)
            {
                mAvatarEffectsContrller.Add(EffectFactory.CreateEffect(_appData.AvatarFxList[i],
                   transform, mBones, mirrorEnabled, null, mAvatarRenderer), null);
            }
        }

        /// <summary>
        /// Linear, case-insensitive search over the data's clips that returns the first match. If
        /// nothing matches it logs a warning and returns null, and PlayConbinedAnimation then
        /// reports the null clip.
        /// </summary>
        public CombinedAnimationClip GetCombinedAnimation(string animName)
        {
            for (int i = 0; i < _appData.AnimClips.Count; i++)
            {
                CombinedAnimationClip clip = _appData.AnimClips[i];
                if (clip.animName.Equals(animName, System.StringComparison.InvariantCultureIgnoreCase))
                    return clip;
            }

            LogWrapper.LogWarning(string.Format("can't find combined Animation {0} in {1}", animName, _appData.AvatarPrefab));
            return null;
        }

        /// <summary>
        /// Same matching as GetCombinedAnimation, but without logging.
        /// </summary>
        public bool HasCombinedAnimation(string animName)
        {
            for (int i = 0; i < _appData.AnimClips.Count; i++)
            {
                CombinedAnimationClip clip = _appData.AnimClips[i];
                if (clip.animName.Equals(animName, System.StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Snapshots the current state only when nothing is saved yet or forceStore is set.
        /// Repeated calls therefore keep the earliest snapshot. The temporary clip then plays with
        /// no length limit, and crossFade is passed inverted as noCrossFade.
        /// </summary>
        public CombinedAnimationState PlayConbinedAnimationAndStoreCurrState(string combinedAnimName, bool crossFade, bool forceStore = false)
        {
            if (mCombinedAnimState != null && (mStoredAnimState == null || forceStore))
            {
                mStoredAnimState = new TempAnimStateData();
                mStoredAnimState.state = this.mCombinedAnimState;
                mStoredAnimState.comAnimName = this.mCombinedAnimState.CombinedAnimName;
                mStoredAnimState.time = this.mCombinedAnimState.RawAnimStateTime;
            }
            else if (mStoredAnimState == null && mCombinedAnimState == null)
            {
                // Nothing is playing and nothing is saved, so there is nothing to return to later.
                LogWrapper.LogError(string.Format("current anim state is null, can't be stored"));
            }
            CombinedAnimationClip targetClip = GetCombinedAnimation(combinedAnimName);

            return PlayConbinedAnimation(targetClip, null, float.MaxValue, -1f, !crossFade);
        }

        /// <summary>
        /// Restores the saved state only when the current animation has the saved name or the saved
        /// state carries a skill. Otherwise the current animation keeps playing. In every path the
        /// snapshot is cleared.
        /// </summary>
        public void RecoverLastStoredAnimState()
        {
            if (mStoredAnimState == null)
            {
                LogWrapper.LogWarning("mStoredAnimState is null, can't restore it");
                return;
            }

            // A frozen avatar discards the snapshot. StopFreeze clears the flag before calling
            // here, so its recovery does run.
            if (mFreeze)
            {
                this.mStoredAnimState = null;
                return;
            }

            if (this.mCombinedAnimState.CombinedAnimName == mStoredAnimState.comAnimName || mStoredAnimState.state.HasSkill())
            {
                CombinedAnimationClip clip = GetCombinedAnimation(mStoredAnimState.comAnimName);
                // Replays the raw clip, writes back the saved time, and samples so the pose jumps
                // to that time in the same frame.
                _avatarAnimation.Play(clip.rawClipName);
                mStoredAnimState.state.RawAnimStateTime = mStoredAnimState.time;
                _avatarAnimation.Sample();
                // The temporary state is disposed unless it is the saved state itself.
                if (mCombinedAnimState != mStoredAnimState.state)
                    mCombinedAnimState.Dispose();
                mCombinedAnimState = mStoredAnimState.state;
            }
            mStoredAnimState = null;
        }

        public CombinedAnimationState PlayConbinedAnimation(string combinedAnimName)
        {
            CombinedAnimationClip targetClip = GetCombinedAnimation(combinedAnimName);
            return PlayConbinedAnimation(targetClip);
        }

        /// <summary>
        /// Set again by Init, so the first animation after Init uses Play and is not blended from a
        /// previous pose.
        /// </summary>
        private bool mAnimNotPlayedAfterInit = true;

        /// <summary>
        /// Stops the current animation and its event effects, starts the raw clip, and wraps it in
        /// a new CombinedAnimationState that becomes the current state. Returns null for a null
        /// clip, and returns the unchanged current state while frozen.
        /// </summary>
        public CombinedAnimationState PlayConbinedAnimation(CombinedAnimationClip ca, VisualSkillInfo visualSkill = null,
            float maxLen = float.MaxValue, float forceLen = -1f, bool noCrossFade = false)
        {
            if (ca == null)
            {
                LogWrapper.LogError("combined animation is null, can't be played");
                return null;
            }

            if (mFreeze)
                return mCombinedAnimState;

            StopCurrentAnimation();

            AnimationState clipState = this._avatarAnimation[ca.rawClipName];

            if (clipState != null)
            {
                if (noCrossFade || mAnimNotPlayedAfterInit)
                {
                    this._avatarAnimation.Play(ca.rawClipName);
                    mAnimNotPlayedAfterInit = false;
                }
                else
                {
                    // Rewinds the target clip so the 0.2 s cross-fade starts from its first frame
                    // even if the clip was already playing.
                    clipState.time = 0f;
                    this._avatarAnimation.CrossFade(ca.rawClipName, 0.2f);
                }

                // Non-looping clips are set to ClampForever so they hold their last frame instead
                // of stopping.
                if (clipState.wrapMode != WrapMode.Loop)
                    clipState.wrapMode = WrapMode.ClampForever;
            }
            else
                LogWrapper.LogError(string.Format("raw clip {0} is not found in {1}", ca.rawClipName, _appData.AvatarPrefab));

            // The state is created even when the raw clip is missing. forceLen only applies to a
            // found, non-looping clip and is -1 otherwise.
            mCombinedAnimState = new CombinedAnimationState(this, clipState, ca, visualSkill, maxLen,
                                    clipState != null && clipState.wrapMode != WrapMode.Loop ? forceLen : -1f);

            // Hides the shadow until the clip's delay has elapsed. For example, a delay of 0.5
            // keeps it hidden for about 0.5 s of LateUpdate frames, while a delay of 0 or less
            // shows it at once.
            showShadowDelay = ca.showShadowDelay;
            shadowVisible = showShadowDelay <= 0f;
            return this.mCombinedAnimState;
        }

        /// <summary>
        /// Plays the skill's combined clip with the skill attached and the default forceLen, with
        /// cross-fade unless this is the first play after Init. Returns null and logs an error when
        /// the clip is missing.
        /// </summary>
        public CombinedAnimationState PlaySkill(VisualSkillInfo skill, float maxLen = float.MaxValue)
        {
            CombinedAnimationClip combineClip = GetCombinedAnimation(skill.combinedAnimationClip);
            if (combineClip == null)
            {
                LogWrapper.LogError(string.Format("combined animation {0} for avatar {1} is not found", skill.combinedAnimationClip, _appData.AvatarPrefab));
                return null;
            }

            return PlayConbinedAnimation(combineClip, skill, maxLen);
        }

        private void StopCurrentAnimation()
        {
            // A current state that is also the saved state survives, so RecoverLastStoredAnimState
            // can return to it.
            if (mStoredAnimState == null || mStoredAnimState.state != mCombinedAnimState)
            {
                if (mCombinedAnimState != null)
                    mCombinedAnimState.Dispose();
                mCombinedAnimState = null;
            }
            mAnimEffectsController.Dispose();
        }

        /// <summary>
        /// Returns the timeline events fired this frame, or null when animation updates are skipped
        /// or nothing is playing. Effects, buffs, fade, tint and the die move still advance either
        /// way.
        /// </summary>
        public List<TimeLineEvent> UpdateAvatar(float dt, bool updateAnimation)
        {
            List<TimeLineEvent> eventTriggered = null;
            if (updateAnimation && mCombinedAnimState != null)
            {
                eventTriggered = mCombinedAnimState.Update(dt);
            }
            mAnimEffectsController.Update(dt);
            mAvatarEffectsContrller.Update(dt);
            mBatchBuffController.Update(dt);

            UpdateAvatarBasic(dt);

            return eventTriggered;
        }

        public void UpdateAvatarBasic(float dt)
        {
            mAlphaCtrl.Update(dt);
            mColorCtrl.Update(dt);
            if (mDieMoveCtrl != null)
            {
                // The die-move controller is dropped once its Update returns true.
                if (mDieMoveCtrl.Update(dt))
                    mDieMoveCtrl = null;
            }
        }

        /// <summary>
        /// Builds an effect for each event whose category is Effect, typically the list returned by
        /// UpdateAvatar. The effects go to the per-animation controller, so the next animation
        /// disposes them.
        /// </summary>
        public void CreateEffect(List<TimeLineEvent> evts)
        {
            if (evts == null)
                return;

            if (!EffectFactory.EnableEffect)
                return;

            for (int i = 0; i < evts.Count; i++)
            {
                if (evts[i].Catagory == TimeLineEventCatagory.Effect)
                {
                    EffectControllerBase effect = EffectFactory.CreateEffect(TypeCaster.TypeCastWithCheck<EffectInfoBase>(evts[i]), 
                        this.transform, mBones, mirrorEnabled, null, mAvatarRenderer);
                    if (effect != null)
                        mAnimEffectsController.Add(effect, null);
                    else
                        LogWrapper.LogError(string.Format("effect in combined animation {0} can't be created", mCombinedAnimState.CombinedAnimName));
                }
            }
        }

        public void PauseAvatar()
        {
            // The animation is left running while a snapshot is saved. Effects and buffs are
            // always paused.
            if (mStoredAnimState == null && mCombinedAnimState != null)
                mCombinedAnimState.Pause();
            mAnimEffectsController.Pause();
            mAvatarEffectsContrller.Pause();
            mBatchBuffController.Pause();
        }

        public void StartFreeze()
        {
            mFreeze = true;
            // Expects an animation to be playing.
            mCombinedAnimState.Pause();
        }

        public void StopFreeze()
        {
            if (mCombinedAnimState != null)
            {
                mCombinedAnimState.Resume();
            }
            // Cleared before recovery, because RecoverLastStoredAnimState discards the snapshot
            // while frozen.
            mFreeze = false;

            if (mStoredAnimState != null)
            {
                RecoverLastStoredAnimState();
            }
        }

        public void ResumeAvatar()
        {
            // A frozen animation stays paused until StopFreeze, but effects and buffs resume.
            if (!mFreeze && mCombinedAnimState != null)
            {
                mCombinedAnimState.Resume();
            }
            mAnimEffectsController.Resume();
            mAvatarEffectsContrller.Resume();
            mBatchBuffController.Resume();
        }

        /// <summary>
        /// Disposes event effects, persistent effects and buffs. The animation state is left
        /// untouched.
        /// </summary>
        public void RemoveAllEffect()
        {
            mAnimEffectsController.Dispose();
            mAvatarEffectsContrller.Dispose();
            mBatchBuffController.Dispose();
        }

        /// <summary>
        /// Body maps to the hit dummy and Top to the top dummy. Foot, any other value, or a missing
        /// dummy falls back to the avatar's own transform, not to dummyTfFoot.
        /// </summary>
        public Transform GetHitPartTransform(FxTarget hitPartType)
        {
            Transform tf = null;

            switch (hitPartType)
            {
                case FxTarget.Body:
                    tf = _skeletonDataCtrl._dummyHit;
                    break;
                case FxTarget.Foot:
                    tf = null;
                    break;
                case FxTarget.Top:
                    tf = _skeletonDataCtrl._dummyTop;
                    break;
                default:
                    tf = null;
                    break;
            }

            if (tf == null)
                tf = transform;
            return tf;
        }

        /// <summary>
        /// Returns every key in mBones, including the parent appearance entry when set. The flag
        /// removes only the two exact names checked below.
        /// </summary>
        public string[] GetAllBoneNames(bool exceptDummyHandBones)
        {
            List<string> list = new List<string>(mBones.Count);
            foreach (string key in mBones.Keys)
            {
                if (exceptDummyHandBones && (key == "dummy_left_hand" || key == "dummy_right_hand")) { }
                else
                    list.Add(key);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Returns null for an empty or unknown name.
        /// </summary>
        public Transform GetBoneByName(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            Transform result = null;
            this.mBones.TryGetValue(name, out result);
            return result;
        }

        /// <summary>
        /// Looks the bone up by key, then checks the transform's actual name. Swapped left or right
        /// bones get an intermediate node to attach to, and other bones are returned as they are.
        /// </summary>
        public Transform GetAttachNodeUnderBone(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;

            Transform tf = null;
            if (this.mBones.TryGetValue(name, out tf))
            {
                if (BoneSpecChecker.IsSwappedLeftBoneName(tf.name))
                {
                    tf = AddGetIntermediateNode(tf, mBones, true, this.mirrorEnabled);
                }
                else if (BoneSpecChecker.IsSwappedRightBoneName(tf.name))
                {
                    tf = AddGetIntermediateNode(tf, mBones, false, this.mirrorEnabled);
                }
                return tf;
            }
            return null;
        }

        /// <summary>
        /// Reuses an existing child named IntermediateNode and updates its component's enabled flag
        /// to needMirror. Otherwise it creates that node at the bone's origin and links it to the
        /// opposite-side bone.
        /// </summary>
        public static Transform AddGetIntermediateNode(Transform bone, Dictionary<string, Transform> bones, bool isLeft, bool needMirror)
        {
            Transform tf = bone;
            for (int i = 0; i < bone.childCount; i++)
            {
                if (bone.GetChild(i).name == sIntermediateNodeName)
                {
                    tf = bone.GetChild(i);
                    EntityEffectOnSwapBoneIntermediateNode ctrl = tf.GetComponent<EntityEffectOnSwapBoneIntermediateNode>();
                    if (ctrl != null)
                        ctrl.enabled = needMirror;
                    break;
                }
            }

            if (tf == bone)
            {
                GameObject go = new GameObject();
                go.name = sIntermediateNodeName;
                GameHelper.AttachObjectAtOrigin(bone, go.transform, false, false);

                string swapBoneName = "";
                // The opposite bone's name comes from swapping the side marker. For example, "X L
                // Y" becomes "X R Y" for a left bone, and the reverse for a right bone.
                if (isLeft)
                    swapBoneName = bone.name.Replace(" L ", " R ");
                else
                    swapBoneName = bone.name.Replace(" R ", " L ");

                Transform swapBonetf = null;
                bones.TryGetValue(swapBoneName, out swapBonetf);
                if (swapBonetf != null)
                {
                    EntityEffectOnSwapBoneIntermediateNode swapScript = go.AddComponent<EntityEffectOnSwapBoneIntermediateNode>();
                    swapScript.Init(swapBonetf, needMirror);
                    tf = go.transform;
                }
                else
                {
                    // Without an opposite bone the new node is destroyed and the bone itself is
                    // returned.
                    GameObject.Destroy(go);
                }
            }
            return tf;
        }

        public void AddBuff(int buffInstId, VisualBuffInfo buff)
        {
            // The buff's visual controller is bound to this avatar. Trigger and Remove find it
            // again by the same instance id.
            mBatchBuffController.Add(buffInstId, new VisualBuffCtrl(this, buff));
        }

        public void TriggerBuff(int buffInstId)
        {
            mBatchBuffController.Trigger(buffInstId);
        }

        public void RemoveBuff(int buffInstId)
        {
            mBatchBuffController.Remove(buffInstId);
        }

        /// <summary>
        /// Removes the previous transform effect, then creates one effect per runtime event of the
        /// buff's main fx. A null buff only removes the previous effect, and disabled effects skip
        /// the removal too.
        /// </summary>
        public void TriggerTransformEffect(VisualBuffInfo buffInfo)
        {
            if (!EffectFactory.EnableEffect)
                return;

            mAvatarEffectsContrller.Remove(mLastTransformEffect);

            if (buffInfo != null)
            {
                for (int i = 0; i < buffInfo.mainFx.RuntimeEventCount; i++)
                {
                    EffectInfoBase effect = TypeCaster.TypeCastWithCheck<EffectInfoBase>(buffInfo.mainFx.GetRuntimeEvent(i));
                    // After the loop this field holds the effect from the last event, and that is
                    // the one the next call removes.
                    mLastTransformEffect = EffectFactory.CreateEffect(effect, transform, mBones, mirrorEnabled, null, mAvatarRenderer);
                    mAvatarEffectsContrller.Add(mLastTransformEffect, null);
                }
            }
        }

        /// <summary>
        /// LateUpdate runs after Unity has applied animation for the frame, so the shadow follows
        /// the current root bone pose.
        /// </summary>
        void LateUpdate()
        {
            SyncShadowWithRootBone();
        }

        void SyncShadowWithRootBone()
        {
            // The countdown runs before the root bone check, so the shadow still appears on
            // avatars without a root bone.
            if (showShadowDelay > 0f)
            {
                showShadowDelay -= Time.deltaTime;
                if (showShadowDelay <= 0f)
                {
                    shadowVisible = true;
                }
            }

            if (mRootBone == null)
                return;

            // Places the shadow under the root bone's horizontal position, at the avatar's ground
            // height.
            Vector3 shadowPos = mRootBone.position;
            shadowPos.y = transform.position.y;
            shadowTf.position = shadowPos;

            const float SCALE_SHADOW_HEIGHT_MAX = 18f;
            const float SCALE_SHADOW_HEIGHT_MID = 3f;
            const float SCALE_SHADOW_HEIGHT_MIN = 1f;
            const float SCALE_SHADOW_HEIGHT_MID_WEIGHT = 0.4f;

            // The root bone height, clamped to 1..18, shrinks the shadow in two linear segments.
            // With shadowScale 1 and shadowScaleMin 0.2 the midpoint scale is 0.68. A height of 1
            // or less gives 1, a height of 2 gives 0.84, and a height of 10.5 gives 0.44.
            float shadowScale = Mathf.Clamp(mRootBone.localPosition.y, SCALE_SHADOW_HEIGHT_MIN, SCALE_SHADOW_HEIGHT_MAX);
            float midScale = Mathf.Lerp(_appData.shadowScale, _appData.shadowScaleMin, SCALE_SHADOW_HEIGHT_MID_WEIGHT);
            if (shadowScale < SCALE_SHADOW_HEIGHT_MID)
            {
                shadowTf.localScale = Vector3.one * Mathf.Lerp(_appData.shadowScale, midScale, (shadowScale - SCALE_SHADOW_HEIGHT_MIN) / (SCALE_SHADOW_HEIGHT_MID - SCALE_SHADOW_HEIGHT_MIN));
            }
            else
            {
                shadowTf.localScale = Vector3.one * Mathf.Lerp(midScale, _appData.shadowScaleMin, (shadowScale - SCALE_SHADOW_HEIGHT_MID) / (SCALE_SHADOW_HEIGHT_MAX - SCALE_SHADOW_HEIGHT_MID));
            }
        }

        /// <summary>
        /// Ignored while a die move is running. Otherwise it starts moving this transform from its
        /// current position toward dstTrans, driven by UpdateAvatarBasic.
        /// </summary>
        public void DieAndAbsorbAway(UnityEngine.Transform dstTrans, AbsorbEntityInfo info, Action onComplete)
        {
            if (mDieMoveCtrl != null)
                return;

            if (mDieMoveCtrl == null)
                mDieMoveCtrl = new DieAbsorbController(transform, null, transform.position, dstTrans, info, onComplete);
        }

        /// <summary>
        /// False when no animation is playing.
        /// </summary>
        public bool IsNonIdleAnimFinish(string curIdleName)
        {
            bool bRet = mCombinedAnimState != null && mCombinedAnimState.IsNonIdleFinish(curIdleName);
            return bRet;
        }

        /// <summary>
        /// Holds the state reference, its animation name and its raw time at the moment it was
        /// saved. RecoverLastStoredAnimState writes that time back into the state.
        /// </summary>
        private class TempAnimStateData
        {
            public CombinedAnimationState state;
            public string comAnimName;
            public float time;
        }
    }
}
