/*
 * Camera shake effect that plays an animation clip on the main camera's Animation component. The
 * constructor finds that component, adds the clip under its own name if absent, and keeps its
 * state. Play, Stop, Pause and Resume drive that clip, and Update reports completion once the
 * component stops playing. Without an Animation component, each method returns early and Update
 * reports completion at once.
 */
using ArtSharedDll;
using UnityEngine;
using UnityExtension;


namespace ArtSharedDll
{
    [System.Serializable]
    public class ShakeEffectInfo : EffectInfoBase
    {
        public enum TargetType
        {
            Camera
        }

        public ShakeEffectInfo() : base(EffectType.Shake) { }

        [LabelName("震动目标")]
        public TargetType targetType;

        [LabelName("动画")]
        public AnimationClip animationRes;
    }

    public class ShakeEffectController : EffectControllerBase
    {
        public ShakeEffectController(ShakeEffectInfo info) : base(info.maxDuration)
        {
            mInfo = info;
            mAnimationComp = Camera.main.GetComponent<Animation>();

            if (mAnimationComp == null)
            {
                LogWrapper.LogError("ShakeEffectController can't find animation component in main camera");
                return;
            }

            // Clips are looked up by the asset's name, so a clip already added under that name is
            // reused.
            var clip = mAnimationComp.GetClip(mInfo.animationRes.name);
            if (clip == null)
            {
                mAnimationComp.AddClip(mInfo.animationRes, mInfo.animationRes.name);
            }
            mAnimationState = mAnimationComp[mInfo.animationRes.name];
        }

        public override void Play()
        {
            if (mAnimationComp == null) return;
            // Stopping everything first makes the clip restart from its beginning even if it is
            // already playing.
            mAnimationComp.Stop();
            mAnimationComp.Play(mInfo.animationRes.name);
        }

        public override void Stop()
        {
            if (mAnimationComp == null) return;
            mAnimationComp.Stop(mInfo.animationRes.name);
        }

        public override void Pause()
        {
            if (mAnimationComp == null) return;
            // Pause and Resume work through playback speed, so Resume always restores speed 1.
            mAnimationState.speed = 0;
        }

        public override void Resume()
        {
            if (mAnimationComp == null) return;
            mAnimationState.speed = 1;
        }

        public override bool Update(float dt)
        {
            if (mAnimationComp == null) return true;
            // isPlaying is true while any clip on the component plays, not only this one.
            if (mAnimationComp.isPlaying)
            {
                return false;
            }

            return true;
        }

        ShakeEffectInfo mInfo;
        Animation mAnimationComp;
        AnimationState mAnimationState;
    }
}
