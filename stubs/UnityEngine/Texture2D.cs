// Stands in for the Unity engine: Texture2D, an image held as a colour array; LoadImage reads the size of a PNG or JPEG.
using System;

namespace UnityEngine
{
    public sealed class Texture2D : Texture
    {
        private Color[] mPixels;

        // A blank texture (an image asset loaded as a placeholder) is 2x2 until LoadImage reads its file.
        private Texture2D()
            : this(2, 2, TextureFormat.RGBA32, false)
        {
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            mWidth = width;
            mHeight = height;
            this.format = format;
            mipmapCount = mipmap ? 1 + (int)Math.Floor(Math.Log(Math.Max(1, Math.Max(width, height)), 2)) : 1;
        }

        public TextureFormat format { get; private set; }

        public int mipmapCount { get; private set; }

        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length != mWidth * mHeight)
            {
                throw new ArgumentException("Array size must be at least width*height");
            }
            mPixels = (Color[])colors.Clone();
        }

        public void Apply()
        {
        }

        // Reads the image's size from a PNG or JPEG header; the pixels stay blank (nothing is decoded
        // because nothing is drawn).
        public bool LoadImage(byte[] data)
        {
            int w;
            int h;
            if (data == null || !(ReadPngSize(data, out w, out h) || ReadJpegSize(data, out w, out h)))
            {
                mWidth = 8;
                mHeight = 8;
                mPixels = null;
                return false;
            }
            mWidth = w;
            mHeight = h;
            mPixels = null;
            return true;
        }

        private static bool ReadPngSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d.Length < 24 || d[0] != 0x89 || d[1] != 0x50 || d[2] != 0x4E || d[3] != 0x47)
            {
                return false;
            }
            w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
            h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
            return w > 0 && h > 0;
        }

        private static bool ReadJpegSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8)
            {
                return false;
            }
            int i = 2;
            while (i + 9 < d.Length)
            {
                if (d[i] != 0xFF)
                {
                    i++;
                    continue;
                }
                byte marker = d[i + 1];
                if (marker == 0xFF)
                {
                    i++;
                    continue;
                }
                int length = (d[i + 2] << 8) | d[i + 3];
                bool sof = marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC;
                if (sof)
                {
                    h = (d[i + 5] << 8) | d[i + 6];
                    w = (d[i + 7] << 8) | d[i + 8];
                    return w > 0 && h > 0;
                }
                i += 2 + length;
            }
            return false;
        }
    }
}
