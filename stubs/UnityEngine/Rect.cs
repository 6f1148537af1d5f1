// Stands in for the Unity engine: Rect, a 2D rectangle value.
namespace UnityEngine
{
    public struct Rect
    {
        private float mX;
        private float mY;
        private float mWidth;
        private float mHeight;

        public Rect(float x, float y, float width, float height)
        {
            mX = x;
            mY = y;
            mWidth = width;
            mHeight = height;
        }

        public float x { get { return mX; } set { mX = value; } }
        public float y { get { return mY; } set { mY = value; } }
        public float width { get { return mWidth; } set { mWidth = value; } }
        public float height { get { return mHeight; } set { mHeight = value; } }

        public static bool operator ==(Rect a, Rect b)
        {
            return a.mX == b.mX && a.mY == b.mY && a.mWidth == b.mWidth && a.mHeight == b.mHeight;
        }

        public static bool operator !=(Rect a, Rect b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Rect && this == (Rect)other;
        }

        public override int GetHashCode()
        {
            return mX.GetHashCode() ^ (mWidth.GetHashCode() << 2) ^ (mY.GetHashCode() >> 2) ^ (mHeight.GetHashCode() >> 1);
        }

        public override string ToString()
        {
            return string.Format("(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", mX, mY, mWidth, mHeight);
        }
    }
}
