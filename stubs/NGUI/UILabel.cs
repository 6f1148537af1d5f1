// Replaces NGUI: UILabel, a text widget; it sizes itself to its text when its overflow says so.
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Overflow
    {
        ShrinkContent,
        ResizeFreely,
        ResizeHeight,
    }

    public enum Effect
    {
        None,
        Shadow,
        Outline,
    }

    [SerializeField] string mText = "";
    [SerializeField] int mFontSize = 16;
    [SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
    [SerializeField] Font mTrueTypeFont;

    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;
    public Color gradientTop = Color.white;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
    public int maxLineCount = 0;
    public int spacingY = 0;

    public string text
    {
        get { return mText; }
        set
        {
            mText = value ?? "";
            ProcessText();
        }
    }

    public int fontSize
    {
        get { return mFontSize; }
        set
        {
            mFontSize = value;
            ProcessText();
        }
    }

    public Overflow overflowMethod
    {
        get { return mOverflow; }
        set
        {
            mOverflow = value;
            ProcessText();
        }
    }

    public Font trueTypeFont
    {
        get { return mTrueTypeFont; }
        set { mTrueTypeFont = value; }
    }

    // The text as printed: colour codes taken out.
    public string processedText
    {
        get { return NGUIText.StripSymbols(mText); }
    }

    // Resizes to the text for the overflow modes that follow it.
    void ProcessText()
    {
        // ShrinkContent leaves size and text scale unchanged in this stub, whereas NGUI's UILabel
        // shrinks the printed text to fit the widget.
        if (mOverflow == Overflow.ResizeFreely)
        {
            Vector2 size = NGUIText.CalculatePrintedSize(processedText, mFontSize, spacingY, 0);
            mWidth = Mathf.Max(minWidth, Mathf.CeilToInt(size.x));
            mHeight = Mathf.Max(minHeight, Mathf.CeilToInt(size.y));
        }
        else if (mOverflow == Overflow.ResizeHeight)
        {
            Vector2 size = NGUIText.CalculatePrintedSize(processedText, mFontSize, spacingY, mWidth);
            int lines = maxLineCount > 0 ? Mathf.Min(maxLineCount, NGUIText.LineCount(size.y, mFontSize, spacingY)) : 0;
            float h = lines > 0 ? lines * (mFontSize + spacingY) - spacingY : size.y;
            mHeight = Mathf.Max(minHeight, Mathf.CeilToInt(h));
        }
    }

    public override void MakePixelPerfect()
    {
        ProcessText();
        base.MakePixelPerfect();
    }
}
