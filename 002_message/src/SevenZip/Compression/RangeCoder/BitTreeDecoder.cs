/*
 * Decodes fixed-width symbols one bit at a time from a range decoder, using a binary tree of
 * adaptive bit models kept in a flat array where node m has children 2m and 2m+1, starting at the
 * root, index 1. Decode reads the most significant bit first, and ReverseDecode reads the least
 * significant bit first. The static ReverseDecode walks the same kind of tree inside a shared
 * array, offset by startIndex.
 */
namespace SevenZip.Compression.RangeCoder
{
    struct BitTreeDecoder
    {
        BitDecoder[] Models;
        int NumBitLevels;

        public BitTreeDecoder(int numBitLevels)
        {
            NumBitLevels = numBitLevels;
            Models = new BitDecoder[1 << numBitLevels];
        }

        public void Init()
        {
            // Index 0 is never reached by any decode path because m starts at 1, so it is left
            // alone.
            for (uint i = 1; i < (1 << NumBitLevels); i++)
                Models[i].Init();
        }

        public uint Decode(Decoder rangeDecoder)
        {
            uint m = 1;
            for (int bitIndex = NumBitLevels; bitIndex > 0; bitIndex--)
                m = (m << 1) + Models[m].Decode(rangeDecoder);
            // With NumBitLevels = 3, m ends in the range 8..15, and subtracting 8 yields the
            // symbol 0..7.
            return m - ((uint)1 << NumBitLevels);
        }

        public uint ReverseDecode(Decoder rangeDecoder)
        {
            uint m = 1;
            uint symbol = 0;
            for (int bitIndex = 0; bitIndex < NumBitLevels; bitIndex++)
            {
                var bit = Models[m].Decode(rangeDecoder);
                m <<= 1;
                m += bit;
                // The i-th decoded bit becomes bit i of the symbol, so the first bit read is the
                // least significant one.
                symbol |= (bit << bitIndex);
            }
            return symbol;
        }

        public static uint ReverseDecode(BitDecoder[] Models, uint startIndex,
            Decoder rangeDecoder, int NumBitLevels)
        {
            uint m = 1;
            uint symbol = 0;
            for (int bitIndex = 0; bitIndex < NumBitLevels; bitIndex++)
            {
                var bit = Models[startIndex + m].Decode(rangeDecoder);
                m <<= 1;
                m += bit;
                symbol |= (bit << bitIndex);
            }
            return symbol;
        }

    }
}
