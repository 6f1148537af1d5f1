/*
 * Wraps one sound-effect AudioSource from SoundManager.PlaySound and adds delay, repeat and fade
 * behaviour. That behaviour is driven by Update(dt), which returns true once the sound's life is
 * spent. Init resets the timers and computes maxLife from the loop mode, and Play calls Init and
 * then unpauses. Fades run as coroutines started on the manager. StopAndDestroy hands the source
 * back to the manager, either at once or through DestroyAfterFinished.
 */
using System.Collections;
using UnityEngine;

namespace ArtSharedDll
{
    public class SoundObject
    {
        public AudioSource Sound { get; private set; }
        internal SoundPlayData PlayData { get; private set; }
        public bool Paused { get; private set; }
        public bool IsFading { get { return fadingRoutine != null; } }

        SoundManager manager;

        bool isPlayingBeforePaused;
        float delay;
        float interval;
        float lifeTime;
        float maxLife;
        /// <summary>
        /// Volume the sound was created with; fades in toward it and out from it.
        /// </summary>
        float originVolume;
        IEnumerator fadingRoutine;

        internal SoundObject(AudioSource source, SoundPlayData playData, SoundManager mgr)
        {
            Sound = source;
            PlayData = playData;
            manager = mgr;

            Init();
        }

        /// <summary>
        /// Leaves the object paused and cancels any running fade. maxLife for Repeat is the larger
        /// of clip length and duration, plus delay: a 2 s clip with duration 5 and delay 1 gives 6.
        /// Once uses clip length plus delay, and Loop never expires.
        /// </summary>
        private void Init()
        {
            Paused = true;
            isPlayingBeforePaused = false;
            lifeTime = interval = delay = 0;
            Sound.volume = originVolume = PlayData.volume;

            if (fadingRoutine != null)
            {
                manager.StopCoroutine(fadingRoutine);
                fadingRoutine = null;
            }

            switch (PlayData.loopMode)
            {
                case SoundLoopMode.Repeat:
                    maxLife = Mathf.Max(Sound.clip.length, PlayData.duration) + PlayData.delay;
                    break;
                case SoundLoopMode.Loop:
                    maxLife = float.MaxValue;
                    break;
                case SoundLoopMode.Once:
                default:
                    maxLife = Sound.clip.length + PlayData.delay;
                    break;
            }
        }

        public void Fade(bool fadeIn, float duration)
        {
            if (IsFading)
            {
                manager.StopCoroutine(fadingRoutine);
                fadingRoutine = null;
            }
            // Fading out ends with Stop; fading in returns to the volume the sound was made with.
            fadingRoutine = _Fade(fadeIn ? 0 : originVolume, fadeIn ? originVolume : 0, duration, !fadeIn);
            manager.StartCoroutine(fadingRoutine);
        }

        /// <summary>
        /// Uses Time.time, so the fade follows scaled game time; the final volume is set before the
        /// loop ends once the elapsed time reaches duration.
        /// </summary>
        private IEnumerator _Fade(float from, float to, float duration, bool stopAfterFade)
        {
            float startTime = Time.time;
            float timeElapsed;
            while (true)
            {
                timeElapsed = Time.time - startTime;
                if (Sound != null)
                {
                    Sound.volume = Mathf.Lerp(from, to, timeElapsed / duration);
                }
                if (timeElapsed >= duration)
                {
                    break;
                }
                else
                {
                    yield return null;
                }
            }

            if (stopAfterFade)
            {
                Stop();
            }
            fadingRoutine = null;
        }

        public void Play()
        {
            Init();
            Paused = false;
        }

        public void Stop()
        {
            // Setting lifeTime to maxLife makes the next Update report the sound as finished.
            lifeTime = maxLife;
            Sound.Stop();
        }

        public bool Update(float dt)
        {
            if (!Paused)
            {
                // During the delay phase, playback starts on the first step after the accumulated
                // time exceeds PlayData.delay.
                if (lifeTime < PlayData.delay)
                {
                    delay += dt;
                    if (delay > PlayData.delay)
                    {
                        Sound.Play();
                    }
                }
                else if (lifeTime < maxLife && (PlayData.loopMode == SoundLoopMode.Repeat || lifeTime <= PlayData.delay))
                {
                    // With delay 0, the first Update reaches this branch at lifeTime 0 and starts
                    // the clip once interval exceeds 0. In Repeat mode it also restarts a silent
                    // clip after more than PlayData.interval seconds, until maxLife.
                    if (!Sound.isPlaying)
                    {
                        interval += dt;
                        if (interval > PlayData.interval)
                        {
                            Sound.Play();
                            interval = 0;
                        }
                    }
                }
                lifeTime += dt;
            }
            // A paused object keeps returning its last state, because lifeTime does not advance.
            return lifeTime >= maxLife;
        }

        public void StopAndDestroy(bool immediate = false)
        {
            // A source that is already silent or past its clip end is stopped and reclaimed now;
            // otherwise it is marked finished and queued on SoundManager.Inst to be reclaimed when
            // it stops.
            if (immediate || !Sound.isPlaying || Sound.time >= Sound.clip.length)
            {
                Stop();
                manager.ReclaimAudioSource(Sound);
            }
            else
            {
                lifeTime = maxLife;
                SoundManager.Inst.DestroyAfterFinished(Sound);
            }
        }
    }
}
