/*
 * Serializable settings for when and where a sub-object is spawned and launched: creation and
 * launch delays in seconds, position and rotation offsets, bone names and a world-placement flag.
 */
namespace ArtSharedDll
{
    using System;
    using UnityEngine;
    using UnityExtension;

    [Serializable]
    public class SubObjSpawnTimePos
    {
        [MinMaxRange(0.0f, 5f, "创建时间"), ]
        public float createTime = 0.0f;
        [MinMaxRange(0.0f, 5f, "延时发射"), ]
        public float launchAfterCreation = 0.0f;
        [LabelName("唯一触发"), ]
        public bool onlyTriggerOnce = false;
        [LabelName("世界坐标系"), ]
        public bool placeInWorld = false;
        /// <summary>
        /// Runtime offsets that TrackSubObjectCtrl.SetSrcPos reads. They are hidden in the
        /// inspector, unlike the serialized private offsetPos and offsetEulerAngle.
        /// </summary>
        [HideInInspector]
        public Vector3 offsetPosAtRuntime;
        /// <summary>
        /// This has only two components. Passed to Quaternion.Euler, it converts to a Vector3 with
        /// z = 0, so no roll is applied.
        /// </summary>
        [HideInInspector]
        public Vector2 offsetEulerAtRuntime;
        [LabelName("位置偏移"), ]
        [SerializeField]
        private Vector3 offsetPos;
        [LabelName("欧拉角偏移"), ]
        [SerializeField]
        private Vector3 offsetEulerAngle;
        /// <summary>
        /// Local position under the source avatar that DoLaunch fires from. Its x is negated when
        /// the avatar is mirrored.
        /// </summary>
        [HideInInspector]
        public Vector3 launchPos;

        [LabelName("父骨骼名"), ]
        public string parentBone;
        [LabelName("吸血目标骨骼"), ]
        public string absorbBone;
    }
}
