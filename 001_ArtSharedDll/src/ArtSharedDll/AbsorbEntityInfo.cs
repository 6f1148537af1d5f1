/*
 * Holds serializable tuning values with no logic of its own: a position offset, an angle, a speed,
 * time and distance limits, and four animation curves, two of them with scale factors.
 */
using UnityEngine;
using UnityExtension;

namespace ArtSharedDll
{
    [System.Serializable]
    public class AbsorbEntityInfo
    {
        [LabelName("吸血目标位置偏移")] public Vector3 absorbOffset;

        [MinMaxRange(0, 90, "发射角度")] public float angle = 0f;

        [MinMaxRange(0.01f, 100, "速度")] public float speed = 5;

        [MinMaxRange(0.1f, 10, "最长移动时间")] public float maxMoveDuration = 0.5f;

        [MinMaxRange(0, 20, "应用自定义曲线的最小距离")] public float minXDistToUseCustomCurve = 4;

        /// <summary>
        /// Both default keys are zero, so until edited this curve gives no offset anywhere on its 0
        /// to 1 span; the same holds for the lateral curve below.
        /// </summary>
        [LabelName("高度偏移曲线")] public AnimationCurve heightOffsetCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));
        [MinMaxRange(0.1f, 100, "高度偏移曲线缩放")] public float heightOffsetCurveScale = 1;

        [LabelName("深度偏移曲线")] public AnimationCurve lateralOffsetCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));
        [MinMaxRange(0.1f, 100, "深度偏移曲线缩放")] public float lateralOffsetCurveScale = 1;

        /// <summary>
        /// Keys (0,0) and (1,1) with tangents of 1 make an identity line by default, so an input of
        /// 0.5 reads back as 0.5.
        /// </summary>
        [LabelName("进度偏移曲线")] public AnimationCurve progressOffsetCurve = new AnimationCurve(new Keyframe(0, 0, 1, 1), new Keyframe(1, 1, 1, 1));

        [MinMaxRange(0, 5, "提前命中距离")] public float missileLength = 0;

        /// <summary>
        /// Defaults to falling from 1 at time 0 to 0 at time 1.
        /// </summary>
        [LabelName("大小缩放曲线")] public AnimationCurve scaleCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 0));
    }//AbsorbEntityInfo
}
