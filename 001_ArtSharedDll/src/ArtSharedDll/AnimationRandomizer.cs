/*
 * At start, moves the attached Animation's clip to a random playback time inside a start range
 * clamped to the clip's length.
 */
using System;
using UnityEngine;
using ArtSharedDll;
using UnityExtension;

namespace ArtSharedDll
{
    [RequireComponent(typeof(Animation))]
    public class AnimationRandomizer : MonoBehaviour
    {
        [MinMaxRange(0, 5, "随机范围最小值")] public float startMin = 0;
        [MinMaxRange(0, 5, "随机范围最大值")] public float startMax = 1;

        void Start()
        {
            var max = animation.clip.length;
            var min = Mathf.Clamp(startMin, 0, max);
            // Clamping the upper bound to at least min keeps the range ordered: startMin 2 and
            // startMax 1 on a 3-second clip give Range(2, 2), which is always 2.
            var max2 = Mathf.Clamp(startMax, min, max);
            animation[animation.clip.name].time = UnityEngine.Random.Range(min, max2);
        }
    }//AnimationRandomizer
}
