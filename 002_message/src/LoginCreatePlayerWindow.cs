/*
 * Drives the character-creation selection scene. It instantiates a 3D scene with a camera animator
 * and two character slots, one per gender, and lets scroll buttons, two side objects and swipes
 * turn the camera between them. SetData must run first: it builds the scene, the slots and every
 * input hook, and ends by turning right so the female slot starts in front. TurnCamera starts a
 * turn and locks input. Update then fades tints and scales the slots each frame, and once the
 * camera clip has run out it idles the slots and re-enables the opposite scroll button. IsMale
 * reads which scroll button is enabled, so the button states double as the gender choice.
 */
using ArtSharedDll;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 玩家在创建角色的时候的选人界面
/// </summary>
public class LoginCreatePlayerWindow : UIBasePane
{
    public UIButton returnLoginBtn;
    public UIButton leftScrollBtn;
    public UIButton rightScrollBtn;
    public GameObject leftBtn;
    public GameObject rightBtn;
    /// <summary>
    /// Callback fired by PlayRandAnimation after its fixed delay; SetData stores it in
    /// onOverHandler.
    /// </summary>
    public delegate void RandNameAniOverHanlder();
    public UILabel logIllegality;
    public UIInput nameInput;
    public GameObject randomNameBtn;
    public Animation randAni;
    public GameObject randParSys;
    public UIButton startGameBtn;

    public UIGestureDirection gestureHandler;
    public Collider lockCollider;
    public Transform topLeft;
    public Transform bottomRight;
    /// <summary>
    /// Root of the instantiated selection scene; created in SetData and destroyed in Close.
    /// </summary>
    private Transform sceneTf;
    /// <summary>
    /// Camera animator whose clip plays forward to turn right and backward to turn left; the sign
    /// of its speed tells Update which way the current turn runs.
    /// </summary>
    private Animator sceneCameraAnim;
    /// <summary>
    /// Tint brightness of the slot moving to the back, while the slot moving forward goes to 1.
    /// </summary>
    const float charDarkBrightness = 0.8f;

    /// <summary>
    /// True from TurnCamera until Update sees the camera clip run past either end.
    /// </summary>
    bool isCamAnimPlaying;
    /// <summary>
    /// Seconds since the current turn began, accumulated in Update.
    /// </summary>
    float turnCameraTime;
    /// <summary>
    /// Length of the longer of the two slot move clips started by the current turn; slot scaling
    /// runs only until this time passes.
    /// </summary>
    float turnCameraTotalDuration;
    public RandNameAniOverHanlder onOverHandler;
    private CharSlotInfo maleData;
    private CharSlotInfo femaleData; 

    public void SetData(RandNameAniOverHanlder mOnOverHandler)
    {
        // Everything else here hangs off this scene root, so SetData has to run before the first
        // Update or the slot fields are still null.
        sceneTf = ResourceManager.InstantiateGameObject("Scene/xuanren").transform;
        sceneCameraAnim = sceneTf.FindChild("Camera").GetComponent<Animator>();

        Camera camera = sceneTf.GetComponentInChildren<Camera>();
        // Reuses or adds a viewport component on the scene camera and anchors it between the two
        // UI transforms.
        UISceneViewport viewport = NGUITools.AddMissingComponent<UISceneViewport>(camera.gameObject);
        viewport.topLeft = topLeft;
        viewport.bottomRight = bottomRight;

        // Both gendered characters exist at once, and each starts in the back idle pose.
        maleData = new CharSlotInfo(sceneTf.FindChild("people/nanzhujue_spot"), true);
        maleData.PlayIdleBack();

        femaleData = new CharSlotInfo(sceneTf.FindChild("people/nvzhujue_spot"), false);
        femaleData.PlayIdleBack();

        // Disabled scroll buttons keep full colour at 40% alpha.
        leftScrollBtn.disabledColor = new Color(1, 1, 1, 0.4f);
        rightScrollBtn.disabledColor = new Color(1, 1, 1, 0.4f);

        EventDelegate.Set(leftScrollBtn.onClick, TurnLeft);
        EventDelegate.Set(rightScrollBtn.onClick, TurnRight);

        // The side objects turn the same way as the scroll buttons. TurnCamera toggles their
        // colliders so that only the one turning away from the current front slot responds.
        UIEventListener.Get(leftBtn).onClick = (GameObject go) =>
        {
            TurnLeft();
        };

        UIEventListener.Get(rightBtn).onClick = (GameObject go) =>
        {
            TurnRight();
        };

        // Starting state: the right button is off, and swipes stay off until the first turn
        // finishes. TurnRight then brings the female slot forward, so the window opens with IsMale
        // false.
        rightScrollBtn.isEnabled = false;
        gestureHandler.collider.enabled = false;
        TurnRight();

        // A left swipe turns right and a right swipe turns left, each only if the swipe succeeded
        // and the matching scroll button is enabled; during a turn both buttons are off, so swipes
        // are ignored.
        gestureHandler.showDirectionHandler = (UIGestureDirection.SwipeDirection dir, bool suc) =>
        {
            if (suc)
            {
                if (rightScrollBtn.isEnabled && dir == UIGestureDirection.SwipeDirection.Left)
                {
                    TurnRight();
                }
                else if (leftScrollBtn.isEnabled && dir == UIGestureDirection.SwipeDirection.Right)
                {
                    TurnLeft();
                }
            }
        };

        UIEventListener.Get(randomNameBtn).onClick = RandName;

        this.onOverHandler = mOnOverHandler;
    }

    /// <summary>
    /// One gendered character slot: a live avatar plus a vertically mirrored copy drawn with a
    /// shadow material. The same animation and transform calls drive both.
    /// </summary>
    internal class CharSlotInfo
    {
        internal Transform rootTf;
        internal AvatarAppearance charApp;
        internal AvatarAppearance shadowApp;

        /// <summary>
        /// Front slots grow to this multiple of the template scale; with avatarScale 1 the size is
        /// 1 at the back and 1.4 in front.
        /// </summary>
        const float SCALE_FACTOR = 1.4f;
        readonly Vector3 SCALE_AVATAR_MIN;
        readonly Vector3 SCALE_AVATAR_MAX;
        readonly Vector3 SCALE_SHADOW_MIN;
        readonly Vector3 SCALE_SHADOW_MAX;

        /// <summary>
        /// Half the length of the last walk-back and walk-out clips; Scale uses them as the time
        /// over which the size changes.
        /// </summary>
        float moveDurationBack;
        float moveDurationFront;

        internal CharSlotInfo(Transform charRoot, bool male)
        {
            rootTf = charRoot;
            CreatePlayerModule cpModule = GameApp.Inst.ModuleMgr.GetModule<CreatePlayerModule>();
            AvatarAppearanceData charData = male ? cpModule.mMaleTemplate.mAppearanceData : cpModule.mFemaleTemplate.mAppearanceData;

            GameObject avatar = ResourceManager.InstantiateGameObject(charData.AvatarPrefab);
            // The shadow is a clone of the already instantiated avatar, and every one of its
            // renderers then gets the gendered shadow material.
            GameObject shadow = UnityEngine.Object.Instantiate(avatar) as GameObject;
            shadow.name += "_shadow";

            Material shadowMat = Resources.Load<Material>(string.Format("Misc/CharShadow/{0}", male ? "xuanren_nanzhujue" : "xuanren_nvzhujiao"));
            foreach (Renderer render in shadow.GetComponentsInChildren<Renderer>())
            {
                render.material = shadowMat;
            }

            // Each copy gets its own appearance component, initialised from the same template, so
            // Play can drive them in step.
            charApp = avatar.AddComponent<AvatarAppearance>();
            charApp.Init(charData, false, null, null);
            charApp.shadowEnabled = false;
            shadowApp = shadow.AddComponent<AvatarAppearance>();
            shadowApp.Init(charData, false, null, null);
            shadowApp.shadowEnabled = false;

            avatar.transform.SetParent(rootTf, false);
            shadow.transform.SetParent(rootTf, false);
            // Negating the local Y scale flips the clone upside down under the avatar. The shadow
            // scale limits below keep that negative Y, so scaling never unflips it.
            Vector3 v3 = shadow.transform.localScale;
            v3.Set(v3.x, -v3.y, v3.z);
            shadow.transform.localScale = v3;

            SCALE_AVATAR_MIN = charData.avatarScale * Vector3.one;
            SCALE_AVATAR_MAX = SCALE_FACTOR * charData.avatarScale * Vector3.one;
            SCALE_SHADOW_MIN = charData.avatarScale * new Vector3(1, -1, 1);
            SCALE_SHADOW_MAX = SCALE_FACTOR * charData.avatarScale * new Vector3(1, -1, 1);
            //增加技能模型与效果的预加载

            HashSet<string> mSkillsEffectsHashSet = new HashSet<string>();
            // Each clip adds its resource paths to the two sets, so a path shared by several clips
            // is loaded only once per slot.
            HashSet<string> prefabHashSet = new HashSet<string>();

            foreach (CombinedAnimationClip combinedAnimationClip in charApp._appData.AnimClips)
            {
                combinedAnimationClip.ExportEffectResources(ref mSkillsEffectsHashSet, prefabHashSet);
            }

            // Entries of the first set are instantiated as scene objects and entries of the second
            // are only loaded; each is registered with the default skill effect manager under its
            // path.
            foreach (var item in mSkillsEffectsHashSet)
            {
                GameApp.Inst.DefaultSkillFxMgr.Add(item, ResourceManager.InstantiateGameObject(item));
            }

            foreach (var item in prefabHashSet)
            {
                GameApp.Inst.DefaultSkillFxMgr.Add(item, ResourceManager.LoadResource(item));
            }
        }

        /// <summary>
        /// Plays the same combined animation on the avatar and its shadow so they stay in sync.
        /// </summary>
        void Play(string animName)
        {
            charApp.PlayConbinedAnimation(animName);
            shadowApp.PlayConbinedAnimation(animName);
        }

        internal void PlayIdleBack()
        {
            Play(AvatarAnim.Idle_yuanchu.ToString());
        }

        internal void PlayIdleFront()
        {
            Play(AvatarAnim.Idle_yuandi.ToString());
        }

        internal float PlayMoveBack()
        {
            Play(AvatarAnim.Zouhui.ToString());
            // The length is read right after Play, so it belongs to the clip just started;
            // TurnCamera takes the longer of the two slots' lengths as the turn duration.
            float totalTime = charApp.CombinedAnimState.CombinedAnimPlayLength;
            moveDurationBack = totalTime * 0.5f;
            return totalTime;
        }

        internal float PlayMoveFront()
        {
            Play(AvatarAnim.Zouchu.ToString());
            float totalTime = charApp.CombinedAnimState.CombinedAnimPlayLength;
            moveDurationFront = totalTime * 0.5f; // 由于动作制作时,模型前进回传的动作长度仅为1:2,所以,此处的权重为0.5f
            return totalTime;
        }

        /// <summary>
        /// Lerps both copies between the min and max scale over half the move clip and clamps past
        /// that. With a 2 s clip moveDurationFront is 1 s, so at time 0.5 the factor is 1.2 times
        /// avatarScale, and from 1 s on it stays 1.4. Moving back runs the same path from max to
        /// min.
        /// </summary>
        internal void Scale(bool moveFront, float time)
        {
            if (moveFront)
            {
                charApp.transform.localScale = Vector3.Lerp(SCALE_AVATAR_MIN, SCALE_AVATAR_MAX, Mathf.Clamp01(time / moveDurationFront));
                shadowApp.transform.localScale = Vector3.Lerp(SCALE_SHADOW_MIN, SCALE_SHADOW_MAX, Mathf.Clamp01(time / moveDurationFront));
            }
            else
            {
                charApp.transform.localScale = Vector3.Lerp(SCALE_AVATAR_MAX, SCALE_AVATAR_MIN, Mathf.Clamp01(time / moveDurationBack));
                shadowApp.transform.localScale = Vector3.Lerp(SCALE_SHADOW_MAX, SCALE_SHADOW_MIN, Mathf.Clamp01(time / moveDurationBack));
            }
        }

        internal void SetTransform(Vector3 pos, Vector3 rot)
        {
            charApp.transform.localPosition = shadowApp.transform.localPosition = pos;
            charApp.transform.localEulerAngles = shadowApp.transform.localEulerAngles = rot;
        }
    }

    public override void Close()
    {
        base.Close();
        // Destroys the whole instantiated scene, including both slots.
        UnityEngine.Object.Destroy(sceneTf.gameObject);
    }

    /// <summary>
    /// The right scroll button is enabled only at rest after a left turn, when the male slot is in
    /// front. It is false during any turn.
    /// </summary>
    public bool IsMale { get { return this.rightScrollBtn.isEnabled; } }

    void TurnLeft()
    {
        TurnCamera(true);
    }

    void TurnRight()
    {
        TurnCamera(false);
    }

    /// <summary>
    /// toLeft plays the camera clip backward from its end and brings the male slot forward;
    /// otherwise the clip plays forward from its start and brings the female slot forward.
    /// </summary>
    void TurnCamera(bool toLeft)
    {
        sceneCameraAnim.speed = toLeft ? -1 : 1;
        sceneCameraAnim.Play("Camera01", 0, toLeft == false ? 0 : 1);
        // Evaluates the animator at once so the start pose applies immediately rather than on the
        // next animator tick.
        sceneCameraAnim.Update(0);
        isCamAnimPlaying = true;

        if (toLeft)
        {
            // The scroll button for this direction is disabled now. The other one is already off
            // and is re-enabled only when Update sees the clip finish.
            leftScrollBtn.isEnabled = false;
            rightBtn.collider.enabled = true;
            leftBtn.collider.enabled = false;
            // The turn lasts as long as the longer of the two move clips started here, and
            // turnCameraTime restarts from zero.
            turnCameraTotalDuration = Mathf.Max(maleData.PlayMoveFront(), femaleData.PlayMoveBack());
            turnCameraTime = 0;
        }
        else
        {
            rightScrollBtn.isEnabled = false;
            rightBtn.collider.enabled = false;
            leftBtn.collider.enabled = true;
            turnCameraTotalDuration = Mathf.Max(maleData.PlayMoveBack(), femaleData.PlayMoveFront());
            turnCameraTime = 0;
        }

        // Stays enabled for the whole turn; Update disables it when the turn ends.
        lockCollider.enabled = true;
    }

    void Update()
    {
        // Only the live avatars are updated here, every frame.
        maleData.charApp.UpdateAvatar(Time.deltaTime, true);
        femaleData.charApp.UpdateAvatar(Time.deltaTime, true);

        if (isCamAnimPlaying)
        {
            // Both branches use the same formulas because normalizedTime runs from 0 to 1 forward
            // and from 1 to 0 backward. Turning right, the male dims from 1 to 0.8 while the
            // female brightens; turning left, the reverse happens. At normTime 0.5 both are at
            // 0.9.
            AnimatorStateInfo state = sceneCameraAnim.GetCurrentAnimatorStateInfo(0);
            float normTime = state.normalizedTime;

            if (sceneCameraAnim.speed > 0)
            {
                maleData.charApp.updateTintBrightness(Mathf.Lerp(1f, charDarkBrightness, normTime));
                femaleData.charApp.updateTintBrightness(Mathf.Lerp(charDarkBrightness, 1f, normTime));
            }
            else if (sceneCameraAnim.speed < 0)
            {
                maleData.charApp.updateTintBrightness(Mathf.Lerp(1f, charDarkBrightness, normTime));
                femaleData.charApp.updateTintBrightness(Mathf.Lerp(charDarkBrightness, 1f, normTime));
            }

            turnCameraTime += Time.deltaTime;

            if (turnCameraTime <= turnCameraTotalDuration)
            {
                // The slot coming forward is the male one when the camera runs backward and the
                // female one otherwise.
                maleData.Scale(sceneCameraAnim.speed < 0, turnCameraTime);
                femaleData.Scale(sceneCameraAnim.speed >= 0, turnCameraTime);
            }
            else
            {
                // Slot motion is done, but the turn ends only once the camera clip has passed 1
                // going forward or dropped below 0 going backward. A camera clip longer than the
                // slot clips therefore keeps the lock until it finishes.
                float animNormTime = sceneCameraAnim.GetCurrentAnimatorStateInfo(0).normalizedTime;
                bool animPlayOver = animNormTime > 1 || animNormTime < 0;

                if (animPlayOver)
                {
                    isCamAnimPlaying = false;
                    turnCameraTime = turnCameraTotalDuration = 0;
                    // A finished right turn leaves the female in front and enables the left button
                    // and swipes. A finished left turn leaves the male in front and enables the
                    // right button.
                    if (sceneCameraAnim.speed > 0)
                    {
                        leftScrollBtn.isEnabled = true;
                        gestureHandler.collider.enabled = true;
                        maleData.PlayIdleBack();
                        femaleData.PlayIdleFront();
                    }
                    else if (sceneCameraAnim.speed < 0)
                    {
                        rightScrollBtn.isEnabled = true;
                        maleData.PlayIdleFront();
                        femaleData.PlayIdleBack();
                    }
                    lockCollider.enabled = false;
                }
            }
        }
    }

    void RandName(GameObject randGo)
    {
        StartCoroutine(PlayRandAnimation());
    }
    IEnumerator PlayRandAnimation()
    {
        // Deactivating and then reactivating restarts the particle object, so it replays on every
        // click.
        NGUITools.SetActive(randParSys, false);
        NGUITools.SetActive(randParSys, true);
        randAni.Play();
        // After a fixed delay, the handler given to SetData is called.
        yield return new WaitForSeconds(0.41666666f);
        onOverHandler();
    }

    /// <summary>
    /// Detaches the scroll button and random-name handlers that SetData set, and removes the given
    /// handler from onOverHandler.
    /// </summary>
    public void Dispose(RandNameAniOverHanlder mOnOverHandler)
    {
        EventDelegate.Remove(leftScrollBtn.onClick, TurnLeft);
        EventDelegate.Remove(rightScrollBtn.onClick, TurnRight);
        UIEventListener.Get(randomNameBtn).onClick -= RandName;
        this.onOverHandler -= mOnOverHandler;
    }
}
