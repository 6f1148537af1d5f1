// Replaces the LZMA SDK (7-Zip): the range decoder and its adaptive bit model, as the project's bit-tree decoder uses them.
using System.IO;

namespace SevenZip.Compression.RangeCoder
{
    public class Decoder
    {
        internal const int TopValue = 1 << 24;

        internal Stream mStream;
        internal uint mRange;
        internal uint mCode;

        /// <summary>
        /// Reads the five bytes that start a range-coded stream.
        /// </summary>
        public void Init(Stream stream)
        {
            mStream = stream;
            mCode = 0;
            mRange = 0xFFFFFFFF;
            for (int i = 0; i < 5; i++)
            {
                mCode = (mCode << 8) | ReadByte();
            }
        }

        internal uint ReadByte()
        {
            int b = mStream.ReadByte();
            if (b < 0)
            {
                throw new EndOfStreamException();
            }
            return (uint)b;
        }
    }

    /// <summary>
    /// The probability of a 0 bit, in 1/2048ths, moved by 1/32 of the gap after each bit.
    /// </summary>
    public struct BitDecoder
    {
        private const int NumBitModelTotalBits = 11;
        private const uint BitModelTotal = 1 << NumBitModelTotalBits;
        private const int NumMoveBits = 5;

        private uint mProb;

        public void Init()
        {
            mProb = BitModelTotal >> 1;
        }

        public uint Decode(Decoder rangeDecoder)
        {
            uint bound = (rangeDecoder.mRange >> NumBitModelTotalBits) * mProb;
            uint bit;
            if (rangeDecoder.mCode < bound)
            {
                rangeDecoder.mRange = bound;
                mProb += (BitModelTotal - mProb) >> NumMoveBits;
                bit = 0;
            }
            else
            {
                rangeDecoder.mRange -= bound;
                rangeDecoder.mCode -= bound;
                mProb -= mProb >> NumMoveBits;
                bit = 1;
            }
            if (rangeDecoder.mRange < Decoder.TopValue)
            {
                rangeDecoder.mCode = (rangeDecoder.mCode << 8) | rangeDecoder.ReadByte();
                rangeDecoder.mRange <<= 8;
            }
            return bit;
        }
    }
}
