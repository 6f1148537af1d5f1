// Stands in for the Unity engine: AudioClip, AudioSource and AudioListener; a playing source stays
// playing for its clip's length on the unscaled clock, and nothing is heard.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        // Set by whoever loads the clip; a blank clip lasts one second.
        internal float mLength = 1f;

        /// <summary>
        /// Every clip reports 44100 Hz and one channel, where Unity's clips take theirs from the
        /// loaded audio.
        /// </summary>
        private AudioClip()
        {
            frequency = 44100;
            channels = 1;
        }

        public float length
        {
            get { return mLength; }
        }

        public int frequency { get; private set; }

        public int channels { get; private set; }
    }

    public class AudioSource : Behaviour
    {
        private bool mPlaying;
        private bool mPaused;
        private float mStart;
        private float mPosition;
        private float mVolume = 1f;
        /// <summary>
        /// Stays 1, as no pitch property is exposed, unlike Unity's AudioSource.
        /// </summary>
        private float mPitch = 1f;

        public AudioSource()
        {
            playOnAwake = true;
        }

        public AudioClip clip { get; set; }

        public bool loop { get; set; }

        public bool mute { get; set; }

        public bool playOnAwake { get; set; }

        public float volume
        {
            get { return mVolume; }
            set { mVolume = Mathf.Clamp01(value); }
        }

        public bool isPlaying
        {
            get
            {
                Update();
                return mPlaying && !mPaused;
            }
        }

        // The position in the clip, in seconds.
        public float time
        {
            get
            {
                Update();
                if (!mPlaying || clip == null)
                {
                    return 0f;
                }
                float t = Elapsed();
                return loop && clip.length > 0f ? t % clip.length : Mathf.Min(t, clip.length);
            }
            set
            {
                if (mPlaying)
                {
                    Restart(value);
                }
            }
        }

        public void Play()
        {
            if (clip == null)
            {
                return;
            }
            mPlaying = true;
            mPaused = false;
            Restart(0f);
        }

        public void Stop()
        {
            mPlaying = false;
            mPaused = false;
        }

        /// <summary>
        /// Ignores its arguments, unlike Unity's, which plays the clip once on this source scaled
        /// by volumeScale.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            PlayClipAtPoint(clip, position, 1f);
        }

        // Plays on a new object that is destroyed once the clip has played.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            if (clip == null)
            {
                return;
            }
            GameObject go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.volume = volume;
            source.Play();
            Destroy(go, clip.length);
        }

        private float Elapsed()
        {
            if (mPaused)
            {
                return mPosition;
            }
            return (Time.realtimeSinceStartup - mStart) * mPitch;
        }

        private void Restart(float position)
        {
            mPosition = position;
            mStart = Time.realtimeSinceStartup - (mPitch != 0f ? position / mPitch : 0f);
        }

        private void Update()
        {
            if (mPlaying && !mPaused && !loop && (clip == null || Elapsed() >= clip.length))
            {
                mPlaying = false;
            }
        }
    }

    public class AudioListener : Behaviour
    {
        private static float mVolume = 1f;

        public static float volume
        {
            get { return mVolume; }
            set { mVolume = value; }
        }
    }
}
