/*
 * Base timeline event: a trigger time set in the inspector between 0 and 10, a category fixed by
 * the constructor and read through Catagory, and a once-only flag.
 */
namespace ArtSharedDll
{
    using UnityEngine;
    using UnityExtension;

    [System.Serializable]
    public class TimeLineEvent
    {
        [MinMaxRange(0.0f, 10f, "触发时间"), ]
        public float    triggerTime;
        [SerializeField, HideInInspector]
        protected TimeLineEventCatagory mCatagory;
        [LabelName("唯一触发"), ]
        public bool onlyTriggerOnce = false;

        public TimeLineEvent(TimeLineEventCatagory t) { mCatagory = t; }
        public TimeLineEventCatagory Catagory { get { return mCatagory; } }
    }
}
