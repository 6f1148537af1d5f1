using System;
using System.Linq;
using System.Text;
using Xunit;

namespace Game.Tests
{
    public class PluginsTests
    {
        // Spark.Compression frames LZMA as 5 property bytes and the 8-byte length, then the coded data.
        [Fact]
        public void LzmaRoundTripsThroughSparkCompression()
        {
            byte[] data = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("card battle packet 0123456789 ", 200)));

            byte[] packed = Spark.Compression.Compress(data, Spark.Compression.Algorithm.LZMA);

            Assert.True(packed.Length < data.Length);
            Assert.Equal((long)data.Length, BitConverter.ToInt64(packed, 5));
            Assert.Equal(data, Spark.Compression.Uncompress(packed, Spark.Compression.Algorithm.LZMA));
        }
    }
}
