// Replaces the LZMA SDK (7-Zip): the LZMA encoder, handing the coding on to SharpCompress.
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip.Compression.LZMA
{
    /// <summary>
    /// Writes raw LZMA data with SharpCompress's default settings; WriteCoderProperties writes the
    /// 5-byte header (settings byte, then the dictionary size) that a Decoder needs for that data.
    /// </summary>
    public class Encoder
    {
        private LzmaEncoderProperties mProperties = LzmaEncoderProperties.Default;

        public void WriteCoderProperties(Stream outStream)
        {
            byte[] properties;
            using (LzmaStream lzma = new LzmaStream(mProperties, false, Stream.Null))
            {
                properties = lzma.Properties;
            }
            outStream.Write(properties, 0, properties.Length);
        }

        /// <summary>
        /// Codes inSize bytes of inStream, or all of it when inSize is negative; outSize is not used.
        /// </summary>
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            long outStart = outStream.CanSeek ? outStream.Position : 0;
            long done = 0;
            byte[] buffer = new byte[4096];
            using (LzmaStream lzma = new LzmaStream(mProperties, false, outStream))
            {
                while (inSize < 0 || done < inSize)
                {
                    int want = inSize < 0 ? buffer.Length : (int)System.Math.Min(buffer.Length, inSize - done);
                    int count = inStream.Read(buffer, 0, want);
                    if (count <= 0)
                    {
                        break;
                    }
                    lzma.Write(buffer, 0, count);
                    done += count;
                }
            }
            if (progress != null)
            {
                progress.SetProgress(done, outStream.CanSeek ? outStream.Position - outStart : -1);
            }
        }
    }
}
