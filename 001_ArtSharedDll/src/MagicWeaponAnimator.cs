/*
 * Runs one magic-weapon skill as a per-frame state machine that moves, hides and shows either the
 * weapon or the caster, depending on the configured animation type. Prepare resolves a world
 * target and builds a list of local waypoints, SetMoveAnim optionally rescales speeds and attaches
 * a move state, and the caller then calls Update every frame and reacts to the returned Retcode.
 * Update always works through the phases in one order: release and pre-cast wait, the outward
 * walk, a middle hide/event wait, the post-cast delay, the return walk, then completion. The moved
 * transform, waypoint indices and leg timers are shared by all phases, and Prepare resets them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ArtSharedDll;

public class MagicWeaponAnimator
{
    /// <summary>
    /// Results of Update. ReleaseMagicWeapon, PreCastAnimFinished, PreMoveFinished,
    /// SubObjectEventFinished, AttackAndHideFinished and PostMoveFinished each come once per
    /// Prepare. AllDone repeats on every call once reached.
    /// </summary>
    public enum Retcode
    {
        None,
        ReleaseMagicWeapon,
        PreCastAnimFinished,
        PreMoveFinished,
        SubObjectEventFinished,
        AttackAndHideFinished,
        PostMoveFinished,
        AllDone,
    }

    /// <summary>
    /// A weapon whose app-data ID equals this has no animation data of its own, so the caster's
    /// mwAnimData is used instead.
    /// </summary>
    public const string DUMMY_MW_NAME = "dummy";

    public AvatarAppearance avatarApp { get; private set; }
    public AvatarAppearance mwApp     { get; private set; }
    public VisualSkillInfo skillInfo  { get; private set; }
    public MagicWeaponAnimData mwAnimData { get; private set; }
    /// <summary>
    /// Sub-object events collected this frame. They come from the caster state, or from the weapon
    /// state during the middle phase for Weapon types.
    /// </summary>
    public List<TimeLineEvent> soList { get; private set; }

    public CombinedAnimationState avatarState { get; set; }
    public CombinedAnimationState mwState { get; set; }

    /// <summary>
    /// Transform that actually moves along posList: the weapon for Weapon_* types, the caster for
    /// Avatar_* types.
    /// </summary>
    private Transform mTargetTf;
    private Vector3 mMainCharOriginPos;
    /// <summary>
    /// Waypoints in mTargetTf's parent space. Index 0 is the starting local position, and the
    /// return walk ends there.
    /// </summary>
    private List<Vector3> posList = new List<Vector3>();
    private Vector3 mTargetPos;
    /// <summary>
    /// Outward-walk index, advancing from 0 to the last waypoint; mPostPosIdx walks back from the
    /// last index to 0.
    /// </summary>
    private int mPrePosIdx;
    private int mPostPosIdx;
    private float mPreSpeed;
    private float mPostSpeed;
    /// <summary>
    /// Time left on the current leg. A negative value means the leg is done and the next waypoint
    /// is due.
    /// </summary>
    private float mPreMoveDuration;
    private float mPostMoveDuration;
    private float mPostDelay;
    private bool mVisible = true;
    private float mHideStartTime;
    private float mHideDuration;
    private Vector3 mMoveDir;

    private bool IsPreCastAnimEnd { get; set; }
    private bool IsMWAnimTriggered { get; set; }
    /// <summary>
    /// With a single waypoint, the index test already holds, so the first PreUpdate drives the
    /// timer negative and finishes the walk.
    /// </summary>
    private bool IsPreMoveFinished { get { return mPrePosIdx >= posList.Count - 1 && mPreMoveDuration < 0f; } }
    private bool IsPostMoveFinished { get { return mPostPosIdx <= 0 && mPostMoveDuration < 0f; } }

    private bool IsSubObjectFinished { get; set; }
    /// <summary>
    /// MidUpdate puts this back to 0 while it waits for events. So the middle phase ends only when
    /// a frame leaves it negative.
    /// </summary>
    private bool IsMidUpdateFinished { get { return mHideDuration < 0f; } }
    private bool mIsMainCharMWSkill;


    public MagicWeaponAnimator(AvatarAppearance avatar, AvatarAppearance mw, VisualSkillInfo skill, Vector3 mainCharOriginPos)
    {
        avatarApp = avatar;
        mwApp = mw;
        // Uses the weapon's data unless the weapon is null or the dummy, in which case the
        // caster's data is used.
        mwAnimData = (mw != null && mw._appData.ID != DUMMY_MW_NAME) ? mw._appData.mwAnimData : avatar._appData.mwAnimData;
        skillInfo = skill;
        mMainCharOriginPos = mainCharOriginPos;
    }

    /// <summary>
    /// Must run before Update. Melee types first turn the target slots into a world target point;
    /// ranged types ignore targets and build waypoints from offsets alone. Every path ends in
    /// PrepareImpl.
    /// </summary>
    public void Prepare(Transform[] targetTf, bool isMainCharMWSkill)
    {
        mIsMainCharMWSkill = isMainCharMWSkill;
        // A non-Weapon type on a main-character skill is only logged; preparation still goes on
        // with that type.
        if (isMainCharMWSkill && mwAnimData.animType != MWAnimType.Weapon_Ranged && mwAnimData.animType != MWAnimType.Weapon_Melee)
        {
            string errmsg = "主角法宝技能只能使用Weapon_Ranged/Melee类型的动画";
            LogWrapper.LogError(errmsg, avatarApp._appData.AvatarPrefab, mwApp != null ? (object)mwApp._appData.AvatarPrefab : null, mwAnimData.animType);
        }

        switch(mwAnimData.animType)
        {
            case MWAnimType.Weapon_Ranged:
            case MWAnimType.Avatar_Ranged:
                {
                    PrepareImpl(Vector3.zero);
                    break;
                }
            case MWAnimType.Weapon_Melee:
            case MWAnimType.Avatar_Melee:
                {
                    Vector3 targetOffset = mwAnimData.moveTargetOffset;
                    // targetTf is read as three rows of three slots, with the middle slot (i*3+1)
                    // speaking for its row. If that slot is empty, every filled slot in the row
                    // counts instead. The transformed x values are averaged: two middles at x=2
                    // and x=4 plus one lone slot at x=6 give 4.
                    if (mwAnimData.multiAvatarAsMoveTarget)
                    {
                        float xpos = 0;
                        int cnt = 0;
                        for (int i = 0; i < 3; ++i)
                        {
                            Transform tf = targetTf[i * 3 + 1];
                            if (tf != null)
                            {
                                // A mirrored target gets the x offset negated, so the offset is
                                // taken on the opposite local side.
                                bool isMirrored = IsXMirrored(tf.GetComponentInChildren<AvatarAppearance>());
                                if (isMirrored)
                                {
                                    LogWrapper.LogInfo("reverse x for mirrored target avatar", tf.name);
                                }
                                xpos += tf.TransformPoint(isMirrored ? -targetOffset.x : targetOffset.x, targetOffset.y, targetOffset.z).x;
                                cnt++;
                            }
                            else
                            {
                                for (int j = 0; j < 3; ++j)
                                {
                                    tf = targetTf[i * 3 + j];
                                    if (tf != null)
                                    {
                                        bool isMirrored = IsXMirrored(tf.GetComponentInChildren<AvatarAppearance>());
                                        if (isMirrored)
                                        {
                                            LogWrapper.LogInfo("reverse x for mirrored target avatar", tf.name);
                                        }
                                        xpos += tf.TransformPoint(isMirrored ? -targetOffset.x : targetOffset.x, targetOffset.y, targetOffset.z).x;
                                        cnt++;
                                    }
                                }
                            }
                        }

                        // No target at all: the point one unit in front of the caster is used
                        // without the offset, and a warning is logged.
                        if (cnt == 0)
                        {
                            mTargetPos = avatarApp.transform.TransformPoint(Vector3.forward);
                            string errmsg = "没有目标的大招/法宝技能";
                            LogWrapper.LogWarning(errmsg, avatarApp._appData.AvatarPrefab, mwApp != null ? (object)mwApp._appData.AvatarPrefab : null, mwAnimData.animType);
                        }
                        else
                        {
                            // Only x comes from the targets. Height is the origin y plus the
                            // offset y, and depth stays at the main character's origin z.
                            mTargetPos = new Vector3(xpos / cnt, mMainCharOriginPos.y + targetOffset.y, mMainCharOriginPos.z);
                        }
                        PrepareImpl(mTargetPos);
                    }
                    else
                    {
                        // Single-target mode uses the first non-null slot in array order.
                        Transform tf = Array.Find(targetTf, tr => tr != null);
                        var errmsg = "";
                        if (tf == null)
                        {
                            mTargetPos = avatarApp.transform.TransformPoint(Vector3.forward);
                            errmsg = "没有目标的大招/法宝技能";
                            LogWrapper.LogWarning(errmsg, avatarApp._appData.AvatarPrefab, mwApp != null ? (object)mwApp._appData.AvatarPrefab : null, mwAnimData.animType);
                        }
                        else
                        {
                            var isMirrored = IsXMirrored(tf.GetComponentInChildren<AvatarAppearance>());
                            if (isMirrored)
                            {
                                LogWrapper.LogInfo("reverse x for mirrored target avatar", tf.name);
                            }

                            mTargetPos = tf.TransformPoint(isMirrored ? -targetOffset.x : targetOffset.x, targetOffset.y, targetOffset.z);
                        }
                        PrepareImpl(mTargetPos);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Builds the waypoints, rewinds both walk indices, copies speeds and timings from the data and
    /// clears the phase flags, so each Prepare starts the skill over.
    /// </summary>
    private void PrepareImpl(Vector3 targetPos)
    {
        CalcPositionList(targetPos);

        mPrePosIdx = 0;
        mPostPosIdx = posList.Count - 1;

        mPreSpeed = mwAnimData.preMoveSpeed;
        mPostSpeed = mwAnimData.postMoveSpeed;

        mPreMoveDuration = mPostMoveDuration = 0f;
        mPostDelay = mwAnimData.postCastDelay;

        mHideStartTime = mwAnimData.hideTime;
        mHideDuration = mwAnimData.hideDuration;

        mMoveDir = Vector3.zero;
        soList = null;
        IsPreCastAnimEnd = false;
        IsMWAnimTriggered = false;
        IsSubObjectFinished = false;
        //Tips: 必须初始化，尤其是有位移技能+法宝(如缙云鼎)+没有前置,这种情况下没有调用SetMoveAnim(true, avatarState)时会导致没有初始化
        CalcCurStepMovementData(preMove: true);
    }

    /// <summary>
    /// Stores the move state in the weapon or caster slot and recomputes the first outward leg.
    /// With adjustMoveLenByMoveAnimLen, both speeds are scaled by (first-leg duration / raw clip
    /// length). A 4-unit leg at speed 2 takes 2 s; with a 1 s clip the rate is 2, so the speed
    /// becomes 4 and the leg takes 1 s. Prepare must have run so that the leg duration is current.
    /// </summary>
    public void SetMoveAnim(bool magicWeapon, CombinedAnimationState moveState)
    {
        if (mwAnimData.adjustMoveLenByMoveAnimLen)
        {
            float rate = mPreMoveDuration / moveState.RawAnimStateLength;
            mPreSpeed *= rate;
            mPostSpeed *= rate;
        }
        CalcCurStepMovementData(preMove: true);

        if (magicWeapon)
        {
            mwState = moveState;
        }
        else
        {
            avatarState = moveState;
        }
    }

    /// <summary>
    /// Only the weapon state is disposed; the caster state reference is just released.
    /// </summary>
    public void Dispose()
    {
        if (avatarState != null)
        {
            avatarState = null;
        }
        if (mwState != null)
        {
            mwState.Dispose();
            mwState = null;
        }
    }

    /// <summary>
    /// Advances the caster state to gather events, applies a per-type pre-cast gate, then runs the
    /// first unfinished phase. At most one Retcode comes back per call, so finishing a phase and
    /// starting the next take separate frames.
    /// </summary>
    public Retcode Update(float dt)
    {
        if (avatarState != null)
        {
            soList = avatarState.Update(dt);
        }
        else
        {
            soList = null;
        }

        switch (mwAnimData.animType)
        {
            case MWAnimType.Weapon_Ranged:
            case MWAnimType.Weapon_Melee:
                {
                    //=====解决大招动效因等待法宝技能播放,未建立法宝技能时releaseInvoke不执行的问题
                    if (!IsMWAnimTriggered)
                    {
                        // Weapon types wait for release. Main-character skills release on the
                        // first call; others release when the caster state's Update returns a
                        // non-null event list. That list is then cleared so this frame does not
                        // pass it on.
                        if (mIsMainCharMWSkill || soList != null)
                        {
                            IsMWAnimTriggered = true;
                            soList = null;  
                            return Retcode.ReleaseMagicWeapon;
                        }
                        return Retcode.None;
                    }

                    if (!IsPreCastAnimEnd)
                    {
                        // Pre-cast ends when no pre-cast clip is configured, no weapon state is
                        // attached, or the weapon state has finished.
                        if (string.IsNullOrEmpty(mwAnimData.preCastAnimName) || mwState == null || mwState.IsFinished())
                        {
                            IsPreCastAnimEnd = true;
                            return Retcode.PreCastAnimFinished;
                        }
                        return Retcode.None;
                    }
                    break;
                }

            case MWAnimType.Avatar_Ranged:
                {
                    // Avatar_Ranged does not wait: pre-cast ends on the first call after Prepare.
                    if (!IsPreCastAnimEnd)
                    {
                        IsPreCastAnimEnd = true;
                        return Retcode.PreCastAnimFinished;
                    }
                    break;
                }

            case MWAnimType.Avatar_Melee:
                {
                    if (!IsPreCastAnimEnd)
                    {
                        if (string.IsNullOrEmpty(mwAnimData.preCastAnimName) || avatarState == null || avatarState.IsFinished())
                        {
                            IsPreCastAnimEnd = true;
                            return Retcode.PreCastAnimFinished;
                        }
                        return Retcode.None;
                    }
                    break;
                }
        }

        // Each check is made again every frame. The post-cast delay counts down postCastDelay
        // seconds after the middle phase: 0.5 s at 60 fps takes about 30 frames.
        if (!IsPreMoveFinished)
        {
            return PreUpdate(dt) ? Retcode.PreMoveFinished : Retcode.None;
        }
        else if (!IsMidUpdateFinished)
        {
            return MidUpdate(dt);
        }
        else if (mPostDelay > 0)
        {
            mPostDelay -= dt;
            return Retcode.None;
        }
        else if (!IsPostMoveFinished)
        {
            return PostUpdate(dt) ? Retcode.PostMoveFinished : Retcode.None;
        }
        else
        {
            // AllDone can trail the return walk until the caster state, if any, has finished.
            return (avatarState != null && !avatarState.IsFinished()) ? Retcode.None : Retcode.AllDone;
        }
    }

    /// <summary>
    /// Moves the target at mPreSpeed along the current leg. When the leg timer runs out, it snaps
    /// to the next waypoint and sets up the next leg. At the last waypoint it sets up the first
    /// return leg instead and returns true.
    /// </summary>
    private bool PreUpdate(float dt)
    {
        mPreMoveDuration -= dt;

        switch (mwAnimData.animType)
        {
            case MWAnimType.Weapon_Ranged:
            case MWAnimType.Weapon_Melee:
            case MWAnimType.Avatar_Ranged:
            case MWAnimType.Avatar_Melee:
                {
                    mTargetTf.localPosition += mPreSpeed * dt * mMoveDir;
                    break;
                }
        }
        if (mPreMoveDuration < 0f)
        {
            mPrePosIdx++;
            // Snapping discards the overshoot left by the last frame's dt. The clamp keeps the
            // index valid when posList holds one entry.
            mTargetTf.localPosition = posList[Mathf.Clamp(mPrePosIdx, 0, posList.Count - 1)];

            if (mPrePosIdx + 1 < posList.Count)
            {
                CalcCurStepMovementData(preMove: true);
            }
            else
            {
                CalcCurStepMovementData(preMove: false);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Runs the hide window and waits for events. Weapon types advance the weapon state here, and
    /// its events replace soList; Avatar types only inspect the caster state. A positive hideTime
    /// counts down first and hides the object when it crosses zero, then hideDuration counts down
    /// and shows it again. With hideTime 1 and hideDuration 0.5, the object hides after about 1 s
    /// and reappears about 0.5 s later. With hideTime 0 nothing is hidden, and hideDuration is just
    /// a wait.
    /// </summary>
    private Retcode MidUpdate(float dt)
    {
        var r = Retcode.None;

        CombinedAnimationState mwSoState = null;
        switch (mwAnimData.animType)
        {
            case MWAnimType.Weapon_Ranged:
            case MWAnimType.Weapon_Melee:
                {
                    mwSoState = mwState;
                    if (mwSoState != null && !mwSoState.IsAnimationAndEventsFinished())
                    {
                        soList = mwSoState.Update(dt);
                    }
                    break;
                }
            case MWAnimType.Avatar_Ranged:
            case MWAnimType.Avatar_Melee:
                {
                    mwSoState = avatarState;
                    break;
                }
        }

        if (mHideStartTime > 0f)
        {
            mHideStartTime -= dt;
            if (mHideStartTime < 0f)
            {
                SetVisible(false);
                mHideStartTime = 0f;
            }
        }
        else
        {
            mHideDuration -= dt;
            if (mHideDuration < 0f)
            {
                SetVisible(true);

                // After the window, SubObjectEventFinished is reported once and the timer reset,
                // so the next frame checks again. AttackAndHideFinished is reported when animation
                // and events are done, and the timer is left negative so Update moves on.
                // Otherwise the timer is reset to poll next frame. The two results therefore
                // always fall on different frames.
                if (!IsSubObjectFinished && (mwSoState == null || mwSoState.IsSubObjectFinished()))
                {
                    r = Retcode.SubObjectEventFinished;
                    IsSubObjectFinished = true;
                    mHideDuration = 0f;
                }
                else if (mwSoState == null || mwSoState.IsAnimationAndEventsFinished())
                {
                    r = Retcode.AttackAndHideFinished;
                }
                else
                {
                    mHideDuration = 0f;
                }
            }
        }

        return r;
    }

    /// <summary>
    /// Weapon types walk back along the waypoints at mPostSpeed. Avatar types do not move back
    /// gradually: the timer is forced negative, so each call snaps one waypoint back until index 0
    /// is reached.
    /// </summary>
    private bool PostUpdate(float dt)
    {
        mPostMoveDuration -= dt;

        switch (mwAnimData.animType)
        {
            case MWAnimType.Weapon_Ranged:
            case MWAnimType.Weapon_Melee:
                {
                    mTargetTf.localPosition += mPostSpeed * dt * mMoveDir;
                    break;
                }
            case MWAnimType.Avatar_Ranged:
            case MWAnimType.Avatar_Melee:
                {
                    mPostMoveDuration = -1f;
                    break;
                }
        }

        if (mPostMoveDuration < 0f)
        {
            mPostPosIdx--;
            mTargetTf.localPosition = posList[Mathf.Clamp(mPostPosIdx, 0, posList.Count - 1)];

            if (mPostPosIdx - 1 >= 0)
            {
                CalcCurStepMovementData(preMove: false);
            }
            else
            {
                // Shows the object again in case the middle phase left it hidden.
                SetVisible(true);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Sets the unit direction and the duration (distance / speed) of the current outward or return
    /// leg. Going from (0,0,0) to (0,0,3) at speed 1.5 gives a 2 s leg along (0,0,1). A zero speed
    /// yields infinity, or NaN for a zero-length leg; that is logged and replaced by 0, so the leg
    /// ends on the next update. Past the end, the direction is zero and the duration is 0.
    /// </summary>
    private void CalcCurStepMovementData(bool preMove)
    {
        if (preMove)
        {
            if (mPrePosIdx + 1 < posList.Count)
            {
                mMoveDir =  posList[mPrePosIdx + 1] - posList[mPrePosIdx];
                mPreMoveDuration = mMoveDir.magnitude / mPreSpeed;
                if (float.IsNaN(mPreMoveDuration) || float.IsPositiveInfinity(mPreMoveDuration))
                {
                    LogWrapper.LogWarning("Invalid PreAnimLen, preSpeed", mPreSpeed, "moveDir", mMoveDir);
                    mPreMoveDuration = 0f;
                }
                mMoveDir.Normalize();
            }
            else 
            {
                mPreMoveDuration = 0f;
                mMoveDir = Vector3.zero;
            }
        }
        else
        {
            if (mPostPosIdx - 1 >= 0)
            {
                mMoveDir = posList[mPostPosIdx - 1] - posList[mPostPosIdx];
                mPostMoveDuration = mMoveDir.magnitude / mPostSpeed;
                if (float.IsNaN(mPostMoveDuration) || float.IsPositiveInfinity(mPostMoveDuration))
                {
                    LogWrapper.LogWarning("Invalid PostAnimLen, postSpeed", mPostSpeed, "moveDir", mMoveDir);
                    mPostMoveDuration = 0f;
                }
                mMoveDir.Normalize();
            }
            else
            {
                mPostMoveDuration = 0f;
                mMoveDir = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// Picks the moved transform and fills posList in its parent's space, starting with its current
    /// local position. Ranged types add each offset, read in the transform's own space. Melee types
    /// add one point: the world target converted into parent space. The transform is expected to
    /// have a parent. An unknown type is logged and leaves posList empty.
    /// </summary>
    private void CalcPositionList(Vector3 targetPos)
    {
        posList.Clear();
        switch (mwAnimData.animType)
        {
            case MWAnimType.Weapon_Ranged:
                {
                    mTargetTf = mwApp.transform;
                    posList.Add(mTargetTf.localPosition);
                    for (int i = 0; i < mwAnimData.posOffsetList.Count; ++i)
                    {
                        posList.Add(mTargetTf.parent.InverseTransformPoint(mTargetTf.TransformPoint(mwAnimData.posOffsetList[i])));
                    }
                    break;
                }
            case MWAnimType.Weapon_Melee:
                {
                    mTargetTf = mwApp.transform;
                    posList.Add(mTargetTf.localPosition);
                    posList.Add(mTargetTf.parent.InverseTransformPoint(targetPos));
                    break;
                }
            case MWAnimType.Avatar_Ranged:
                {
                    mTargetTf = avatarApp.transform;
                    posList.Add(mTargetTf.localPosition);
                    for (int i = 0; i < mwAnimData.posOffsetList.Count; ++i)
                    {
                        posList.Add(mTargetTf.parent.InverseTransformPoint(mTargetTf.TransformPoint(mwAnimData.posOffsetList[i])));
                    }
                    break;
                }
            case MWAnimType.Avatar_Melee:
                {
                    mTargetTf = avatarApp.transform;
                    posList.Add(mTargetTf.localPosition);
                    posList.Add(mTargetTf.parent.InverseTransformPoint(targetPos));
                    break;
                }
            default:
                {
                    LogWrapper.LogError("Bad magic weapon animator type: " + mwAnimData.animType);
                    break;
                }
        }
    }

    /// <summary>
    /// Toggles the moved object's GameObject and skips repeated calls. mVisible tracks only changes
    /// made here.
    /// </summary>
    private void SetVisible(bool visible)
    {
        if (visible == mVisible)
            return;
        mVisible = visible;

        switch (mwAnimData.animType)
        {
            case MWAnimType.Weapon_Ranged:
            case MWAnimType.Weapon_Melee:
                {
                    if (mwApp != null)
                    {
                        mwApp.gameObject.SetActive(visible);
                    }
                    break;
                }

            case MWAnimType.Avatar_Ranged:
            case MWAnimType.Avatar_Melee:
                {
                    if (avatarApp != null)
                    {
                        avatarApp.gameObject.SetActive(visible);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Mirrored means the mirror flag differs from the data's mirrorOnAttackToRight setting, an
    /// exclusive-or; a null appearance counts as not mirrored.
    /// </summary>
    private bool IsXMirrored(AvatarAppearance app)
    {
        if (app != null)
        {
            return app._appData.mirrorOnAttackToRight ? !app.mirrorEnabled : app.mirrorEnabled;
        }
        else
        {
            return false;
        }
    }
}
