namespace ArtSharedDll
{
    /// <summary>
    /// Base for timed effects; the lifetime is fixed at construction and elapsed time only grows
    /// through UpdateTime.
    /// </summary>
    public abstract class EffectControllerBase
    {
        protected float mLifetime;
        protected float mElapsedTime;

        // call me when effect showup
        public abstract void Play();

        // call me when effect stop
        public abstract void Stop();

        // call me when effect pause
        public abstract void Pause();

        // call me when effect resume
        public abstract void Resume();

        // update my status 
        public abstract bool Update(float dt);

        public EffectControllerBase(float lifetime)
        {
            mLifetime = lifetime;
            mElapsedTime = 0.0f;
        }

        /// <summary>
        /// Returns true once elapsed time reaches the lifetime, e.g. lifetime 5 after updates
        /// summing to 5.0 gives true.
        /// </summary>
        protected bool UpdateTime(float dt)
        {
            mElapsedTime += dt;
            return !HaveTimeLeft();
        }

        /// <summary>
        /// Strict compare, so a zero or negative lifetime has no time left from the start.
        /// </summary>
        public bool HaveTimeLeft()
        {
            return mElapsedTime < mLifetime;
        }
    }

}
