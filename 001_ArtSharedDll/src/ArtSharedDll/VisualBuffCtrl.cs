/*
 * Plays one buff's visuals on a host avatar. The constructor creates a node, places it under the
 * avatar at the hit part, builds the main timeline and applies the buff's behaviour to the avatar.
 * Update advances effects and spawns the main timeline's due effect events. Trigger spawns every
 * interval effect at once. Dispose undoes the behaviour and destroys the node. Between Pause and
 * Resume, Update does nothing.
 */
namespace ArtSharedDll
{
    using UnityEngine;
    using UnityExtension;

    public class VisualBuffCtrl
    {
        VisualBuffInfo mInfo;
        AvatarAppearance mHost;
        TimeLine mTimeLine;
        BatchEffectController mEffectManager;
        GameObject mGo;
        bool mPause;

        public VisualBuffCtrl(AvatarAppearance app, VisualBuffInfo info)
        {
            mInfo = info;
            mHost = app;
            mPause = false;
            mEffectManager = new BatchEffectController();

            mTimeLine = new TimeLine(mInfo.mainFx);
            mGo = new GameObject();
            mGo.transform.SetParentAndClearLocal(AvatarAppearance.SkillSystemWorldRootNode);
            mGo.name = string.Format("buff_{0}_{1}", app.name, info.uniqueName);

            AttachToAvatar(app);


            //影响avatar
            AffectAvatar(app, mInfo.affectType);
        }

        /// <summary>
        /// None does nothing. A value outside the three known ones only logs a warning.
        /// </summary>
        public static void AffectAvatar(AvatarAppearance app, VisualBuffInfo.AffectBehaviourType type)
        {
            if (type == VisualBuffInfo.AffectBehaviourType.None)
            {
                return;
            }
            else if (type == VisualBuffInfo.AffectBehaviourType.Freeze)
            {
                app.StartFreeze();
            }
            else if (type == VisualBuffInfo.AffectBehaviourType.DizzyAnim)
            {
                app.PlayConbinedAnimation(AvatarAnim.Dizzy.ToString());
            }
            else
            {
                LogWrapper.LogWarning(string.Format("unknown buff affect behaviour type : {0}", type));
            }
        }

        void AttachToAvatar(AvatarAppearance avatar)
        {
            // The parent is the avatar root, not the hit bone. The node follows the avatar but
            // keeps the bone's position from attach time only.
            mGo.transform.parent = avatar.transform;

            Transform hostBone = avatar.GetHitPartTransform(mInfo.hitTarget);
            mGo.transform.position = hostBone.position;
        }

        public void Pause()
        {
            mEffectManager.Pause();
            mPause = true;
        }

        public void Resume()
        {
            mEffectManager.Resume();
            mPause = false;
        }

        public void Update(float dt)
        {
            // While paused, dt is dropped, not saved up.
            if (mPause) return;
            mEffectManager.Update(dt);
            UpdateTimeLine(dt);
        }

        private void UpdateTimeLine(float dt)
        {
            var triggeredEvents = mTimeLine.CheckTrigger(dt, false);

            // CheckTrigger runs even when effects are disabled. Only events in the Effect category
            // spawn anything.
            if (triggeredEvents != null && EffectFactory.EnableEffect)
            {
                for (int i = 0; i < triggeredEvents.Count; ++i)
                {
                    if (triggeredEvents[i].Catagory == TimeLineEventCatagory.Effect)
                    {
                        var evt = TypeCaster.TypeCastWithCheck<EffectInfoBase>(triggeredEvents[i]);
                        // Main effects get the host's bones; interval effects in Trigger get null
                        // instead.
                        mEffectManager.Add(EffectFactory.CreateEffect(evt, mGo.transform, mHost.Bones, mHost.mirrorEnabled, null, mHost.AvatarRenderer));
                    }
                }
            }
        }

        /// <summary>
        /// Reads intervalFx's runtime list, so that container must be deserialized first. Every
        /// interval event is cast to EffectInfoBase whatever its category.
        /// </summary>
        public void Trigger()
        {
            if (!EffectFactory.EnableEffect) return;
            for (int i = 0; i < mInfo.intervalFx.RuntimeEventCount; ++i)
            {
                var evt = TypeCaster.TypeCastWithCheck<EffectInfoBase>(mInfo.intervalFx.GetRuntimeEvent(i));
                mEffectManager.Add(EffectFactory.CreateEffect(evt, mGo.transform, null, mHost.mirrorEnabled, null, mHost.AvatarRenderer));
            }
        }

        public void Dispose()
        {
            // DizzyAnim also calls StopFreeze and returns the host to Idle. None leaves the host
            // alone.
            if (mInfo.affectType == VisualBuffInfo.AffectBehaviourType.Freeze)
            {
                mHost.StopFreeze();
            }
            else if (mInfo.affectType == VisualBuffInfo.AffectBehaviourType.DizzyAnim)
            {
                mHost.StopFreeze();
                mHost.PlayConbinedAnimation(AvatarAnim.Idle.ToString());
            }
            mEffectManager.Dispose();
            // These fields are set to null, so the instance cannot be updated or triggered
            // afterwards.
            mTimeLine = null;
            mEffectManager = null;
            UnityEngine.Object.Destroy(mGo);
            mGo = null;
        }
    }
}
