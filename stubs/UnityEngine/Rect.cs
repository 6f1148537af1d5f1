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

        public Rect(Vector2 position, Vector2 size)
        {
            mX = position.x;
            mY = position.y;
            mWidth = size.x;
            mHeight = size.y;
        }

        public static Rect MinMaxRect(float xmin, float ymin, float xmax, float ymax)
        {
            return new Rect(xmin, ymin, xmax - xmin, ymax - ymin);
        }

        public float x { get { return mX; } set { mX = value; } }
        public float y { get { return mY; } set { mY = value; } }
        public float width { get { return mWidth; } set { mWidth = value; } }
        public float height { get { return mHeight; } set { mHeight = value; } }

        public Vector2 position
        {
            get { return new Vector2(mX, mY); }
            set { mX = value.x; mY = value.y; }
        }

        public Vector2 size
        {
            get { return new Vector2(mWidth, mHeight); }
            set { mWidth = value.x; mHeight = value.y; }
        }

        public Vector2 center
        {
            get { return new Vector2(mX + mWidth / 2f, mY + mHeight / 2f); }
            set { mX = value.x - mWidth / 2f; mY = value.y - mHeight / 2f; }
        }

        public float xMin
        {
            get { return mX; }
            set { float max = xMax; mX = value; mWidth = max - mX; }
        }

        public float yMin
        {
            get { return mY; }
            set { float max = yMax; mY = value; mHeight = max - mY; }
        }

        public float xMax
        {
            get { return mX + mWidth; }
            set { mWidth = value - mX; }
        }

        public float yMax
        {
            get { return mY + mHeight; }
            set { mHeight = value - mY; }
        }

        public void Set(float x, float y, float width, float height)
        {
            mX = x;
            mY = y;
            mWidth = width;
            mHeight = height;
        }

        public bool Contains(Vector2 point)
        {
            return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
        }

        public bool Contains(Vector3 point)
        {
            return Contains(new Vector2(point.x, point.y));
        }

        public bool Overlaps(Rect other)
        {
            return other.xMax > xMin && other.xMin < xMax && other.yMax > yMin && other.yMin < yMax;
        }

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
