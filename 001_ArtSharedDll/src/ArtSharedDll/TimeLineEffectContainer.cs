/*
 * Holds serialized lists of five kinds of effect events and flattens them into one runtime list,
 * sorted by trigger time, which the base class exposes by index. The runtime list is not
 * serialized, so Deserialize must run before anyone reads it. For export, entity effect paths go
 * into the instanced set, while sound and material paths go into the shared set.
 */
namespace ArtSharedDll
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    [Serializable]
    public class TimeLineEffectContainer : TimeLineEventContainerBase
    {
        [SerializeField]
        List<EntityEffectInfo> entityFxList = new List<EntityEffectInfo>();
        [SerializeField]
        List<ShakeEffectInfo> shakeFxList = new List<ShakeEffectInfo>();
        [SerializeField]
        List<ScaleEffectInfo> avatarCtrlFxList = new List<ScaleEffectInfo>();
        [SerializeField]
        List<SoundEffectInfo> soundFxList = new List<SoundEffectInfo>();
        [SerializeField]
        List<MaterialEffectInfo> materialFxList = new List<MaterialEffectInfo>();

        /// <summary>
        /// Clears before copying, so calling it again rebuilds the list instead of adding
        /// duplicates. The sort then orders all five kinds together by triggerTime.
        /// </summary>
        public override void Deserialize()
        {
            mEventList.Clear();
            for (int i=0; i<entityFxList.Count; ++i) mEventList.Add(entityFxList[i]);
            for (int i=0; i<shakeFxList.Count; ++i) mEventList.Add(shakeFxList[i]);
            for (int i=0; i<avatarCtrlFxList.Count; ++i) mEventList.Add(avatarCtrlFxList[i]);
            for (int i=0; i<soundFxList.Count; ++i) mEventList.Add(soundFxList[i]);
            for (int i=0; i<materialFxList.Count; ++i) mEventList.Add(materialFxList[i]);
            SortByTriggerTime();
        }

        /// <summary>
        /// Shake and scale effects add no paths. Each path is added at most once per set.
        /// </summary>
        public override void ExportEffectResources(ref HashSet<string> instRes, HashSet<string> shareRes)
        {
            foreach (EntityEffectInfo ei in entityFxList)
            {
                if (!instRes.Contains(ei.resPath)) instRes.Add(ei.resPath);
            }

            foreach (SoundEffectInfo si in soundFxList)
            {
                // If the random list is present and non-empty, only its entries are exported and
                // si.resPath is skipped. Otherwise the single resPath is used. Either way the path
                // first goes through the locale lookup, so the set holds the localized path.
                if (si.randomSoundList != null && si.randomSoundList.Length > 0)
                {
                    foreach (var sound in si.randomSoundList)
                    {
                        var locale_path = SoundEffectController.GetSoundPathByLocale(sound.resPath);
                        if (!shareRes.Contains(locale_path)) shareRes.Add(locale_path);
                    }
                }
                else
                {
                    var locale_path = SoundEffectController.GetSoundPathByLocale(si.resPath);
                    if (!shareRes.Contains(locale_path)) shareRes.Add(locale_path);
                }
            }

            foreach (MaterialEffectInfo si in materialFxList)
            {
                if (!shareRes.Contains(si.resPath)) shareRes.Add(si.resPath);
            }
        }
    }
}
