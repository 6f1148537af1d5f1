// Stands in for the Unity engine: ParticleSystem, an emitter that plays for its duration with Time and
// emits nothing.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private bool mPlaying;
        private bool mPaused;
        private float mTime;
        private float mStamp;

        public ParticleSystem()
        {
            duration = 5f;
            loop = true;
            playOnAwake = true;
            startLifetime = 5f;
            startSpeed = 5f;
            startSize = 1f;
            startColor = Color.white;
            playbackSpeed = 1f;
            emissionRate = 10f;
            enableEmission = true;
            maxParticles = 1000;
        }

        public float duration { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; }
        public float startDelay { get; set; }
        public float startLifetime { get; set; }
        public float startSpeed { get; set; }
        public float startSize { get; set; }
        public Color startColor { get; set; }
        public float playbackSpeed { get; set; }
        public float emissionRate { get; set; }
        public bool enableEmission { get; set; }
        public int maxParticles { get; set; }
        public ParticleSystemSimulationSpace simulationSpace { get; set; }

        // A particle system always stands on a renderer of its own.
        public new Renderer renderer
        {
            get
            {
                Renderer r = GetComponent<Renderer>();
                return r != null ? r : gameObject.AddComponent<ParticleSystemRenderer>();
            }
        }

        public float time
        {
            get
            {
                Advance();
                return loop && duration > 0f ? mTime % duration : Mathf.Min(mTime, duration);
            }
            set
            {
                Advance();
                mTime = value;
            }
        }

        public bool isPlaying
        {
            get
            {
                Advance();
                return mPlaying && !mPaused;
            }
        }

        public void Play()
        {
            Play(true);
        }

        public void Play(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                ps.Advance();
                if (!ps.mPlaying)
                {
                    ps.mTime = 0f;
                }
                ps.mPlaying = true;
                ps.mPaused = false;
            }
        }

        public void Stop(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                ps.mPlaying = false;
                ps.mPaused = false;
                ps.mTime = 0f;
            }
        }

        public void Pause()
        {
            Pause(true);
        }

        public void Pause(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                ps.Advance();
                if (ps.mPlaying)
                {
                    ps.mPaused = true;
                }
            }
        }

        public void Clear()
        {
            Clear(true);
        }

        /// <summary>
        /// The body is empty because this stub holds no particles. Unity's Clear removes the live
        /// ones.
        /// </summary>
        public void Clear(bool withChildren)
        {
        }

        public void Simulate(float t, bool withChildren)
        {
            Simulate(t, withChildren, true);
        }

        // Moves the systems to time t (from the start when restart) and leaves them paused there.
        public void Simulate(float t, bool withChildren, bool restart)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                ps.Advance();
                ps.mTime = restart ? t : ps.mTime + t;
                ps.mPlaying = true;
                ps.mPaused = true;
            }
        }

        private ParticleSystem[] Systems(bool withChildren)
        {
            if (!withChildren || gameObject == null)
            {
                return new ParticleSystem[] { this };
            }
            return gameObject.GetComponentsInChildren<ParticleSystem>(true);
        }

        // A system that does not loop stops once its duration and the last particles' lifetime are over.
        private void Advance()
        {
            float now = Time.time;
            if (mPlaying && !mPaused)
            {
                mTime += (now - mStamp) * playbackSpeed;
                if (!loop && mTime >= startDelay + duration + startLifetime)
                {
                    mPlaying = false;
                    mTime = 0f;
                }
            }
            mStamp = now;
        }
    }
}
