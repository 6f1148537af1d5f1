/*
 * Shared protobuf-net option enums, plus the extension interfaces used to append extra stream data
 * to a message and to query it.
 */
using System.IO;

namespace ProtoBuf
{
    public enum DataFormat
    {
        Default = 0,
        ZigZag = 1,
        TwosComplement = 2,
        FixedSize = 3,
        Group = 4
    }

    public interface IExtensible
    {
        IExtension GetExtensionObject(bool createIfMissing);
    }

    /// <summary>
    /// Each Begin call returns a stream that is passed back to the matching End call. EndAppend
    /// also takes a commit flag.
    /// </summary>
    public interface IExtension
    {
        Stream BeginAppend();
        void EndAppend(Stream stream, bool commit);
        Stream BeginQuery();
        void EndQuery(Stream stream);
        int GetLength();
    }

    public enum ImplicitFields
    {
        None = 0,
        AllPublic = 1,
        AllFields = 2
    }

    public enum PrefixStyle
    {
        None = 0,
        Base128 = 1,
        Fixed32 = 2,
        Fixed32BigEndian = 3
    }

    internal enum TimeSpanScale
    {
        Days = 0,
        Hours = 1,
        Minutes = 2,
        Seconds = 3,
        Milliseconds = 4,
        Ticks = 5,
        MinMax = 15
    }
}
