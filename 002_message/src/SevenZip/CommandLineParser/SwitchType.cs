/*
 * Command-line switch kinds for the SevenZip parser, numbered 0 to 4.
 */
namespace SevenZip.CommandLineParser
{
    public enum SwitchType
    {
        Simple = 0,
        PostMinus = 1,
        LimitedPostString = 2,
        UnLimitedPostString = 3,
        PostChar = 4
    }
}
