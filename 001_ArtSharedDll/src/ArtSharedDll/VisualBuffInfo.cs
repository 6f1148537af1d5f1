/*
 * Serializable buff description: where its effects attach, a main effect timeline, an interval
 * effect timeline, a behaviour applied to the avatar and an appearance name. Deserialize and
 * ExportEffectResources pass straight on to both containers in turn. Deserialize must run before
 * either container's runtime events are read.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityExtension;

namespace ArtSharedDll
{
    [Serializable]
    public class VisualBuffInfo
    {
        public enum AffectBehaviourType
        {
            None,
            Freeze,  //冰冻
            DizzyAnim, //眩晕
        }

        [HideInInspector]
        public string uniqueName;
        [LabelName("施加位置")]
        public FxTarget hitTarget;
        public TimeLineEffectContainer mainFx; //创建后一直播放到销毁
        public TimeLineEffectContainer intervalFx; //当受攻击击中时创建
        [LabelName("动画反应")]
        public AffectBehaviourType affectType;
        [UnityExtension.LabelName("变形外观")]
        public string transformAppearance;

        public void Deserialize()
        {
            mainFx.Deserialize();
            intervalFx.Deserialize();
        }

        public void ExportEffectResources(ref HashSet<string> instRes, HashSet<string> shareRes)
        {
            mainFx.ExportEffectResources(ref instRes, shareRes);
            intervalFx.ExportEffectResources(ref instRes, shareRes);
        }
    }
}
