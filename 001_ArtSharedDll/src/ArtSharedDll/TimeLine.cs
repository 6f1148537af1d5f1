/*
 * Plays back an event container against an accumulated clock. CheckTrigger advances time by dt
 * times speed and returns every event that has come due since the last call. The finish queries
 * compare that clock with the event list and with the latest effect end time.
 */
namespace ArtSharedDll
{
    using System.Collections.Generic;
    using UnityEngine;

    public class TimeLine
    {
        TimeLineEventContainerBase mEvents;
        float mTime;
        float mSpeed;
        int mLastTriggerdEventId = -1;
        float mLastEffectEndTime;
        bool mPause = false;
        float mStartFixtime;

        public TimeLine(TimeLineEventContainerBase c, float speed=1.0f)
        {
            mEvents = c;
            // Reset comes first so the scan below starts at event 0.
            Reset(0);
            mSpeed = speed;
            mLastEffectEndTime = 0;
            for (int i = mLastTriggerdEventId + 1; i < mEvents.RuntimeEventCount; ++i)
            {
                TimeLineEvent e = mEvents.GetRuntimeEvent(i);
                if (e.Catagory == TimeLineEventCatagory.Effect)
                {
                    EffectInfoBase ei = TypeCaster.TypeCastWithCheck<EffectInfoBase>(e);
                    // mLastEffectEndTime becomes the latest triggerTime plus maxDuration over all
                    // effect events; for example, effects at 1 lasting 2 and at 2 lasting 0.5 give
                    // 3.
                    if (ei.triggerTime + ei.maxDuration > mLastEffectEndTime) mLastEffectEndTime = ei.triggerTime + ei.maxDuration;
                }
            }
            mStartFixtime = Time.fixedTime;
        }

        public void Reset(float startTime)
        {
            // Moves the clock without touching speed or pause, so every event at or before
            // startTime fires on the next CheckTrigger.
            mLastTriggerdEventId = -1;
            mTime = startTime;
        }

        // @return 返回所有已经trigger的特效
        public List<TimeLineEvent> CheckTrigger(float dt, bool withoutOnlyOnce)
        {
            // While paused, time does not advance and nothing is returned.
            if (mPause) return null;
            List<TimeLineEvent> triggeredEvents = null;
            mTime += dt * mSpeed;

            // The scan stops at the first event not yet due, so events are expected in ascending
            // triggerTime order.
            for (int i = mLastTriggerdEventId + 1; i < mEvents.RuntimeEventCount; ++i)
            {
                TimeLineEvent e = mEvents.GetRuntimeEvent(i);
                if (e.triggerTime <= mTime)
                {
                    if (triggeredEvents == null) triggeredEvents = new List<TimeLineEvent>();
                    // Every due event advances the cursor, whether it is skipped or added, so the
                    // scan does not see it again on the next call.
                    mLastTriggerdEventId = i;
                    if (withoutOnlyOnce && e.onlyTriggerOnce) continue;
                    triggeredEvents.Add(e);
                }
                else
                {
                    break;
                }
            }
            // Null when nothing came due; an empty list when every due event was skipped as
            // onlyTriggerOnce.
            return triggeredEvents;
        }

        public void Pause()
        {
            mPause = true;
        }

        public void Resume()
        {
            mPause = false;
        }

        public bool HaveUntriggeredEvent()
        {
            return mLastTriggerdEventId + 1 < mEvents.RuntimeEventCount;
        }

        public bool IsAllEffectShouldBeDead()
        {
            return mTime >= mLastEffectEndTime;
        }

        public float GetTime()
        {
            return mTime;
        }
    }
}
