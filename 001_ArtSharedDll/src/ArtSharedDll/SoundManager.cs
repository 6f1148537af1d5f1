/*
 * Plays background music and sound effects through one MonoBehaviour instance, which is registered
 * by assigning it to Inst. Background music is looked up by enum in a table that SetBMGLib fills,
 * its clip is loaded through ResourceManagerHolder, and a coroutine fades the old source out while
 * the new one fades in. Each sound effect gets a new GameObject with an AudioSource, tracked in a
 * static list capped at MAX_PLAYING_SE and wrapped in a SoundObject. Effects leave the list
 * through ReclaimAudioSource, called directly, from the deferred list scanned in Update, or by
 * ClearAllPlayingSound. Each play method returns early when Disable is set or its own switch is
 * off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace ArtSharedDll
{
    public class SoundManager : MonoBehaviour
    {
        public GameUISoundLib uiSoundLib;

        /// <summary>
        /// Source of the current background music; set to null by StopBGM.
        /// </summary>
        private AudioSource mCurBGMObj = null;
        public const float DEF_BGM_VOL = 0.3f;

        private static SoundManager sInst;

        private bool mSoundOnBGM = true;

        private bool mSoundOnSE = true;
        /// <summary>
        /// Static, so Disable applies to every SoundManager and to the static PlayUISound.
        /// </summary>
        private static bool s_disable;

        public static bool Disable { get { return s_disable; } set { s_disable = value; } }

        /// <summary>
        /// Holds only sound-effect sources created by PlaySound; background-music sources are never
        /// added, so they do not count toward the cap.
        /// </summary>
        private static List<AudioSource> mPlayingSources = new List<AudioSource>();
        public  const int MAX_PLAYING_SE = 100;

        public const float CROSS_FADE_DURATION = 3.0f;

        Dictionary<BGM, GameBGM> mBGMPath = new Dictionary<BGM, GameBGM>();
        Dictionary<UISound, AudioClip> mUISounds = new Dictionary<UISound, AudioClip>();

        public SoundEffectVolumManager soundVolumMgr = new SoundEffectVolumManager();

        private int PlayingObjectCount { get { return mPlayingSources.Count; } }
        /// <summary>
        /// For example, with 100 tracked sources every later PlaySound call logs an error and
        /// returns null until something is reclaimed.
        /// </summary>
        private bool CanPlaySE { get { return PlayingObjectCount < MAX_PLAYING_SE; } }

        public BGM? CurBGM { get; private set; }

        public BGM? LastBGM { get; private set; }

        /// <summary>
        /// BGM开关
        /// </summary>
        public bool SoundOnBGM
        {
            get { return mSoundOnBGM; }
            set
            {
                if (mSoundOnBGM == value)
                    return;
                mSoundOnBGM = value;
                if (mCurBGMObj != null)
                {
                    // Muting keeps the track running, so turning music back on makes it audible
                    // from its current position instead of restarting it.
                    mCurBGMObj.audio.mute = !mSoundOnBGM;
                }
            }
        }

        /// <summary>
        /// 音效开关
        /// </summary>
        public bool SoundOnSE
        {
            get { return mSoundOnSE; }
            set
            {
                if (mSoundOnSE == value)
                    return;
                mSoundOnSE = value;

                // Only tracked sources are muted; clips started by PlayUISound are not in this
                // list, but PlayUISound itself checks the switch before playing.
                for (int i = 0; i < mPlayingSources.Count; i++)
                {
                    if (mPlayingSources[i] != null && mPlayingSources[i] != mCurBGMObj)
                    {
                        mPlayingSources[i].mute = !mSoundOnSE;
                    }
                }
            }
        }
        /// <summary>
        /// 总声音开关
        /// </summary>
        public bool SoundEnabled
        {
            get
            {
                return mSoundOnBGM && mSoundOnSE;
            }
            set
            {
                SoundOnSE = value;
                SoundOnBGM = value;
                // The listener volume is global, so turning sound off this way also silences UI
                // sounds and any source not covered by the two switches.
                AudioListener.volume = value ? 1 : 0;
            }
        }

        public static SoundManager Inst
        {
            get { return sInst; }
            set
            {
                // Only the first assignment takes effect, so the AudioListener is added and the UI
                // sound table is filled once; Dictionary.Add throws if the library lists the same
                // UISound twice.
                if (sInst != null)
                {
                    LogWrapper.LogError("re init sound manager, ignore");
                    return;
                }
                sInst = value;
                sInst.gameObject.AddComponent<AudioListener>();

                if(sInst.uiSoundLib != null && sInst.uiSoundLib.soundList != null)
                {
                    foreach (var item in sInst.uiSoundLib.soundList)
                    {
                        sInst.mUISounds.Add(item.sound, item.clip);
                    }
                }
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void SetBMGLib(GameBGMLib bgmlib)
        {
            // Replaces the whole table; a library that lists the same BGM twice makes Add throw
            // partway through the loop.
            mBGMPath.Clear();

            foreach (GameBGM bgm in bgmlib.bgmList)
            {
                mBGMPath.Add(bgm.bgm, bgm);
            }
        }

        public string GetBGMPath(BGM bgm)
        {
            return mBGMPath.ContainsKey(bgm) ? mBGMPath[bgm].path : null;
        }

        /// <summary>
        /// 播放指定的BGM
        /// </summary>
        /// <param name="bgm"></param>
        /// <param name="overrideVolume"></param>
        /// <param name="volume"></param>
        public void PlayBGM(BGM bgm, bool overrideVolume = false, float volume = DEF_BGM_VOL)
        {
            if (Disable || !SoundOnBGM) return;

            GameBGM gameBGM = mBGMPath.ContainsKey(bgm) ? mBGMPath[bgm] : null;
            if (gameBGM == null) return;
            // Unless overrideVolume is set, the volume stored with the library entry replaces the
            // argument.
            if (!overrideVolume) volume = gameBGM.vol;
            AudioClip clip = ResourceManagerHolder.Instance.GetResource(gameBGM.path) as AudioClip;

            if (clip == null)
            {
                // A clip that fails to load fades out whatever is playing, so the previous track
                // does not keep running under the wrong scene.
                StopBGM(false, DEF_BGM_VOL);
                LogWrapper.LogWarning("Can't find audio clip for BGM:", bgm, "path:",gameBGM.path);
                return;
            }

            AudioSource fadeoutobj = mCurBGMObj;
            // Asking for the clip already playing only changes its volume; a different clip moves
            // CurBGM into LastBGM and crossfades to a new source.
            if (fadeoutobj == null || fadeoutobj.clip != clip)
            {
                LastBGM = CurBGM;
                CurBGM = bgm;
                mCurBGMObj = CreateAudioSource(clip, true, volume);
                if (mCurBGMObj != null)
                {
                    // CreateAudioSource mutes new sources by the sound-effect switch, so
                    // background music clears that here.
                    mCurBGMObj.mute = false;
                }

                // When nothing was playing, fadeoutobj is null and the coroutine only fades the
                // new source in.
                StartCoroutine(CrossFade(fadeoutobj, mCurBGMObj, CROSS_FADE_DURATION, volume));
            }
            else
            {
                if (mCurBGMObj != null)
                {
                    mCurBGMObj.volume = volume;
                }
            }
        }

        /// <summary>
        /// 停止BGM
        /// </summary>
        /// <param name="playLastBGM"></param>
        /// <param name="volume"></param>
        public void StopBGM(bool playLastBGM, float volume = DEF_BGM_VOL)
        {
            // Replaying LastBGM through PlayBGM swaps the two history values, so repeated calls
            // alternate between the last two tracks; if PlayBGM returns early, the current music
            // keeps playing.
            if (playLastBGM && LastBGM.HasValue)
            {
                PlayBGM(LastBGM.Value, false, DEF_BGM_VOL);
            }
            else
            {
                LastBGM = CurBGM;
                CurBGM = null;
                // The current source is handed to the coroutine, which destroys it after the fade;
                // the field is cleared at once so a following PlayBGM creates a new source.
                StartCoroutine(CrossFade(mCurBGMObj, null, CROSS_FADE_DURATION, volume));
                mCurBGMObj = null;
            }
        }

        public static void PlayUISound(UISound sound)
        {
            if (!Disable && Inst != null && Inst.SoundOnSE && Inst.mUISounds.ContainsKey(sound))
            {
                // PlayClipAtPoint makes its own temporary source at the world origin, outside
                // mPlayingSources, so neither the cap nor the mute loop in SoundOnSE covers it.
                AudioSource.PlayClipAtPoint(Inst.mUISounds[sound], Vector3.zero);
            }
        }

        public SoundObject PlaySound(SoundPlayData playData)
        {
            return PlaySound(playData.clip, playData.loopMode, playData.volume, playData.delay, playData.duration, playData.interval);
        }

        public SoundObject PlaySound(AudioClip clip, SoundLoopMode loopMode = SoundLoopMode.Once, float volume = 1, float delay = 0, float duration = 0, float interval = 0)
        {
            SoundObject soundObj = null;
            if (Disable || !mSoundOnSE)
            {
                return soundObj;
            }

            if (CanPlaySE)
            {
                var audioSrc = CreateAudioSource(clip, loopMode == SoundLoopMode.Loop, volume);
                // The source is tracked before it is wrapped, so it counts toward MAX_PLAYING_SE
                // until ReclaimAudioSource removes it.
                mPlayingSources.Add(audioSrc);
                
                if (audioSrc == null)
                {
                    LogWrapper.LogError("PlaySound exception occurs", audioSrc != null ? audioSrc.name : "NULL");
                }

                soundObj = new SoundObject(audioSrc, new SoundPlayData { clip = clip, loopMode = loopMode, delay = delay, volume = volume, interval = interval, duration = duration }, this);
                // This only resets the wrapper's timers and unpauses it; AudioSource.Play is
                // issued later from SoundObject.Update, once the delay has passed.
                soundObj.Play();
            }
            else
            {
                LogWrapper.LogError("Can not PlaySound", clip.name, PlayingObjectCount);
            }

            return soundObj;
        }

        /// <summary>
        /// Creates an unparented GameObject named after the clip, so clip must not be null;
        /// playOnAwake is off, so nothing sounds until Play is called.
        /// </summary>
        private AudioSource CreateAudioSource(AudioClip clip, bool loop, float vol = 1)
        {
            AudioSource audioSrc = null;

            var go = new GameObject("Sound_" + clip.name);
            audioSrc = go.AddComponent<AudioSource>();

            audioSrc.mute = !mSoundOnSE;
            audioSrc.clip = clip;
            audioSrc.playOnAwake = false;
            audioSrc.loop = loop;
            audioSrc.volume = vol;

            return audioSrc;
        }

        public void DestroyAfterFinished(AudioSource sound)
        {
            // Queued sources are reclaimed by Update once they stop or reach the end of their
            // clip.
            mAutoDestorySoundList.AddLast(sound);
        }

        LinkedList<AudioSource> mAutoDestorySoundList = new LinkedList<AudioSource>();
        /// <summary>
        /// Scans the whole deferred list every frame and then advances soundVolumMgr by the frame
        /// time.
        /// </summary>
        void Update()
        {
            if (mAutoDestorySoundList.Count > 0)
            {
                var node = mAutoDestorySoundList.First;
                do
                {
                    var soundSrc = node.Value;
                    // Unity's overloaded == treats a destroyed AudioSource as null, so sources
                    // destroyed elsewhere are simply removed from the list.
                    if (soundSrc == null || (!soundSrc.isPlaying || soundSrc.time >= soundSrc.clip.length))
                    {
                        if (soundSrc != null)
                        {
                            ReclaimAudioSource(soundSrc);
                        }
                        // The next node is read before the current one is removed, so the walk can
                        // continue after Remove.
                        var temp = node;
                        node = node.Next;
                        mAutoDestorySoundList.Remove(temp);
                    }
                    else
                    {
                        node = node.Next;
                    }
                } while (node != null);
            }
            soundVolumMgr.Update(Time.deltaTime);
        }

        public void ReclaimAudioSource(AudioSource audioSrc)
        {
            // A source that is not tracked, such as a background-music source or one reclaimed
            // twice, is logged but still destroyed.
            bool b = mPlayingSources.Remove(audioSrc);
            if (!b)
            {
                LogWrapper.LogError("DelSound exception occurs", audioSrc != null ? audioSrc.name : "NULL");
            }
            if (audioSrc != null && audioSrc.gameObject != null)
            {
                // Destroy is deferred and only allowed in play mode, so edit-mode calls destroy
                // immediately instead.
                if (Application.isPlaying)
                {
                    GameObject.Destroy(audioSrc.gameObject);
                }
                else
                {
                    GameObject.DestroyImmediate(audioSrc.gameObject);
                }
            }
        }

        private bool mIsLoading = false;

        public void ClearAllPlayingSound()
        {
            mAutoDestorySoundList.Clear();

            // Each reclaim removes element 0, so the loop shrinks the list; an exception thrown
            // after that removal is logged and the loop goes on; the background-music source is
            // not touched.
            while (mPlayingSources.Count > 0)
            {
                try
                {
                    ReclaimAudioSource(mPlayingSources[0]);
                }
                catch (System.Exception e)
                {
                    LogWrapper.LogError("clear playing sound fail", e.ToString());
                }
            }
        }

        /// <summary>
        /// Fades both sources linearly over duration, then stops and destroys fadeOut and pins
        /// fadeIn to dstVol. For example, with duration 3, after 1.5 s fadeOut is at half its
        /// starting volume and fadeIn at 0.5 × dstVol.
        /// </summary>
        static IEnumerator CrossFade(AudioSource fadeOut, AudioSource fadeIn, float duration, float dstVol)
        {
            if (fadeIn != null && !fadeIn.isPlaying)
            {
                fadeIn.Play();
                fadeIn.volume = 0;
            }
            float fadeOutVol = fadeOut != null ? fadeOut.volume : 0;
            float fadeInVol = 0;

            while (fadeInVol < duration)
            {
                yield return null;
                // fadeInVol actually holds elapsed time; clamping it to duration makes the last
                // step land exactly on full fade and end the loop.
                fadeInVol = Mathf.Clamp(fadeInVol + Time.deltaTime, 0, duration);
                if (fadeOut != null)
                {
                    fadeOut.volume = Mathf.Lerp(fadeOutVol, 0, fadeInVol / duration);
                }
                if (fadeIn != null)
                {
                    fadeIn.volume = Mathf.Lerp(0, dstVol, fadeInVol / duration);
                }
            }

            if (fadeOut != null)
            {
                fadeOut.Stop();
                // The GameObject is destroyed here rather than through ReclaimAudioSource because
                // music sources are never in mPlayingSources.
                Destroy(fadeOut.gameObject);
            }

            if(fadeIn != null)
            {
                fadeIn.volume = dstVol;
            }
        }
    }
}
