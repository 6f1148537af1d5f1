// Stands in for the Unity engine: Ray, an origin and a unit direction.
namespace UnityEngine
{
    public struct Ray
    {
        private Vector3 mOrigin;
        private Vector3 mDirection;

        public Ray(Vector3 origin, Vector3 direction)
        {
            mOrigin = origin;
            mDirection = direction.normalized;
        }

        public override string ToString()
        {
            return string.Format("Origin: {0}, Dir: {1}", mOrigin, mDirection);
        }
    }
}
