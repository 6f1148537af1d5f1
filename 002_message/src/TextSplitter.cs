/*
 * Picks, from the split mode, how a TextAnim's text is broken into label blocks. CHARS and any
 * unlisted mode go to the letter routine, and the caller stores the result as its blocks.
 */
using UnityEngine;

public class TextSplitter
{
    public enum SplitMode
    {
        CHARS,
        WORDS,
        LINES
    }

    public static UILabel[] SepareBlocks(TextAnim anim, SplitMode splitMode)
    {
        UILabel[] blocksLabel = null;

        switch (splitMode)
        {
            case SplitMode.CHARS:
                blocksLabel = BreakInLetters(anim);
                break;
            case SplitMode.WORDS:
                break;
            case SplitMode.LINES:
                break;
            default:
                blocksLabel = BreakInLetters(anim);
                break;
        }

        return blocksLabel;
    }

    static UILabel[] BreakInLetters(TextAnim anim)
    {
        return null;
    }
}
