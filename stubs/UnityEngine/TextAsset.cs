// Stands in for the Unity engine: TextAsset, a text or binary file from the resource folder.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] mBytes;

        internal TextAsset(byte[] bytes)
        {
            mBytes = bytes;
        }

        public string text
        {
            get
            {
                int start = mBytes.Length >= 3 && mBytes[0] == 0xEF && mBytes[1] == 0xBB && mBytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(mBytes, start, mBytes.Length - start);
            }
        }

        public byte[] bytes
        {
            get { return mBytes; }
        }
    }
}
