/*
 * Fixed table of mask settings (texture name, priority and alpha) for four SkillMask values. It is
 * built once in the static constructor and read through GetMaskInfo.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ArtSharedDll
{
    public class SkillMaskInfo
    {
        public string maskTexName;
        public int priority;
        public float alpha;

        static Dictionary<SkillMask, SkillMaskInfo> maskInfo;
        static SkillMaskInfo()
        {
            Dictionary<SkillMask, SkillMaskInfo> info = new Dictionary<SkillMask, SkillMaskInfo>();
            info.Add(SkillMask.Default, new SkillMaskInfo { maskTexName = "mask_dark", priority=0, alpha = 0.75f});
            info.Add(SkillMask.Black, new SkillMaskInfo { maskTexName = "mask_dark", priority=1, alpha = 1f });
            info.Add(SkillMask.Blue, new SkillMaskInfo { maskTexName = "mask_blue", priority=2, alpha = 0.75f });
            info.Add(SkillMask.ShanHe, new SkillMaskInfo { maskTexName = "mask_shanhe" , priority=3, alpha = 1.0f});
            maskInfo = info;
        }

        public static SkillMaskInfo GetMaskInfo(SkillMask mask)
        {
            // A SkillMask value missing from the table throws KeyNotFoundException from the
            // dictionary indexer.
            return maskInfo[mask];
        }
    }
}
