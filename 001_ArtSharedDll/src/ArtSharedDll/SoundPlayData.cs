/*
 * Inspector-editable settings for one sound-effect play, passed to SoundManager.PlaySound;
 * SoundObject reads delay, interval and duration as seconds.
 */
using UnityEngine;
using UnityExtension;

namespace ArtSharedDll
{
    [System.Serializable]
    public class SoundPlayData
    {
        public AudioClip clip;
        public SoundLoopMode loopMode = SoundLoopMode.Once;

        [Range(0, 10)]
        public float delay = 0;
        [Range(0, 1)]
        public float volume = 1;

        [Range(0, 10)]
        public float interval = 0;

        [MinMaxRange(0, 30, null)]
        public float duration = 0;
    }
}
