/*
 * Coder interfaces for reporting progress as input and output sizes, setting encoder or decoder
 * properties, and writing properties to a stream.
 */
using System.IO;

namespace SevenZip
{
    public interface ICodeProgress
    {
        void SetProgress(long inSize, long outSize);
    }

    public interface ISetCoderProperties
    {
        void SetCoderProperties(CoderPropID[] propIDs, object[] properties);
    }

    public interface ISetDecoderProperties
    {
        void SetDecoderProperties(byte[] properties);
    }

    public interface IWriteCoderProperties
    {
        void WriteCoderProperties(Stream outStream);
    }
}
