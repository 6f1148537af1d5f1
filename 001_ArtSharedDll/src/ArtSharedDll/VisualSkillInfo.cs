/*
 * Holds the serialized visual setup of one skill: animation clip names, the big-skill mask, a
 * facing flag, timeline sub-objects and absorb entries. After loading, Deserialize rebuilds the
 * timeline container and points every runtime sub-object back at this skill. ExportEffectResources
 * adds this skill's mask texture path to the shared set and lets the container add its own
 * resources.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityExtension;

namespace ArtSharedDll
{
    /// <summary>
    /// 技能效果详细表示结构
    /// </summary>
    [Serializable()]
    public class VisualSkillInfo
    {
        #region Dummy Object
        /// <summary>
        /// Placeholder skill with an empty container, for code that needs a non-null skill.
        /// </summary>
        public static readonly VisualSkillInfo DUMMY = new VisualSkillInfo()
        {
            skillName = "_DUMMY_NONE_VSKL",
            subObjList = new TimeLineSubObjectContainer(),
        };
        #endregion

        [HideInInspector]
        public string skillName;

        [LabelName("角色动画名")]
        public string combinedAnimationClip = "Attack";

        [LabelName("法宝动画名")]
        public string mwAnimationClip;

        [LabelName("大招遮罩贴图名")]
        public SkillMask mask;

        [LabelName("施法时保持正面朝向")]
        public bool avatarLookForward;

        public TimeLineSubObjectContainer subObjList;

        public List<AbsorbEntityInfo> absorbEntityInfo;

        #region Deserialize
        public void Deserialize()
        {
            this.subObjList.Deserialize();

            // 设置子物体parentSkill：
            for (var i = 0; i < this.subObjList.RuntimeEventCount; ++i)
            {
                var subBase = TypeCaster.TypeCastWithCheck<SubObjectInfoBase>(this.subObjList.GetRuntimeEvent(i));
                // Gives each sub-object a back reference to the skill that owns it.
                subBase.parentSkill = this;
            }
        }
        #endregion

        #region ReplaceToCacheVersion
        public void ExportEffectResources(ref HashSet<string> instRes, HashSet<string> shareRes)
        {
            // The path is the mask folder plus the texture name looked up for this.mask;
            // HashSet.Add ignores duplicates.
            shareRes.Add("SkillMaskExtraTex/" + SkillMaskInfo.GetMaskInfo(this.mask).maskTexName);
            subObjList.ExportEffectResources(ref instRes, shareRes);
        }
        #endregion
    }
}
