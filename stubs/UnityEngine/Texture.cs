// Stands in for the Unity engine: Texture, the base of images (size and sampling settings, no pixels on a GPU).
namespace UnityEngine
{
    public class Texture : Object
    {
        internal int mWidth;
        internal int mHeight;

        protected Texture()
        {
            wrapMode = TextureWrapMode.Repeat;
            filterMode = FilterMode.Bilinear;
            anisoLevel = 1;
        }

        public virtual int width
        {
            get { return mWidth; }
            set { mWidth = value; }
        }

        public virtual int height
        {
            get { return mHeight; }
            set { mHeight = value; }
        }

        public TextureWrapMode wrapMode { get; set; }

        public FilterMode filterMode { get; set; }

        public int anisoLevel { get; set; }
    }
}
