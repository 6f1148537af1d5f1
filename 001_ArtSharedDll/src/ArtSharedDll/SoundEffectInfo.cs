namespace ArtSharedDll
{
    using System;
    using UnityEngine;
    using UnityExtension;

    [Serializable]
    public class SoundEffectInfo : EffectInfoBase
    {
        [Serializable]
        public class Sound
        {
            public AudioClip clip;
            [HideInInspector]
            public string resPath;
        }

        [LabelName("音效资源")]
        public AudioClip clip;

        [HideInInspector]
        public string resPath;//clip 出问题了 ,只能用字符串存储
        //比较好的一点就是方便查询了

        [LabelName("音效优先级")]
        public SoundPriorityType priorityType = SoundPriorityType.Normal;

        //随机播放这个数组里面的某一个音效
        public Sound[] randomSoundList;

        [MinMaxRange(0, 1, "音量")]
        public float volume = 1;

        [LabelName("播放模式")]
        public SoundLoopMode loopMode = SoundLoopMode.Once;

        public SoundEffectInfo()
            : base(EffectType.Sound)
        { }

        /// <summary>
        /// Returns a path only; the clip field is not used here.
        /// </summary>
        public string TryGetResPath()
        {
            if (randomSoundList != null && randomSoundList.Length > 0)
            {
                // The integer overload of Random.Range excludes its upper bound, so any index from
                // 0 to Length-1 can be picked with equal chance.
                return randomSoundList[UnityEngine.Random.Range(0, randomSoundList.Length)].resPath;
            }

            // Used only when there is no random list or it is empty.
            return resPath;
        }

        public enum SoundPriorityType
        {
            Normal,//普通音效，播放时都会降低背景等低优先级的剧情音效
            Key,//关键音效 不会改变其他类型音效音量
        }
    }
}
