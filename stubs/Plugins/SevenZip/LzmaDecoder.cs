// Replaces the LZMA SDK (7-Zip): the LZMA decoder, handing the decoding on to SharpCompress.
using System.IO;

namespace SevenZip.Compression.LZMA
{
    public class Decoder
    {
        private byte[] mProperties;

        public void SetDecoderProperties(byte[] properties)
        {
            mProperties = properties;
        }

        /// <summary>
        /// Decodes raw LZMA data of inSize bytes until outSize bytes are written.
        /// </summary>
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            if (outSize != 0)
            {
                SharpCompress.Compressors.LZMA.Decoder decoder = new SharpCompress.Compressors.LZMA.Decoder();
                decoder.SetDecoderProperties(mProperties);
                decoder.Code(inStream, outStream, inSize, outSize, progress == null ? null : new Progress(progress));
            }
        }

        private class Progress : SharpCompress.Compressors.LZMA.ICodeProgress
        {
            private ICodeProgress mTarget;

            public Progress(ICodeProgress target)
            {
                mTarget = target;
            }

            public void SetProgress(long inSize, long outSize)
            {
                mTarget.SetProgress(inSize, outSize);
            }
        }
    }
}
