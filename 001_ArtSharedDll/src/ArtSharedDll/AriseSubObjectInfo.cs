/*
 * Serializable configuration for the Arise sub-object type. It holds a subtype, a hit part, a
 * hit-effect position rule, three effect timelines, movable hit effects and a hit time. Resource
 * export and deserialization each fan out to all four containers in the same order. The two
 * mapping methods turn the subtype into a target-count rule and the effect position rule into a
 * concrete part for the controller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityExtension;

namespace ArtSharedDll
{
    [Serializable]
    public class AriseSubObjectInfo : SubObjectInfoBase
    {
        [LabelName("Arise子类型")]
        public AriseSubType subType;

        [LabelName("命中位置")]
        public FxTarget hitTarget;

        [LabelName("命中后特效位置")]
        public HitFxPosType hitFxPosType;

        public TimeLineEffectContainer eventsBeforeLaunch = new TimeLineEffectContainer();

        public TimeLineEffectContainer eventsBeforeHit = new TimeLineEffectContainer();

        /// <summary>
        /// The controller fires the hit once its post-launch timeline time exceeds this value.
        /// </summary>
        [MinMaxRange(0, 10, "发射后命中时间")]
        public float hitTriggerTime = 1;

        public TimeLineEffectContainer eventsAfterHit = new TimeLineEffectContainer();

        /// <summary>
        /// Played only when it has runtime events, and additionally anchored to an absorb node by
        /// the controller.
        /// </summary>
        public TimeLineMovableFxContainer movableHifFx = new TimeLineMovableFxContainer();

        public AriseSubObjectInfo() : base(SubObjectType.Arise)
        {
        }
        
        public enum AriseSubType
        {
            Single,
            Multiple,
            AOE,
        }
        
        /// <summary>
        /// New resources accumulate into instRes, which is passed by ref across all four
        /// containers, while shareRes is passed by value.
        /// </summary>
        public override void ExportEffectResources(ref HashSet<string> instRes, HashSet<string> shareRes)
        {
            eventsBeforeLaunch.ExportEffectResources(ref instRes, shareRes);
            eventsBeforeHit.ExportEffectResources(ref instRes, shareRes);
            eventsAfterHit.ExportEffectResources(ref instRes, shareRes);
            movableHifFx.ExportEffectResources(ref instRes, shareRes);
        }

        public override void Deserialize()
        {
            eventsBeforeLaunch.Deserialize();
            eventsBeforeHit.Deserialize();
            eventsAfterHit.Deserialize();
            movableHifFx.Deserialize();
        }
        
        /// <summary>
        /// Single means one target per sub-object, Multiple spawns one sub-object per target, and
        /// AOE covers many targets with one; any other value falls back to SingleTarget.
        /// </summary>
        public override SubObjTargetCountType TargetCountType()
        {
            switch (subType)
            {
                case AriseSubType.Single:
                    return SubObjTargetCountType.SingleTarget;
                case AriseSubType.Multiple:
                    return SubObjTargetCountType.MultipleTargetByMultipleSubObj;
                case AriseSubType.AOE:
                    return SubObjTargetCountType.MultipleTargetBy1SubObj;
                default:
                    return SubObjTargetCountType.SingleTarget;
            }
        }

        /// <summary>
        /// SameAsHitTarget reuses hitTarget, and any value not listed falls through to Body.
        /// </summary>
        public FxTarget ConvertHitFxPosTypeToHitTarget()
        {
            switch (hitFxPosType)
            {
                case HitFxPosType.SameAsHitTarget:
                    return hitTarget;
                case HitFxPosType.Top:
                    return FxTarget.Top;
                case HitFxPosType.Body:
                    return FxTarget.Body;
                case HitFxPosType.Foot:
                    return FxTarget.Foot;
            }

            return FxTarget.Body;
        }
    }//AriseSubObjectInfo
}
