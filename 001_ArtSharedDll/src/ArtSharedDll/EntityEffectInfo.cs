/*
 * Serializable settings for an effect that spawns a GameObject: which resource, whether it stays
 * in world space, the bone to attach to, position and rotation offsets, and how to mirror it.
 * EntityEffectController reads them when placing the object, and the factory loads it by resPath.
 */
using System;
using UnityEngine;
using UnityExtension;

namespace ArtSharedDll
{
    [Serializable]
    public class EntityEffectInfo : EffectInfoBase
    {
        public enum EntityEffectMirrorType
        {
            None,
            Rotate180,
            ShaderMirror,
        }

        [HideInInspector]
        public string                   resPath;
		[LabelName("特效资源")]
		public GameObject               resObj;
		[LabelName("世界坐标系")]
        public bool                     placeInWorld;
		[LabelName("父骨骼名")]
        public string                   parentBone;
		[LabelName("位置偏移")]
        public Vector3                  offsetPos;
		[LabelName("旋转偏移(勾选世界坐标系则表示世界下的绝对值，否则表示相对父骨骼旋转值)")]
        public Vector3                  eulerAngle;
		/// <summary>
		/// Mirroring is applied when this flag differs from whether the avatar is mirrored.
		/// </summary>
		[LabelName("不与角色同时镜像")]
		public bool mirrorWhenAvatarNotMirrored = false;
		[LabelName("镜像方式")]
        public EntityEffectMirrorType   mirrorType = EntityEffectMirrorType.None;

        public EntityEffectInfo(EffectType t) : base(t)
        {}

        public EntityEffectInfo() 
            : base(EffectType.Entity)
        {
        }
    }
}
