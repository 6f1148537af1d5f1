/*
 * Controls one effect GameObject from creation to release. The constructor works out whether to
 * mirror, parents the object to a named bone or the fallback transform, and caches the particle
 * systems, trail renderers and Animation components beneath it, inactive ones included. Play
 * restarts them and activates the object, and Pause and Resume freeze and unfreeze them. Update
 * counts time toward maxDuration and reports when it is used up. Stop hides the object and hands
 * it back to ResourceManagerHolder, after which Entity is null and the controller no longer plays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityExtension;

namespace ArtSharedDll
{
    public class EntityEffectController : EffectControllerBase
    {
        private EntityEffectInfo        mInfo;

        private GameObject              mEntity;

        private bool                    mIsPaused;

        // mirror effect node's pos when skill's mirror
        private bool mNeedMirror;

        private List<ParticleSystem> mPSList = new List<ParticleSystem>();
        private List<TrailRenderer> mTRList = new List<TrailRenderer>();
        private List<Animation> mAnimList = new List<Animation>();

        public EntityEffectController(EntityEffectInfo info,
                                      GameObject go,
                                      Transform fallbackParent,
                                      Dictionary<string, Transform> bones,
                                      bool avatarMirrored)
            : base(info.maxDuration)
        {
            mInfo = info;
            Entity = go;
            // Mirror only when the avatar's mirroring differs from mirrorWhenAvatarNotMirrored: a
            // mirrored avatar with the flag false gives true, and both true gives false.
            mNeedMirror = !(avatarMirrored == mInfo.mirrorWhenAvatarNotMirrored);

            // AttachEntity reads both Entity and mNeedMirror, so they are assigned before it runs.
            AttachEntity(fallbackParent, bones);

            mPSList.AddRange(go.GetComponentsInChildren<ParticleSystem>(true));
            mTRList.AddRange(go.GetComponentsInChildren<TrailRenderer>(true));
            mAnimList.AddRange(go.GetComponentsInChildren<Animation>(true));
        }

        public GameObject Entity
        {
            get { return mEntity; }
            private set { mEntity = value; }
        }

        // find appropriate parent node in bone reference dictionary
        private Transform FindAttachParentNode(Transform fallbackParent, Dictionary<string, Transform> bones)
        {
            Transform attachParent = null;
            // Falls back to fallbackParent when no bone is named, no bone map is given, or the
            // named bone is missing; only the last case logs a warning.
            if (string.IsNullOrEmpty(mInfo.parentBone) || bones == null)
                attachParent = fallbackParent;
            else if (!bones.TryGetValue(mInfo.parentBone, out attachParent))
            {
                attachParent = fallbackParent;
                LogWrapper.LogWarning("effect " + Entity.name + " 's parent bone " + mInfo.parentBone + " is not found");
            }

            if (attachParent != null)
            {
                // A parent whose name marks a swapped left or right bone is replaced by an
                // intermediate node from AvatarAppearance.AddGetIntermediateNode, passing true for
                // left and false for right, along with mNeedMirror.
                if (BoneSpecChecker.IsSwappedLeftBoneName(attachParent.name))
                {
                    attachParent = AvatarAppearance.AddGetIntermediateNode(attachParent, bones, true, mNeedMirror);

                }
                else if (BoneSpecChecker.IsSwappedRightBoneName(attachParent.name))
                {
                    attachParent = AvatarAppearance.AddGetIntermediateNode(attachParent, bones, false, mNeedMirror);
                }
            }

            return attachParent;
        }

        private void AttachEntity(Transform fallbackParent, Dictionary<string, Transform> bones)
        {
            Transform attachParent = FindAttachParentNode(fallbackParent, bones);
            if (attachParent != null)
            {
                // Treats the avatar as turned when fallbackParent's parent faces world left;
                // Unity's Vector3 equality is approximate, so nearly-left directions also match.
                bool isAvatarForwardMirrored = (fallbackParent.parent != null && fallbackParent.parent.forward == Vector3.left);
                // attach to parent node
                Entity.transform.parent = attachParent;
                // The x offset is negated only when mirroring, the avatar is turned and the effect
                // sits directly on fallbackParent; for example, offset (1, 2, 3) becomes (-1, 2,
                // 3).
                if (mNeedMirror && isAvatarForwardMirrored && attachParent == fallbackParent) //如果挂载点镜像了，要反镜像回来（目前只支持以下情况镜像）
                    Entity.transform.localPosition = new Vector3(-mInfo.offsetPos.x, mInfo.offsetPos.y, mInfo.offsetPos.z);
                else
                    Entity.transform.localPosition = mInfo.offsetPos;

                // For world placement, the rotation is set as world angles while the object is
                // still under the bone, and then it is moved under the skill world root. Changing
                // the parent keeps the world pose, so the effect stays where it spawned instead of
                // following the bone.
                if (mInfo.placeInWorld)
                {
                    Entity.transform.eulerAngles = mInfo.eulerAngle;
                    // try to sap to world space
                    Entity.transform.parent = AvatarAppearance.SkillSystemWorldRootNode;
                }
                else
                {
                    Entity.transform.localEulerAngles = mInfo.eulerAngle;
                }
            }
            else
            {
                // With no parent at all it logs and returns before the mirror step, which would
                // otherwise read attachParent.
                LogWrapper.LogError("don't know how to set effect " + Entity.name + " 's pos");
                return;
            }

            // mirror effect node's pos when skill's mirror
            if (mNeedMirror)
            {
                // When the parent faces world forward, the world x is reflected across the
                // parent's x: a parent at 2 and an effect at 3 puts the effect at 1.
                if (attachParent.forward == Vector3.forward)
                {
                    float parentX = attachParent.position.x;
                    Vector3 pos = Entity.transform.position;
                    Entity.transform.position = new Vector3(2 * parentX - pos.x, pos.y, pos.z);
                }
                if (mInfo.mirrorType == EntityEffectInfo.EntityEffectMirrorType.ShaderMirror)
                {
                    // Shader mirroring forces the particle scaling x negative; Stop makes it
                    // positive again because the object is handed back to the pool.
                    ParticleScaling_all pScaling = Entity.AddComponentIfNotExist<ParticleScaling_all>();
                    pScaling.psGlobalScale.x = -Mathf.Abs(pScaling.psGlobalScale.x);
                }
                else if (mInfo.mirrorType == EntityEffectInfo.EntityEffectMirrorType.Rotate180)
                {
                    // Rotate180 turns the object half a turn about world Y; None changes nothing
                    // further.
                    Entity.transform.Rotate(0, 180, 0, Space.World);
                }
            }
        }

        public override void Play()
        {
            // Resuming first clears IsPaused, so the IsPlaying check below depends only on whether
            // the object is active.
            if (IsPaused)
            {
                Resume();
            }

            // The restart runs only while the object is inactive, so calling Play on an active,
            // unpaused effect does nothing.
            if (!IsPlaying)
            {
                // Elapsed time resets so the full lifetime counts again.
                mElapsedTime = 0;

                foreach (Animation a in mAnimList)
                {
                    a.Play();
                }

                foreach (ParticleSystem ps in mPSList)
                {
                    // Stop then Play restarts each particle system from the beginning. The false
                    // argument keeps each call to that system alone, since its children are in the
                    // list themselves.
                    ps.Stop(false);
                    ps.Play(false);
                }

                if (mTRList.Count > 0)
                {
                    // Trails are passed to TrailRendererRester.Reset, which is added to the object
                    // only if it is missing.
                    Entity.AddComponentIfNotExist<TrailRendererRester>().Reset(mTRList);
                }

                MeshRenderer[] mrs = Entity.GetComponentsInChildren<MeshRenderer>(true);
                foreach (MeshRenderer mr in mrs)
                {
                    if (mr != null && mr.material != null)
                    {
                        // Materials that have _StartTime get the current time since level load,
                        // giving shaders a start point for this play. Reading material gives each
                        // renderer its own copy, so shared materials are left untouched.
                        if (mr.material.HasProperty("_StartTime"))
                            mr.material.SetFloat("_StartTime", Time.timeSinceLevelLoad);
                    }
                }

                // Activation comes last so everything is reset before the object shows.
                Entity.SetActive(true);

            }
        }

        public override void Stop()
        {
            // Stop resumes first as well, so a paused effect is still hidden and its particles
            // reset.
            if (IsPaused)
            {
                Resume();
            }

            if (IsPlaying)
            {
                foreach (Animation a in mAnimList)
                {
                    a.Stop();
                }

                foreach (ParticleSystem ps in mPSList)
                {
                    // Simulating zero seconds restarts the system at time zero, clearing live
                    // particles before it is stopped.
                    ps.Simulate(0.0f,false);
                    ps.Stop(false);
                }

                Entity.SetActive(false);
            }

            if (Entity != null)
            {
                // The object goes back to the pool under resPath whenever the controller still
                // holds one, even if it was not playing.
                ResourceManagerHolder.Instance.Add(mInfo.resPath, Entity, 1);
                ParticleScaling_all pScaling = Entity.GetComponent<ParticleScaling_all>();
                if (pScaling != null)
                    pScaling.psGlobalScale.x = Mathf.Abs(pScaling.psGlobalScale.x);
            }

            // With Entity null, IsPlaying is false and Update returns false from then on.
            Entity = null;
        }

        public override void Pause()
        {
            if (!IsPaused)
            {
                // Only each Animation's default clip state is frozen, by setting its speed to 0;
                // components without a clip are skipped.
                foreach (Animation a in mAnimList)
                {
                    // valid animation
                    if (a.clip != null)
                        a[a.clip.name].speed = 0.0f;
                }

                // removed inserted particle system if it's deleted
                for (int i = mPSList.Count - 1; i >= 0; --i)
                {
                    ParticleSystem ps = mPSList[i];
                    // Walking the list backwards lets RemoveAt drop a system that throws without
                    // skipping the entry after it.
                    try
                    {
                        ps.Pause();
                    }
                    catch (Exception e)
                    {
                        mPSList.RemoveAt(i);
                        LogWrapper.LogWarning(string.Format("unity particle system pause error, caught and remove it. exception: {0}", e.ToString()));
                    }
                }

                IsPaused = true;
            }
        }

        public override void Resume()
        {
            // Mirrors Pause: clip speed goes back to 1 and each particle system plays again, and
            // any that throw are dropped.
            if (IsPaused)
            {
                foreach (Animation a in mAnimList)
                {
                    // valid animation
                    if (a.clip != null)
                        a[a.clip.name].speed = 1.0f;
                }

                // removed inserted particle system if it's deleted
                for (int i = mPSList.Count - 1; i >= 0; --i)
                {
                    ParticleSystem ps = mPSList[i];
                    try
                    {
                        ps.Play();
                    }
                    catch (Exception e)
                    {
                        mPSList.RemoveAt(i);
                        LogWrapper.LogWarning(string.Format("unity particle system play error, caught and remove it. exception: {0}", e.ToString()));
                    }
                }

                IsPaused = false;
            }
        }

        public override bool Update(float dt)
        {
            // Time does not advance while paused or not playing, so pauses extend the effect's
            // life.
            if (!IsPlaying || IsPaused)
                return false;

            // UpdateTime adds dt and reports finished once elapsed time is no longer below
            // maxDuration; with 5 and a dt of 0.5, the tenth call returns true. This only reports,
            // and the object stays visible until Stop is called.
            bool finished = UpdateTime(dt);
            if (finished)
            {
                return true;
            }

            return false;
        }

        public bool IsPaused
        {
            get { return mIsPaused; }
            private set { mIsPaused = value; }
        }

        public bool IsPlaying
        {
            get
            {
                if (Entity == null)
                    return false;

                // Playing means there is an object, it is active itself and it is not paused; an
                // inactive parent is not taken into account.
                return Entity.activeSelf && !IsPaused;
            }
        }
    }
}
