/*
 * Abstract base for controllers of skill sub-objects. The constructor creates an empty GameObject
 * under AvatarAppearance.SkillSystemWorldRootNode on the caster's layer, adds it as the first
 * effect parent and sets the status to Prepare. Subclasses implement the per-frame Update, which
 * returns targets and reports an UpdateResult, along with hit, pause and dispose handling.
 * UpdateTimeline and ComputeTargetPosForAOE are helpers shared by subclasses for spawning timeline
 * effects and placing area attacks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityExtension;

namespace ArtSharedDll
{
    public abstract class SubObjectCtrlBase
    {
        public enum Status : int
        {
            Prepare = 0,
            Launched,
            JustHit,
            HitConfirmed,
            Die,
        }
        public enum UpdateResult : int
        {
            Continue = 0,
            Hit,
            NewSubObj,
            Die ,
        }
        protected Status mStatus;

        protected BatchEffectController mEffManager;

        protected GameObject mGO;

        protected bool mIsCasterMirrored;
        protected AvatarAppearance mSrcAvatar;
        protected SubObjSpawnTimePos mSubTimePos;

        protected Transform mAbsorbNode;

        protected List<Transform> mEffectParent = new List<Transform>();

        public SubObjectCtrlBase(AvatarAppearance srcAvatar,
            SubObjSpawnTimePos subTimePos, int srcAvatarLayer)
        {
            mSrcAvatar = srcAvatar;
            mSubTimePos = subTimePos;
            mAbsorbNode = srcAvatar.GetAttachNodeUnderBone(
                mSubTimePos.absorbBone);
            // A bone that cannot be found falls back to the avatar's root transform, so AbsorbNode
            // is non-null whenever the avatar has a transform.
            if (null == mAbsorbNode)
                mAbsorbNode = srcAvatar.transform;
            mEffManager = new BatchEffectController();
            mGO = new GameObject();
            mGO.transform.SetParentAndClearLocal(AvatarAppearance.SkillSystemWorldRootNode);
            mGO.SetLayer(srcAvatarLayer);
            mEffectParent.Add(mGO.transform);
            mStatus = Status.Prepare;
            // The mirror flag is captured once here and passed to every effect that UpdateTimeline
            // creates, so later mirroring of the caster is not reflected.
            mIsCasterMirrored = srcAvatar.mirrorEnabled;
        }
        public Transform AbsorbNode
        {
            get
            {
                return mAbsorbNode;
            }
        }
        public Status GetStatus()
        {
            return mStatus;
        }
        public abstract void Pause();
        public abstract void Resume();
        public abstract void Dispose();
        public abstract void DoHit(List<AvatarAppearance> targets);
        public abstract List<AvatarAppearance> Update(float dt, out UpdateResult ures);

        /// <summary>
        /// Advances the timeline by dt and creates one effect per parent transform for each
        /// triggered Effect event, all registered in mEffManager. For example, two Effect events
        /// with three parents give six effects. A null argument or a disabled EffectFactory
        /// produces none.
        /// </summary>
        protected void UpdateTimeline(TimeLine tl, float dt, List<Transform> effParent,
            Transform moveTarget = null)
        {
            if (null == tl || null == effParent || null == mEffManager) return;
            var events = tl.CheckTrigger(dt, false);
            if (null != events && EffectFactory.EnableEffect)
            {
                for (int i = 0; i < events.Count; i++)
                {
                    if (events[i].Catagory == TimeLineEventCatagory.Effect)
                    {
                        for (int e = 0; e < effParent.Count; e++)
                        {
                            var ef = TypeCaster.TypeCastWithCheck<EffectInfoBase>(events[i]);
                            mEffManager.Add(EffectFactory.CreateEffect(ef, effParent[e], null,
                                mIsCasterMirrored, moveTarget), tl);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Averages the x of each target's hit-part position and returns mainCharOriginPos with
        /// that x; for hit parts at x 2 and 4 the result has x 3. A null or empty list returns
        /// fallbackPos.
        /// </summary>
        protected Vector3 ComputeTargetPosForAOE(List<AvatarAppearance> targetList,
            FxTarget hitTarget, Vector3 mainCharOriginPos,
            Vector3 fallbackPos)
        {
            float totalX = 0f;
            var count = 0;
            for (int j = 0, jmax = targetList != null ? targetList.Count : 0;j < jmax;++j)
            {
                var target = targetList[j];
                var t = target.GetHitPartTransform(hitTarget);
                var animTransform = target._avatarAnimation.transform;
                var localPos = animTransform.localPosition;
                // The animation transform's local offset is zeroed while measuring and restored
                // afterward, so animation-driven displacement does not shift the average.
                animTransform.localPosition = Vector3.zero;
                totalX += t.position.x;
                ++count;
                animTransform.localPosition = localPos;
            }
            return count > 0 ? mainCharOriginPos.SetX(totalX / count) : fallbackPos;
        }
    }
}
