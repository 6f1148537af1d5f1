using System;

namespace Spark
{
    /// <summary>
    /// A 32-bit integer value that converts to and from int both ways, so fields declared with it
    /// read and write like int. The default value is 0.
    /// </summary>
    public struct int32 : IComparable<int32>, IEquatable<int32>
    {
        private int mValue;

        public int32(int value)
        {
            mValue = value;
        }

        public int Value
        {
            get { return mValue; }
        }

        public static implicit operator int32(int value)
        {
            return new int32(value);
        }

        public static implicit operator int(int32 value)
        {
            return value.mValue;
        }

        /// <summary>
        /// Returns a new value one higher. At int.MaxValue it wraps to int.MinValue, unless the
        /// build checks overflow, in which case it throws OverflowException.
        /// </summary>
        public static int32 operator ++(int32 value)
        {
            return new int32(value.mValue + 1);
        }

        public static int32 operator --(int32 value)
        {
            return new int32(value.mValue - 1);
        }

        public int CompareTo(int32 other)
        {
            return mValue.CompareTo(other.mValue);
        }

        public bool Equals(int32 other)
        {
            return mValue == other.mValue;
        }

        public override bool Equals(object obj)
        {
            // Only a boxed int32 can match. A boxed int of the same number is not equal, because
            // the is test fails.
            return obj is int32 && ((int32)obj).mValue == mValue;
        }

        public override int GetHashCode()
        {
            return mValue.GetHashCode();
        }

        public override string ToString()
        {
            return mValue.ToString();
        }
    }

    /// <summary>
    /// A 64-bit integer value that converts to and from long both ways. The default value is 0.
    /// </summary>
    public struct int64 : IComparable<int64>, IEquatable<int64>
    {
        private long mValue;

        public int64(long value)
        {
            mValue = value;
        }

        public long Value
        {
            get { return mValue; }
        }

        public static implicit operator int64(long value)
        {
            return new int64(value);
        }

        public static implicit operator long(int64 value)
        {
            return value.mValue;
        }

        /// <summary>
        /// Like int32, this wraps at long.MaxValue unless overflow is checked.
        /// </summary>
        public static int64 operator ++(int64 value)
        {
            return new int64(value.mValue + 1);
        }

        public static int64 operator --(int64 value)
        {
            return new int64(value.mValue - 1);
        }

        public int CompareTo(int64 other)
        {
            return mValue.CompareTo(other.mValue);
        }

        public bool Equals(int64 other)
        {
            return mValue == other.mValue;
        }

        public override bool Equals(object obj)
        {
            return obj is int64 && ((int64)obj).mValue == mValue;
        }

        public override int GetHashCode()
        {
            return mValue.GetHashCode();
        }

        public override string ToString()
        {
            return mValue.ToString();
        }
    }

    /// <summary>
    /// A single-precision value that converts to and from float both ways (int converts in through
    /// float). The default value is 0.
    /// </summary>
    public struct fixed32 : IComparable<fixed32>, IEquatable<fixed32>
    {
        private float mValue;

        public fixed32(float value)
        {
            mValue = value;
        }

        public float Value
        {
            get { return mValue; }
        }

        /// <summary>
        /// An int arrives through float and keeps only 24 bits of precision, so 16777217 becomes
        /// 16777216.
        /// </summary>
        public static implicit operator fixed32(float value)
        {
            return new fixed32(value);
        }

        public static implicit operator float(fixed32 value)
        {
            return value.mValue;
        }

        public int CompareTo(fixed32 other)
        {
            // float.CompareTo puts NaN before every other value, so sorting never throws on NaN.
            return mValue.CompareTo(other.mValue);
        }

        /// <summary>
        /// float.Equals treats NaN as equal to NaN, unlike ==, which keeps it consistent with
        /// GetHashCode.
        /// </summary>
        public bool Equals(fixed32 other)
        {
            return mValue.Equals(other.mValue);
        }

        public override bool Equals(object obj)
        {
            return obj is fixed32 && ((fixed32)obj).mValue.Equals(mValue);
        }

        public override int GetHashCode()
        {
            return mValue.GetHashCode();
        }

        public override string ToString()
        {
            return mValue.ToString();
        }
    }
}
