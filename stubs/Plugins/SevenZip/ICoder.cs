// Replaces the LZMA SDK (7-Zip): the progress callback and property ids its coders take.
namespace SevenZip
{
    public interface ICodeProgress
    {
        void SetProgress(long inSize, long outSize);
    }

    /// <summary>
    /// The coders here take no settings, so no id is named.
    /// </summary>
    public enum CoderPropID
    {
    }
}
