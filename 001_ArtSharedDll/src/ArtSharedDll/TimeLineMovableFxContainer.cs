/*
 * Timeline container with a single list of movable entity effects. Deserialize copies that list
 * into the runtime list, sorted by trigger time. Export adds each distinct resPath to the
 * instanced set and nothing to the shared set.
 */
namespace ArtSharedDll
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// 可绑定目标的时间线
    /// </summary>
    [Serializable]
    public class TimeLineMovableFxContainer : TimeLineEventContainerBase
    {
        [UnityEngine.SerializeField]
        List<MovableEntityFxInfo> movableFxList = new List<MovableEntityFxInfo>();

        public override void Deserialize()
        {
            // Clearing first keeps repeated calls from appending duplicates.
            mEventList.Clear();
            for (int i = 0; i < movableFxList.Count; ++i) mEventList.Add(movableFxList[i]);
            SortByTriggerTime();
        }

        public override void ExportEffectResources(ref HashSet<string> instRes, HashSet<string> shareRes)
        {
            for (int i = 0; i < movableFxList.Count; ++i)
            {
                if (!instRes.Contains(movableFxList[i].resPath)) instRes.Add(movableFxList[i].resPath);
            }
        }
    }
}
