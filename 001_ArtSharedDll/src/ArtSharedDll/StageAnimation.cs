/*
 * A serializable list of Animation components with clip names and time offsets. GetPlayDuration
 * adds up every entry's clip length plus its offset, and Stop resets every entry to its first
 * frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ArtSharedDll
{
    [Serializable]
    public class StageAnimation
    {
        [Serializable]
        public class PlayData
        {
            public float time;
            public string animName;
            public Animation animation;

            public float Duration
            {
                get
                {
                    // For a 2 s clip with time 0.5 this gives 2.5; GetPlayDuration sums these as
                    // if the entries play one after another.
                    return animation.GetClip(animName).length + time;
                }
            }

            public void Play()
            {
                animation.Stop();
                animation.Play(animName);
            }

            /// <summary>
            /// Samples frame 0 while the state is briefly enabled, so the object shows the pose at
            /// the start of the clip instead of where it stopped; playAutomatically is turned off
            /// so the default clip does not start by itself.
            /// </summary>
            public void Stop()
            {
                animation.playAutomatically = false;
                var state = animation[animName];
                state.wrapMode = WrapMode.ClampForever;
                state.time = 0;
                state.enabled = true;
                animation.Sample();
                state.enabled = false;
                animation.Stop();
            }
        }

        public List<PlayData> playList = new List<PlayData>();

        public float GetPlayDuration()
        {
            float length = 0;
            for (int i = 0; i < playList.Count; i++)
            {
                length += playList[i].Duration;
            }
            return length;
        }


        public void Stop()
        {
            for (int i = 0; i < playList.Count; i++)
            {
                playList[i].Stop();
            }
        }
    }
}
