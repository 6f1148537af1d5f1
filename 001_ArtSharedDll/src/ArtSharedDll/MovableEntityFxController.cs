/*
 * Wraps an entity effect with movement, so that the spawned entity flies from where it appears
 * toward a target transform plus an offset. The info class adds trajectory tuning and a start
 * delay. The controller builds the entity effect first and then a MoveController over the entity's
 * transform. Play, Stop, Pause and Resume only forward to the entity effect. Update advances both
 * the movement and the entity effect on each frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityExtension;

namespace ArtSharedDll
{
    [Serializable]
    public class MovableEntityFxInfo : EntityEffectInfo
    {
        [LabelName("吸血目标位置偏移")]
        public Vector3 absorbOffset;

        [MinMaxRange(0, 90, "发射角度")]public float angle = 0;  
        [MinMaxRange(0.01f, 100, "速度")]public float speed = 5; 
		[MinMaxRange(0, 5, "延时")]public float delay = 0;
        [MinMaxRange(0, 20, "应用自定义曲线的最小距离")] public float minXDistToUseCustomCurve = 4f;
        [LabelName("高度偏移曲线")] public AnimationCurve heightOffsetCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));
        [MinMaxRange(0.1f, 100, "高度偏移曲线缩放")]  public float heightOffsetCurveScale = 1;
        [LabelName("深度偏移曲线")] public AnimationCurve lateralOffsetCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));
        [MinMaxRange(0.1f, 100, "深度偏移曲线缩放")]  public float lateralOffsetCurveScale = 1;
        [LabelName("进度偏移曲线")] public AnimationCurve progressOffsetCurve = new AnimationCurve(new Keyframe(0, 0, 1, 1), new Keyframe(1, 1, 1, 1));
        [MinMaxRange(0, 5, "提前命中距离")]  public float missileLength = 0f;
    
        public MovableEntityFxInfo() : base(EffectType.MovableEntity) { }

    }
    /// <summary>
    /// 漂浮物
    /// </summary>
    public class MovableEntityFxController : EffectControllerBase
	{
        private EntityEffectController mEntityFx;
		private MoveController mMoveCtrl;
        private float delay;

        public MovableEntityFxController(MovableEntityFxInfo info, GameObject go, Transform fallbackParent, Dictionary<string, Transform> bones, bool avatarMirrored, Transform moveTarget)
            : base(info.maxDuration)
        {
            delay = info.delay;
            mEntityFx = new EntityEffectController(info, go, fallbackParent,bones,avatarMirrored);

            // absorbOffset is given in the target's local space and converted here to a world
            // point, whatever the variable name says.
            Vector3 dstPosLocal = moveTarget.localToWorldMatrix.MultiplyPoint(info.absorbOffset);
            mMoveCtrl = new MoveController(mEntityFx.Entity.transform, mEntityFx.Entity.transform.parent, mEntityFx.Entity.transform.position,  moveTarget, dstPosLocal,
                info.speed, info.maxDuration, info.angle, info.heightOffsetCurve, info.lateralOffsetCurve, info.progressOffsetCurve,
                info.heightOffsetCurveScale, info.lateralOffsetCurveScale, info.minXDistToUseCustomCurve, info.missileLength);
		}

        public override void Play()
        {
            mEntityFx.Play();
        }
        public override void Stop()
        {
            mEntityFx.Stop();
        }
        public override void Pause()
        {
            mEntityFx.Pause();
        }
        public override void Resume()
        {
            mEntityFx.Resume();
        }

        public override bool Update(float dt)
		{
			var move = mMoveCtrl.Update(dt);
		    if (move)
		    {
		        // The delay only counts down on frames where the movement update returns true. For
		        // example, with delay 0.1 and dt 0.05, about three such frames pass before the
		        // delay goes below zero.
		        delay -= dt;
		    }
            var update = mEntityFx.Update(dt);
            // The result is true only once the delay has gone negative and either the movement or
            // the entity update returned true on this frame.
            var result = (delay < 0) && (move || update);
            return result;
        }
	}
}
