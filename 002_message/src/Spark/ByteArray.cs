using System;

namespace Spark
{
    /// <summary>
    /// A growable byte buffer with a read/write position. Bytes from 0 to length are the content;
    /// writes go in at position and move it, extending length when they pass its end.
    /// </summary>
    public class ByteArray
    {
        private byte[] mBuffer;
        private int mLength;
        private int mPosition;
        private bool mWritable = true;

        public ByteArray()
            : this(0)
        {
        }

        public ByteArray(int capacity)
        {
            mBuffer = new byte[capacity > 0 ? capacity : 0];
        }

        /// <summary>
        /// Holds the given bytes as its content. With copy false the array itself is used, so
        /// later changes to it show through.
        /// </summary>
        public ByteArray(byte[] buffer, bool writable, bool copy)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }
            mBuffer = copy ? (byte[])buffer.Clone() : buffer;
            mLength = buffer.Length;
            mWritable = writable;
        }

        public int length
        {
            get { return mLength; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("length");
                }
                EnsureCapacity(value);
                // Bytes exposed again by growing read as zero.
                if (value > mLength)
                {
                    Array.Clear(mBuffer, mLength, value - mLength);
                }
                mLength = value;
                if (mPosition > mLength)
                {
                    mPosition = mLength;
                }
            }
        }

        public int position
        {
            get { return mPosition; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("position");
                }
                mPosition = value;
            }
        }

        private int bytesAvailable
        {
            get { return mPosition < mLength ? mLength - mPosition : 0; }
        }

        public void Clear()
        {
            mLength = 0;
            mPosition = 0;
        }

        /// <summary>
        /// A copy of the content, 0 to length, whatever the position.
        /// </summary>
        public byte[] GetBytes()
        {
            byte[] result = new byte[mLength];
            Array.Copy(mBuffer, 0, result, 0, mLength);
            return result;
        }

        public void WriteBytes(byte[] bytes)
        {
            WriteBytes(bytes, 0, bytes.Length);
        }

        public void WriteBytes(byte[] bytes, int offset)
        {
            WriteBytes(bytes, offset, bytes.Length - offset);
        }

        public void WriteBytes(byte[] bytes, int offset, int count)
        {
            if (bytes == null)
            {
                throw new ArgumentNullException("bytes");
            }
            if (offset < 0 || count < 0 || bytes.Length - offset < count)
            {
                throw new ArgumentOutOfRangeException("offset");
            }
            if (!mWritable)
            {
                throw new NotSupportedException("ByteArray is read-only");
            }
            int end = mPosition + count;
            EnsureCapacity(end);
            if (mPosition > mLength)
            {
                Array.Clear(mBuffer, mLength, mPosition - mLength);
            }
            Array.Copy(bytes, offset, mBuffer, mPosition, count);
            mPosition = end;
            if (end > mLength)
            {
                mLength = end;
            }
        }

        /// <summary>
        /// Reads every byte from position to length and writes them into target at its position.
        /// </summary>
        public void ReadByteArray(ByteArray target)
        {
            int count = bytesAvailable;
            target.WriteBytes(mBuffer, mPosition, count);
            mPosition += count;
        }

        private void EnsureCapacity(int size)
        {
            if (size <= mBuffer.Length)
            {
                return;
            }
            int capacity = Math.Max(size, Math.Max(256, mBuffer.Length * 2));
            byte[] buffer = new byte[capacity];
            Array.Copy(mBuffer, 0, buffer, 0, mLength);
            mBuffer = buffer;
        }
    }
}
