/*
 * Compresses and decompresses byte arrays in memory with one of three formats chosen by Algorithm,
 * and GZIP is the default for every overload that omits it. The short overloads check for null and
 * forward to the (buffer, index, length, algorithm) forms. Those forms check the range and then
 * branch on the algorithm, each branch writing into a new MemoryStream and returning its contents
 * as a new array. Uncompress must be given the same Algorithm that Compress used, because each
 * branch reads only the layout its matching branch writes. GZIP and ZLIB decompression copy
 * through the one static scratch array m_TempBuffer, which every call shares.
 */
using SevenZip.Compression.LZMA;
using System;
using System.IO;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace Spark
{
	public static class Compression
	{
		public enum Algorithm
		{
			GZIP,
			LZMA,
			ZLIB
		}

		/// <summary>
		/// A 4096-byte scratch block that GZIP and ZLIB decompression read into and copy out of. It
		/// is static, so every call uses this same array.
		/// </summary>
		private static byte[] m_TempBuffer = new byte[4096];

		#region Compress
		public static byte[] Compress(byte[] buffer)
		{
			return Compress(buffer, Algorithm.GZIP);
		}

		public static byte[] Compress(byte[] buffer, Algorithm algorithm)
		{
			if (buffer == null) {
				throw new ArgumentNullException("buffer", "ArgumentNull_Buffer");
			}
			return Compress(buffer, 0, buffer.Length, algorithm);
		}

		public static byte[] Compress(byte[] buffer, int index, int length)
		{
			return Compress(buffer, index, length, Algorithm.GZIP);
		}

		/// <summary>
		/// Compresses buffer[index .. index+length). An Algorithm value outside the three named
		/// members matches no branch, so the original array comes back unchanged, whole rather than
		/// sliced.
		/// </summary>
		public static byte[] Compress(byte[] buffer, int index, int length, Algorithm algorithm)
		{
			if (buffer == null) {
				throw new ArgumentNullException("buffer", "ArgumentNull_Buffer");
			}
			if (index < 0) {
				throw new ArgumentOutOfRangeException("index", "ArgumentOutOfRange_NeedNonNegNum");
			}
			if (length < 0) {
				throw new ArgumentOutOfRangeException("length", "ArgumentOutOfRange_NeedNonNegNum");
			}
			// The check is written as a subtraction so index + length cannot overflow. For
			// example, a 10-byte buffer with index 8 allows a length of up to 2.
			if (buffer.Length - index < length) {
				throw new ArgumentException("Argument_InvalidOffLen");
			}
			if (algorithm == Algorithm.GZIP)
			{
				using (MemoryStream memoryStream = new MemoryStream())
				{
					GZipOutputStream gZipOutputStream = new GZipOutputStream(memoryStream);
					gZipOutputStream.Write(buffer, index, length);
					gZipOutputStream.Flush();
					// Finish writes the GZIP trailer without closing memoryStream, so the ToArray
					// call that follows sees the complete stream.
					gZipOutputStream.Finish();
                    buffer = memoryStream.ToArray();
					memoryStream.Close();
				}
			}
			else if (algorithm == Algorithm.LZMA)
			{
				// The LZMA output is a 13-byte header followed by the encoded data. The header
				// holds 5 encoder property bytes, then the uncompressed length as an 8-byte Int64
				// in BitConverter's machine byte order. Uncompress reads these back in the same
				// order.
				MemoryStream inputStream = new MemoryStream(buffer, index, length);
				MemoryStream memoryStream = new MemoryStream();

				// Write the encoder properties
				var encoder = new Encoder();
				encoder.WriteCoderProperties(memoryStream);

				// Write the decompressed size
				memoryStream.Write(BitConverter.GetBytes((Int64)length), 0, 8);
				encoder.Code(inputStream, memoryStream, length, -1, null);

				buffer = memoryStream.ToArray();
				inputStream.Close();
				memoryStream.Close();
			}
			else if (algorithm == Algorithm.ZLIB)
			{
				using (MemoryStream memoryStream = new MemoryStream())
				{
					// With the flag false, the Deflater writes the zlib header and Adler-32
					// trailer, which matches the Inflater(false) in Uncompress.
					Deflater def = new Deflater(Deflater.DEFAULT_COMPRESSION, false);
					DeflaterOutputStream stream = new DeflaterOutputStream(memoryStream, def);
					stream.IsStreamOwner = false;
					stream.Write(buffer, index, length);
					stream.Flush();
					stream.Finish();
					buffer = memoryStream.ToArray();
					memoryStream.Close();
				}
			}
			return buffer;
		}
		#endregion

		#region Uncompress
		public static byte[] Uncompress(byte[] buffer)
		{
			return Uncompress(buffer, Algorithm.GZIP);
		}

		public static byte[] Uncompress(byte[] buffer, Algorithm algorithm)
		{
			if (buffer == null) {
				throw new ArgumentNullException("buffer", "ArgumentNull_Buffer");
			}
			return Uncompress(buffer, 0, buffer.Length, algorithm);
		}

		public static byte[] Uncompress(byte[] buffer, int index, int length)
		{
			return Compression.Uncompress(buffer, index, length, Algorithm.GZIP);
		}

		/// <summary>
		/// Decompresses buffer[index .. index+length). As in Compress, an Algorithm value outside
		/// the named members returns the original array.
		/// </summary>
		public static byte[] Uncompress(byte[] buffer, int index, int length, Algorithm algorithm)
		{
			if (buffer == null) {
				throw new ArgumentNullException("buffer", "ArgumentNull_Buffer");
			}
			if (index < 0) {
				throw new ArgumentOutOfRangeException("index", "ArgumentOutOfRange_NeedNonNegNum");
			}
			if (length < 0) {
				throw new ArgumentOutOfRangeException("length", "ArgumentOutOfRange_NeedNonNegNum");
			}
			if (buffer.Length - index < length) {
				throw new ArgumentException("Argument_InvalidOffLen");
			}
			if (algorithm == Algorithm.GZIP)
			{
				GZipInputStream gZipInputStream = new GZipInputStream(new MemoryStream(buffer, index, length));
				using (MemoryStream memoryStream = new MemoryStream())
				{
					int count;
					// Read returns 0 only at the end of the decompressed data, so the loop appends
					// each chunk of up to 4096 bytes until then.
					while ((count = gZipInputStream.Read(m_TempBuffer, 0, m_TempBuffer.Length)) != 0)
					{
						memoryStream.Write(m_TempBuffer, 0, count);
					}
					gZipInputStream.Close();
                    buffer = memoryStream.ToArray();
					memoryStream.Close();
				}
			}
			else if (algorithm == Algorithm.LZMA)
			{
				MemoryStream inputStream = new MemoryStream(buffer, index, length);
				MemoryStream memoryStream = new MemoryStream();

				// Read the decoder properties
				byte[] properties = new byte[5];
				// The 5 property bytes written by WriteCoderProperties come first, and they must
				// configure the decoder before any data is read.
				inputStream.Read(properties, 0, 5);

				// Read in the decompress file size.
				byte[] fileLengthBytes = new byte[8];
				inputStream.Read(fileLengthBytes, 0, 8);
				Int64 fileLength = BitConverter.ToInt64(fileLengthBytes, 0);

				var decoder = new Decoder();
				decoder.SetDecoderProperties(properties);
				// The input size is what follows the 13-byte header: for a 100-byte slice, length
				// 100 minus Position 13 gives 87. fileLength from the header tells the decoder how
				// many bytes to produce.
				decoder.Code(inputStream, memoryStream, length - inputStream.Position, fileLength, null);

				buffer = memoryStream.ToArray();
				memoryStream.Close();
				inputStream.Close();
			}
			else if (algorithm == Algorithm.ZLIB)
			{
				using (MemoryStream memoryStream = new MemoryStream())
				{
					Inflater inflater = new Inflater(false);
					InflaterInputStream inflaterInputStream = new InflaterInputStream(new MemoryStream(buffer, index, length), inflater);
					int count;
                    // Keeps appending chunks from the shared scratch buffer while Read returns a
                    // positive count.
                    while ((count = inflaterInputStream.Read(m_TempBuffer, 0, m_TempBuffer.Length)) > 0)
					{
						memoryStream.Write(m_TempBuffer, 0, count);
					}
					inflaterInputStream.Close();
					buffer = memoryStream.ToArray();
					memoryStream.Close();
				}

			}

			return buffer;
		}
		#endregion

	}
}
