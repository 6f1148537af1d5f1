/*
 * Tracks playing non-voice sounds and lowers their volumes by priority. Paths containing "Voice"
 * skip the list: only one voice is current, and voices that start while it is set are muted.
 * PlaySound registers a sound. With a negative delay the volumes are applied at once, otherwise
 * Update counts the delay down and applies them once it passes below zero. StopSound removes
 * sounds that have finished and flags the rest, and Update drops flagged entries once they stop
 * playing. Each volume set here is the sound's volume captured at registration times a multiplier.
 */
namespace ArtSharedDll
{
    using UnityEngine;
    using System.Collections.Generic;

    public class SoundEffectVolumManager
    {
        public const float NOMRAL_VOLUM_MULTIPLIER = 0.5f;
        public const float KEY_VOLUM_MULTIPLIER = 0.7f;
        /// <summary>
        /// SoundData is a struct, so a changed entry must be written back into the list. Equality
        /// compares only the soundOj reference.
        /// </summary>
        public struct SoundData
        {
            public SoundObject soundOj;
            public SoundEffectInfo soundInfo;
            public float startDelay;
            public float originVolume;
            public bool willStop;
            public SoundData(SoundObject soundOj, SoundEffectInfo soundInfo, float startDelay)
            {
                this.soundOj = soundOj;
                this.soundInfo = soundInfo;
                this.startDelay = startDelay;
                // The volume at registration is the base for every later multiplier. Without an
                // AudioSource it counts as 1.
                if (soundOj.Sound != null)
                    originVolume = soundOj.Sound.volume;
                else
                    originVolume = 1;

                willStop = false;
            }
            public static bool operator ==(SoundData lhs, SoundData rhs)
            {
                return (object)lhs.soundOj == (object)rhs.soundOj;
            }

            public static bool operator !=(SoundData lhs, SoundData rhs)
            {
                return (object)lhs.soundOj != (object)rhs.soundOj;
            }

            public override string ToString()
            {
                return "SoundData soundOj:" + soundOj + " soundInfo:" + soundInfo + " startDelay:" + startDelay
                 + " originVolume:" + originVolume;
            }
        }

        private SoundObject curVoiceOj;

        private bool willVoiceStop;

        //播放中，并且还没销毁的音效
        private List<SoundData> soundDataList = new List<SoundData>(16);

        public void PlaySound(SoundObject soundOj, SoundEffectInfo soundInfo, string resPath, float delay = -1)
        {
            if (soundOj == null) return;
            if (IsVoice(resPath))
            {
                // A voice that starts while another is current gets volume 0 and is not tracked.
                // Only the current voice is cleared by StopSound.
                if (curVoiceOj != null)
                {//当前正在播放其他一样的。。不用暂停了，继续播吧
                    if (soundOj.Sound != null)
                        soundOj.Sound.volume = 0;
                }
                else
                {
                    curVoiceOj = soundOj;
                    willVoiceStop = false;
                }

                return;
            }

            var data = new SoundData(soundOj, soundInfo, delay);
            soundDataList.Add(data);

            // The default delay of -1 applies the volumes immediately. Any delay of 0 or more is
            // left to Update.
            if (delay < 0)
                StartPlay(data);
        }

        public static bool IsVoice(string resPath)
        {
            if (string.IsNullOrEmpty(resPath)) return false;
            return resPath.Contains("Voice");
        }

        /// <summary>
        /// Any non-Normal entry counts, including entries flagged to stop and delayed ones that
        /// have not started yet.
        /// </summary>
        private bool IsKeySoundPlaying()
        {
            for (int i = 0; i < soundDataList.Count; i++)
            {
                var item = soundDataList[i];
                if (item.soundInfo.priorityType != SoundEffectInfo.SoundPriorityType.Normal)
                {
                    return true;
                }
            }
            return false;
        }

        private void StartPlay(SoundData soundData)
        {
            // A Normal sound is lowered only when a Key sound is listed. Example: an original
            // volume of 0.8 becomes 0.4. A starting Key sound keeps its own volume but lowers
            // every other listed sound that has a source: Normal sounds to 0.5 times and Key
            // sounds to 0.7 times their original volume.
            if (soundData.soundInfo.priorityType == SoundEffectInfo.SoundPriorityType.Normal)
            {
                if (soundData.soundOj.Sound != null)
                {
                    if (IsKeySoundPlaying())
                        soundData.soundOj.Sound.volume = soundData.originVolume * NOMRAL_VOLUM_MULTIPLIER;
                }
            }
            else
            {
                for (int i = 0; i < soundDataList.Count; i++)
                {
                    var item = soundDataList[i];
                    if (item != soundData && item.soundOj.Sound != null)
                    {
                        switch (item.soundInfo.priorityType)
                        {
                            case SoundEffectInfo.SoundPriorityType.Normal:
                                item.soundOj.Sound.volume = item.originVolume * NOMRAL_VOLUM_MULTIPLIER;
                                break;
                            case SoundEffectInfo.SoundPriorityType.Key:
                                item.soundOj.Sound.volume = item.originVolume * KEY_VOLUM_MULTIPLIER;
                                break;
                        }
                    }
                }
            }
        }

        public void StopSound(SoundObject soundOj, string resPath)
        {
            if (IsVoice(resPath))
            {
                if (curVoiceOj == soundOj)
                {
                    curVoiceOj = null;
                }
                return;
            }

            // A sound counts as finished when it is not playing or its time has reached the clip
            // length. A sound still playing is only flagged here, so that Update can remove it
            // later.
            if (soundOj.Sound == null)
            {
                RemoveSound(soundOj);
            }
            else if (!soundOj.Sound.isPlaying || soundOj.Sound.time >= soundOj.Sound.clip.length)
                RemoveSound(soundOj);
            else
            {
                for (int i = 0; i < soundDataList.Count; i++)
                {
                    if (soundDataList[i].soundOj == soundOj)
                    {
                        var soundData = soundDataList[i];
                        soundData.willStop = true;
                        soundDataList[i] = soundData;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Only the first matching entry is removed.
        /// </summary>
        private void RemoveSound(SoundObject soundOj)
        {
            for (int i = 0; i < soundDataList.Count; i++)
            {
                if (soundDataList[i].soundOj == soundOj)
                {
                    soundDataList.RemoveAt(i);
                    return;
                }
            }
        }

        public void Update(float deltaTime)
        {
            // Walking backwards keeps RemoveAt from skipping the entry that shifts into index i.
            for (int i = soundDataList.Count - 1; i >= 0; i--)
            {
                var item = soundDataList[i];
                if (item.willStop)
                {
                    SoundObject soundOj = item.soundOj;
                    if (soundOj.Sound == null || !soundOj.Sound.isPlaying || soundOj.Sound.time >= soundOj.Sound.clip.length)
                    {
                        soundDataList.RemoveAt(i);
                    }
                }
            }

            for (int i = 0; i < soundDataList.Count; i++)
            {
                var item = soundDataList[i];
                // A startDelay of 0 or more means the sound is still waiting. The negative value
                // is written back, so StartPlay runs only once. Example: a delay of 0.06 with
                // frame times of 0.033 becomes 0.027 and then -0.006, so the volumes are set on
                // the second frame.
                if (item.startDelay >= 0)
                {
                    item.startDelay -= deltaTime;
                    soundDataList[i] = item;
                    if (item.startDelay < 0)
                        StartPlay(item);
                }
            }
        }
    }
}
