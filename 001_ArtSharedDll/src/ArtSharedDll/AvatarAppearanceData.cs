/*
 * Holds one avatar's appearance settings as an inspector-editable serializable record: prefab
 * name, size and shadow sizes, mirroring and rotation flags, persistent effects, the named
 * combined animation clips and UI preview poses. AvatarAppearance reads it during Init and when
 * looking up clips by name. Deserialize forwards to every clip, and ExportEffectResources gathers
 * the resource paths its effects use.
 */
namespace ArtSharedDll
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityExtension;

    [Serializable]
    public class AvatarAppearanceData
    {
        [LabelName("Prefab名称")]
        public string AvatarPrefab;
        [LabelName("法宝技能动画数据")]
        public MagicWeaponAnimData mwAnimData;
        /// <summary>
        /// Target world scale. AvatarAppearance divides it by the parent's lossy scale.
        /// </summary>
        [MinMaxRange(0.2f, 4f, "角色大小")]
        public float avatarScale = 1f;
        /// <summary>
        /// Shadow scale when the root bone is at height 1 or lower.
        /// </summary>
        [MinMaxRange(0f, 5f, "阴影大小")]
        public float shadowScale = 1f;
        /// <summary>
        /// Shadow scale reached when the root bone is at height 18 or higher.
        /// </summary>
        [MinMaxRange(0f, 5f, "阴影大小下限")]
        public float shadowScaleMin = 0.2f;
        [LabelName("换装贴图")]
        public string extraTexture;
        /// <summary>
        /// Yaw in degrees added by SetModelWorldDirection, negated for the player.
        /// </summary>
        [MinMaxRange(-45, 45, "Y轴旋转偏移")]
        public float dirOffsetY = 0f;
        /// <summary>
        /// Compared with the attack side in AvatarAppearance.Init to decide mirroring.
        /// </summary>
        [LabelName("在左侧时需要镜像")]
        public bool mirrorOnAttackToRight = false;
        [LabelName("在左侧时旋转180")]
        public bool rotateY180 = false;
        [HideInInspector]
        public string ID;
        [LabelName("原形外观")]
        public string originAppearance;
        [LabelName("UI预览默认位置")]
        public Vector3 prevPos = new Vector3(0f, -1.5f, 3.5f);
        [LabelName("UI预览默认旋转")]
        public Vector3 prevRot = new Vector3(0f, 100f, 0f);
        [LabelName("血条的位置偏移")]
        public UnityEngine.Vector3 hpPosOffset;
        public List<EntityEffectInfo> AvatarFxList = new List<EntityEffectInfo>();
        public List<CombinedAnimationClip> AnimClips = new List<CombinedAnimationClip>();
        public List<string> uiClickAnims = new List<string>();
        /// <summary>
        /// The enum member's ToString, which gives "Idle".
        /// </summary>
        public string defaultShowClip = AvatarAnim.Idle.ToString();
        public UnityEngine.Vector3[] prevPosListForSpecUI;
        public UnityEngine.Vector3[] prevRotListForSpecUI;

        public void Deserialize()
        {
            for (int i = 0; i < AnimClips.Count; i++)
                AnimClips[i].Deserialize();
        }

        /// <summary>
        /// Adds each persistent effect's resource path to instRes, then lets the clips add theirs.
        /// A null includeAnim exports every clip. Otherwise only clips whose names appear in it are
        /// exported, using the list's case-sensitive string match.
        /// </summary>
        public void ExportEffectResources(ref HashSet<string> instRes, HashSet<string> shareRes, List<string> includeAnim = null)
        {
            for (int i = 0; i < AvatarFxList.Count; i++)
            {
                if (!instRes.Contains(AvatarFxList[i].resPath))
                    instRes.Add(AvatarFxList[i].resPath);
            }

            for (int i = 0; i < AnimClips.Count; i++)
            {
                if (includeAnim != null && !includeAnim.Contains(AnimClips[i].animName))
                    continue;
                AnimClips[i].ExportEffectResources(ref instRes, shareRes);
            }
        }
    }
}
