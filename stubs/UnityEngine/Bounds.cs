// Stands in for the Unity engine: Bounds, an axis-aligned box value.
namespace UnityEngine
{
    /// <summary>
    /// Has no extents property and no Contains, Intersects or Expand, all of which Unity's Bounds
    /// has.
    /// </summary>
    public struct Bounds
    {
        private Vector3 mCenter;
        private Vector3 mExtents;

        public Bounds(Vector3 center, Vector3 size)
        {
            mCenter = center;
            mExtents = size * 0.5f;
        }

        public Vector3 center { get { return mCenter; } set { mCenter = value; } }
        public Vector3 size { get { return mExtents * 2f; } set { mExtents = value * 0.5f; } }
        public Vector3 min { get { return mCenter - mExtents; } set { SetMinMax(value, max); } }
        public Vector3 max { get { return mCenter + mExtents; } set { SetMinMax(min, value); } }

        public void SetMinMax(Vector3 min, Vector3 max)
        {
            mExtents = (max - min) * 0.5f;
            mCenter = min + mExtents;
        }

        public void Encapsulate(Vector3 point)
        {
            SetMinMax(Vector3.Min(min, point), Vector3.Max(max, point));
        }

        public static bool operator ==(Bounds a, Bounds b)
        {
            return a.mCenter == b.mCenter && a.mExtents == b.mExtents;
        }

        public static bool operator !=(Bounds a, Bounds b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Bounds && this == (Bounds)other;
        }

        public override int GetHashCode()
        {
            return mCenter.GetHashCode() ^ (mExtents.GetHashCode() << 2);
        }

        public override string ToString()
        {
            return string.Format("Center: {0}, Extents: {1}", mCenter, mExtents);
        }
    }
}
