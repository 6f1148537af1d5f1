// Stands in for the Unity engine: AnimationClip, a named clip with a length (no curves are sampled).
namespace UnityEngine
{
    public sealed class AnimationClip : Object
    {
        // Set by whoever loads the clip; a blank clip lasts one second.
        internal float mLength = 1f;

        public AnimationClip()
        {
            frameRate = 30f;
        }

        public float length
        {
            get { return mLength; }
        }

        public float frameRate { get; set; }

        public WrapMode wrapMode { get; set; }
    }
}
