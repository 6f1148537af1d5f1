// Stands in for the Unity engine: AnimationState, a clip's playback (time runs on with Time while it plays).
namespace UnityEngine
{
    /// <summary>
    /// Works out its time from Time.time whenever a property is read or set, rather than being
    /// stepped by the engine each frame as in Unity, and has no normalizedTime, clip or blendMode.
    /// </summary>
    public sealed class AnimationState
    {
        internal readonly Animation mAnimation;
        private readonly AnimationClip mClip;
        private float mTime;
        private float mStamp;
        private float mSpeed = 1f;
        private bool mEnabled;
        private WrapMode mWrapMode;

        internal AnimationState(Animation animation, AnimationClip clip, string name)
        {
            mAnimation = animation;
            mClip = clip;
            this.name = name;
            mWrapMode = animation.wrapMode != WrapMode.Default ? animation.wrapMode : clip.wrapMode;
            weight = 0f;
            layer = 0;
        }

        public string name { get; set; }

        public int layer { get; set; }

        public float weight { get; set; }

        public float length
        {
            get { return mClip.length; }
        }

        public WrapMode wrapMode
        {
            get { return mWrapMode; }
            set
            {
                Advance();
                mWrapMode = value;
            }
        }

        public float speed
        {
            get { return mSpeed; }
            set
            {
                Advance();
                mSpeed = value;
            }
        }

        public bool enabled
        {
            get
            {
                Advance();
                return mEnabled;
            }
            set
            {
                Advance();
                mEnabled = value;
            }
        }

        public float time
        {
            get
            {
                Advance();
                return mTime;
            }
            set
            {
                Advance();
                mTime = value;
            }
        }

        internal void Play()
        {
            Advance();
            mEnabled = true;
            weight = 1f;
        }

        internal void Stop()
        {
            Advance();
            mEnabled = false;
            mTime = 0f;
            weight = 0f;
        }

        // Brings the time up to the clock. A clip that plays once stops at its end and rewinds;
        // the other modes run on.
        private void Advance()
        {
            float now = Time.time;
            if (mEnabled)
            {
                mTime += (now - mStamp) * mSpeed;
                if ((mWrapMode == WrapMode.Default || mWrapMode == WrapMode.Once) && (mTime >= length || mTime < 0f))
                {
                    mEnabled = false;
                    mTime = 0f;
                    weight = 0f;
                }
            }
            mStamp = now;
        }
    }
}
