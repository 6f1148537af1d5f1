/*
 * Abstract base for timeline event containers. Subclasses fill the unserialized mEventList in
 * Deserialize. Callers then read it by index through RuntimeEventCount and GetRuntimeEvent, so
 * reads before Deserialize see an empty list.
 */
namespace ArtSharedDll
{
    using System;
    using System.Collections.Generic;

    public abstract class TimeLineEventContainerBase
    {
        [NonSerialized]
        protected List<TimeLineEvent> mEventList = new List<TimeLineEvent>();

        public int RuntimeEventCount { get { return mEventList.Count; } }
        public TimeLineEvent GetRuntimeEvent(int id)
        {
            // An out-of-range id logs an error and returns null instead of throwing.
            if (id<0 || id >= mEventList.Count)
            {
                LogWrapper.LogError("runtime time line event id invalid : " + id);
                return null;
            }
            else return mEventList[id];
        }

        public abstract void Deserialize();
        protected void SortByTriggerTime()
        {
            // Events with equal trigger times compare as 0. List.Sort is not stable, so such
            // events may end up in any relative order.
            mEventList.Sort((left, right) => {
                if (left.triggerTime < right.triggerTime) return -1;
                else if (left.triggerTime > right.triggerTime) return 1;
                else return 0;
            });
        }
        public abstract void ExportEffectResources(ref HashSet<string> instRes, HashSet<string> shareRes);
    }
}
