/*
 * Builds the runtime timeline events for a skill's sub-objects by pairing each sub-object with the
 * clip's spawn-time entry of the same index, then sorting by trigger time. RuntimeSubObjInfo
 * carries the sub-object, its time entry and the clip speed for later use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace ArtSharedDll
{
    public class RuntimeSubObjContainer : TimeLineEventContainerBase
    {
        public RuntimeSubObjContainer(VisualSkillInfo skill, CombinedAnimationClip clip)
        {
            //要求SubObjCreateTimePos与subobj契约，每个subobj至少对应一个createtimepos
            var timePos = clip.subObjTimePosList;
            // For the DUMMY skill no sub-objects are read and the event list stays empty.
            TimeLineSubObjectContainer subObjContainer = skill == VisualSkillInfo.DUMMY ? null : skill.subObjList;

            int subObjCount = (skill == VisualSkillInfo.DUMMY?0:subObjContainer.RuntimeEventCount);

            float lastSubPosTriggerTime = 0; //用于为超出TimePos范围的SubObj定义时间轴位置
            // When there are more sub-objects than time entries, the latest createTime among the
            // entries is found so surplus sub-objects can reuse it. For example, entries at 0.2,
            // 0.5 and 0.4 with 5 sub-objects give indices 3 and 4 a trigger time of 0.5.
            if(subObjCount > timePos.Count)
            {
                LogWrapper.LogWarning(string.Format("SubObj time pos count {0} is less then SubObj count {1} in skill {2} anim {3}", timePos.Count, subObjCount, skill.skillName, clip.animName));
                for(int i=0;i < timePos.Count;++i)
                {
                    lastSubPosTriggerTime = Mathf.Max(lastSubPosTriggerTime, timePos[i].createTime);
                }
            }

            for (int i = 0; i < subObjCount; ++i)
            {
                SubObjectInfoBase subObj = subObjContainer != null?TypeCaster.TypeCastWithCheck<SubObjectInfoBase>(subObjContainer.GetRuntimeEvent(i)):null;
                if (timePos.Count > i)
                    mEventList.Add(new RuntimeSubObjInfo(subObj, timePos[i], clip.speed));
                else
                {//copy the last triggertime pos
                    // A fresh entry carries only createTime; its other fields keep their defaults.
                    SubObjSpawnTimePos newTimePos = new SubObjSpawnTimePos();
                    newTimePos.createTime = lastSubPosTriggerTime;
                    mEventList.Add(new RuntimeSubObjInfo(subObj, newTimePos, clip.speed));
                }
            }

            // Sorting runs after all events are added, so list order follows trigger time, not
            // sub-object index.
            SortByTriggerTime();
        }
        public override void Deserialize() { }
        public override void ExportEffectResources(ref HashSet<string> instRes, HashSet<string> shareRes) { }
    }

    public class RuntimeSubObjInfo:TimeLineEvent
    {
        public RuntimeSubObjInfo(SubObjectInfoBase so, SubObjSpawnTimePos tp, float timeSpeed):base(TimeLineEventCatagory.RuntimeSubObj)
        {
            // Trigger time and the once-only flag come from the time entry.
            triggerTime = tp.createTime;
            onlyTriggerOnce = tp.onlyTriggerOnce;
            subObjInfo = so;
            subObjTimePos = tp;
            timeScaleBeforeLaunch = timeSpeed;
        }
        public SubObjectInfoBase    subObjInfo;
        public SubObjSpawnTimePos   subObjTimePos;
        public float                timeScaleBeforeLaunch;
    }
}
