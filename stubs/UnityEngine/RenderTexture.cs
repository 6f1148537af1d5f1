// Stands in for the Unity engine: RenderTexture, a render target of a size (nothing is rendered into it).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderTextureFormat
    {
        Default = 7
    }

    public sealed class RenderTexture : Texture
    {
        private static readonly List<RenderTexture> mPool = new List<RenderTexture>();
        private bool mCreated;

        private RenderTexture()
            : this(256, 256, 0)
        {
        }

        public RenderTexture(int width, int height, int depth)
            : this(width, height, depth, RenderTextureFormat.Default)
        {
        }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            mWidth = width;
            mHeight = height;
            this.depth = depth;
            this.format = format;
        }

        public int depth { get; set; }

        public RenderTextureFormat format { get; set; }

        /// <summary>
        /// Only marks the texture as created and reports success; Unity allocates the texture on
        /// the graphics device and can return false when that fails.
        /// </summary>
        public bool Create()
        {
            mCreated = true;
            return true;
        }

        public void Release()
        {
            mCreated = false;
        }

        /// <summary>
        /// Empty body; in Unity this only silences a warning about restoring the texture, and this
        /// stub never gives that warning.
        /// </summary>
        public void MarkRestoreExpected()
        {
        }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer)
        {
            return GetTemporary(width, height, depthBuffer, RenderTextureFormat.Default);
        }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
        {
            lock (mPool)
            {
                for (int i = 0; i < mPool.Count; i++)
                {
                    RenderTexture t = mPool[i];
                    if (t != null && t.mWidth == width && t.mHeight == height && t.depth == depthBuffer && t.format == format)
                    {
                        mPool.RemoveAt(i);
                        return t;
                    }
                }
            }
            RenderTexture rt = new RenderTexture(width, height, depthBuffer, format);
            rt.Create();
            return rt;
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            if (temp == null)
            {
                return;
            }
            lock (mPool)
            {
                if (!mPool.Contains(temp))
                {
                    mPool.Add(temp);
                }
            }
        }
    }
}
