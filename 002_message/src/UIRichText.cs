/*
 * Turns the markup in text into a list of styled parts, wraps them into lines, and shows each part
 * as a child UILabel or UISprite. Every property setter stores its value and calls Rebuild.
 * Rebuild destroys the children it made last time, runs Parse (which uses BaseStyle, AddText, Attr
 * and ParseColor), measures and wraps the parts, then positions new children and stores the sizes
 * the getters return. The public fields fontName, fontSize, atlas, depth, lineSpacing and
 * effectColor do not rebuild when changed; they take effect on the next property set.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Text with markup, shown as child widgets: a UILabel for each run of text in one style and a
/// UISprite for each picture, laid out in lines that wrap at maxWidth. The markup:
/// &lt;font name='..' size='..' color='#rrggbb'&gt;, &lt;effect style='shadow|outline' color='..'&gt;, &lt;gradient topColor='..' bottomColor='..'&gt; and &lt;img name='..'
/// basewidth='..'&gt; (a sprite of atlas; a basewidth above 0 scales it to that width). Tags nest;
/// a closing tag ends the innermost open one of its name.
/// </summary>
public class UIRichText : MonoBehaviour
{
    /// <summary>
    /// Serves both align (where a line sits within the block) and pivot (which edge of the block
    /// sits on the origin).
    /// </summary>
    public enum Direction
    {
        Left,
        Center,
        Right,
    }

    /// <summary>
    /// The look of one run of text. Parts share Style objects, so Parse clones a style before
    /// changing it, and a style already given to a part is never modified afterwards.
    /// </summary>
    private class Style
    {
        public string fontName;
        public int fontSize;
        public Color color;
        public string effectStyle;
        public Color effectColor;
        public bool gradient;
        public Color gradientTop;
        public Color gradientBottom;

        public Style Clone()
        {
            return (Style)MemberwiseClone();
        }
    }

    /// <summary>
    /// One of three kinds: a text run (text set), a picture (sprite set) or a line break (lineBreak
    /// set). Parse leaves width and height at 0; MeasureSprite fills them for pictures, and Rebuild
    /// fills them for the text pieces it cuts.
    /// </summary>
    private class Part
    {
        public Style style;
        public string text;
        public string sprite;
        public int spriteWidth;
        public int width;
        public int height;
        public bool lineBreak;
    }

    /// <summary>
    /// Group 1 is "/" on closing tags, group 2 is the tag name and group 3 is the raw attribute
    /// text. Tags with any other name do not match, so they stay in the text as written.
    /// </summary>
    private static readonly Regex sTag = new Regex(@"<\s*(/?)\s*(font|effect|gradient|img)\b([^>]*)>", RegexOptions.IgnoreCase);
    /// <summary>
    /// A single-quoted value lands in group 2 and a double-quoted one in group 3; unquoted values
    /// do not match.
    /// </summary>
    private static readonly Regex sAttr = new Regex(@"(\w+)\s*=\s*(?:'([^']*)'|""([^""]*)"")");

    public string fontName = string.Empty;
    public int fontSize = 22;
    public UIAtlas atlas;
    public int depth;
    public int lineSpacing;
    public Color effectColor = Color.black;

    [SerializeField] string mText = string.Empty;
    [SerializeField] Color mFontColor = Color.white;
    [SerializeField] string mEffectStyle = "none";
    [SerializeField] bool mGradient;
    [SerializeField] Color mGradientTopColor = Color.white;
    [SerializeField] Color mGradientBottomColor = Color.white;
    [SerializeField] int mMaxWidth;
    [SerializeField] Direction mAlign = Direction.Left;
    [SerializeField] Direction mPivot = Direction.Left;

    /// <summary>
    /// Owned by this component: every child that CreateLabel or CreateSprite makes is recorded here
    /// so the next Rebuild can destroy it.
    /// </summary>
    private readonly List<GameObject> mChildren = new List<GameObject>();
    /// <summary>
    /// These three hold the results of the last Rebuild and stay stale until a property is set
    /// again.
    /// </summary>
    private int mTextWidth;
    private int mTextHeight;
    private int mLineCount;

    public string text
    {
        get { return mText; }
        set
        {
            mText = value ?? string.Empty;
            Rebuild();
        }
    }

    // The colour of text that no font tag colours.
    public Color fontColor
    {
        get { return mFontColor; }
        set { mFontColor = value; Rebuild(); }
    }

    // "none", "shadow" or "outline", for text outside effect tags.
    public string effectStyle
    {
        get { return mEffectStyle; }
        set { mEffectStyle = value; Rebuild(); }
    }

    public bool gradient
    {
        get { return mGradient; }
        set { mGradient = value; Rebuild(); }
    }

    public Color gradientTopColor
    {
        get { return mGradientTopColor; }
        set { mGradientTopColor = value; Rebuild(); }
    }

    public Color gradientBottomColor
    {
        get { return mGradientBottomColor; }
        set { mGradientBottomColor = value; Rebuild(); }
    }

    // Lines wrap at this width; 0 wraps only at line breaks.
    public int maxWidth
    {
        get { return mMaxWidth; }
        set { mMaxWidth = value; Rebuild(); }
    }

    // How each line lies within the text's width.
    public Direction align
    {
        get { return mAlign; }
        set { mAlign = value; Rebuild(); }
    }

    // Which edge of the text sits on this object's position; the text is centred vertically.
    public Direction pivot
    {
        get { return mPivot; }
        set { mPivot = value; Rebuild(); }
    }

    public int GetTextWidth()
    {
        return mTextWidth;
    }

    public int GetTextHeight()
    {
        return mTextHeight;
    }

    public int GetTextCurrentLine()
    {
        return mLineCount;
    }

    // The text without its markup.
    public string GetHtmlText()
    {
        StringBuilder sb = new StringBuilder();
        // Reparses the markup instead of using the built children, so wrapping adds no breaks and
        // pictures add nothing.
        foreach (Part part in Parse(mText))
        {
            if (part.text != null)
            {
                sb.Append(part.text);
            }
            else if (part.lineBreak)
            {
                sb.Append('\n');
            }
        }
        return sb.ToString();
    }

    private Style BaseStyle()
    {
        // Reads the fields at parse time, so text outside any tag uses their values as they are
        // when Rebuild runs.
        Style style = new Style();
        style.fontName = fontName;
        style.fontSize = fontSize;
        style.color = mFontColor;
        style.effectStyle = mEffectStyle;
        style.effectColor = effectColor;
        style.gradient = mGradient;
        style.gradientTop = mGradientTopColor;
        style.gradientBottom = mGradientBottomColor;
        return style;
    }

    private List<Part> Parse(string markup)
    {
        List<Part> parts = new List<Part>();
        // A stack of (tag name, style before that tag). For example, "a<font
        // color='#ff0000'>b</font>c" gives a in the base style, b in a red clone, and c in the
        // base style again.
        List<KeyValuePair<string, Style>> open = new List<KeyValuePair<string, Style>>();
        Style style = BaseStyle();
        int pos = 0;
        foreach (System.Text.RegularExpressions.Match tag in sTag.Matches(markup))
        {
            AddText(parts, markup.Substring(pos, tag.Index - pos), style);
            pos = tag.Index + tag.Length;
            string name = tag.Groups[2].Value.ToLowerInvariant();
            if (tag.Groups[1].Value == "/")
            {
                // Searches from the innermost entry. A match restores the style saved for it and
                // also drops every tag opened after it. A closing tag with no open match is
                // ignored.
                for (int i = open.Count - 1; i >= 0; i--)
                {
                    if (open[i].Key == name)
                    {
                        style = open[i].Value;
                        open.RemoveRange(i, open.Count - i);
                        break;
                    }
                }
                continue;
            }
            Dictionary<string, string> attrs = new Dictionary<string, string>();
            foreach (System.Text.RegularExpressions.Match attr in sAttr.Matches(tag.Groups[3].Value))
            {
                attrs[attr.Groups[1].Value] = attr.Groups[2].Success ? attr.Groups[2].Value : attr.Groups[3].Value;
            }
            if (name == "img")
            {
                Part img = new Part();
                img.style = style;
                img.sprite = Attr(attrs, "name");
                int.TryParse(Attr(attrs, "basewidth"), out img.spriteWidth);
                parts.Add(img);
                // An img tag not ending in "/" is pushed with the unchanged style, so a later
                // </img> pops it without changing the look.
                if (!tag.Value.TrimEnd('>').TrimEnd().EndsWith("/"))
                {
                    open.Add(new KeyValuePair<string, Style>(name, style));
                }
                continue;
            }
            // Saves the current style before cloning, so the matching closing tag can restore it.
            open.Add(new KeyValuePair<string, Style>(name, style));
            style = style.Clone();
            if (name == "font")
            {
                string value = Attr(attrs, "name");
                if (value != null)
                {
                    style.fontName = value;
                }
                int size;
                if (int.TryParse(Attr(attrs, "size"), out size))
                {
                    style.fontSize = size;
                }
                ParseColor(Attr(attrs, "color"), ref style.color);
            }
            else if (name == "effect")
            {
                // An effect tag with no style attribute gives a shadow.
                style.effectStyle = Attr(attrs, "style") ?? "shadow";
                ParseColor(Attr(attrs, "color"), ref style.effectColor);
            }
            else
            {
                style.gradient = true;
                ParseColor(Attr(attrs, "topColor"), ref style.gradientTop);
                ParseColor(Attr(attrs, "bottomColor"), ref style.gradientBottom);
            }
        }
        AddText(parts, markup.Substring(pos), style);
        return parts;
    }

    private static void AddText(List<Part> parts, string value, Style style)
    {
        // The two-character sequence backslash-n also breaks lines. Empty pieces add no text part,
        // but their breaks still count: "a\n\nb" gives a, break, break, b, which is an empty line
        // between a and b.
        string[] lines = value.Replace("\\n", "\n").Split('\n');
        for (int i = 0; i < lines.Length; i++)
        {
            if (i > 0)
            {
                Part br = new Part();
                br.lineBreak = true;
                br.style = style;
                parts.Add(br);
            }
            if (lines[i].Length > 0)
            {
                Part part = new Part();
                part.style = style;
                part.text = lines[i];
                parts.Add(part);
            }
        }
    }

    private static string Attr(Dictionary<string, string> attrs, string key)
    {
        // Looks the key up without regard to case and returns the value trimmed, or null when the
        // key is absent.
        foreach (KeyValuePair<string, string> kv in attrs)
        {
            if (string.Equals(kv.Key, key, System.StringComparison.OrdinalIgnoreCase))
            {
                return kv.Value.Trim();
            }
        }
        return null;
    }

    // "#rrggbb", "#rrggbbaa", with or without the '#'.
    private static void ParseColor(string value, ref Color color)
    {
        // Null, empty, wrongly sized or non-hex values leave color unchanged, so the inherited
        // colour stays.
        if (string.IsNullOrEmpty(value))
        {
            return;
        }
        string hex = value.TrimStart('#');
        uint n;
        if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out n))
        {
            return;
        }
        if (hex.Length == 6)
        {
            // Six digits get an opaque alpha byte. For example, "#ff8000" becomes 0xff8000ff,
            // which is (1, 0.502, 0, 1).
            n = (n << 8) | 0xff;
        }
        color = new Color((n >> 24 & 0xff) / 255f, (n >> 16 & 0xff) / 255f, (n >> 8 & 0xff) / 255f, (n & 0xff) / 255f);
    }

    private void Rebuild()
    {
        foreach (GameObject child in mChildren)
        {
            if (child != null)
            {
                DestroyImmediate(child);
            }
        }
        mChildren.Clear();

        // Breaks the parts into lines no wider than maxWidth.
        List<List<Part>> lines = new List<List<Part>>();
        List<Part> line = new List<Part>();
        int lineWidth = 0;
        // Starts with one empty line, so empty text still has one line that is fontSize high.
        lines.Add(line);
        foreach (Part part in Parse(mText))
        {
            if (part.lineBreak)
            {
                line = new List<Part>();
                lines.Add(line);
                lineWidth = 0;
                continue;
            }
            if (part.sprite != null)
            {
                MeasureSprite(part);
                // Wraps only when the line already holds something, so a picture wider than
                // maxWidth sits alone on its own line.
                if (mMaxWidth > 0 && lineWidth > 0 && lineWidth + part.width > mMaxWidth)
                {
                    line = new List<Part>();
                    lines.Add(line);
                    lineWidth = 0;
                }
                line.Add(part);
                lineWidth += part.width;
                continue;
            }
            string rest = part.text;
            while (rest.Length > 0)
            {
                int count = rest.Length;
                float w = 0f;
                if (mMaxWidth > 0)
                {
                    // Fits characters greedily. The first character on an empty line is always
                    // taken, so the loop always moves forward. For example, with maxWidth 100 and
                    // lineWidth 90, a first character 20 wide gives count 0.
                    for (int i = 0; i < rest.Length; i++)
                    {
                        float cw = NGUIText.CharWidth(rest[i], part.style.fontSize);
                        if (lineWidth + w + cw > mMaxWidth && (i > 0 || lineWidth > 0))
                        {
                            count = i;
                            break;
                        }
                        w += cw;
                    }
                }
                // Reached only when the line already has content. The loop retries the same text
                // on a fresh line.
                if (count == 0)
                {
                    line = new List<Part>();
                    lines.Add(line);
                    lineWidth = 0;
                    continue;
                }
                Part piece = new Part();
                piece.style = part.style;
                piece.text = rest.Substring(0, count);
                // The stored width comes from the printed size of the whole piece, not the sum of
                // CharWidth, so the two can differ slightly.
                Vector2 size = NGUIText.CalculatePrintedSize(piece.text, piece.style.fontSize, 0, 0);
                piece.width = Mathf.CeilToInt(size.x);
                piece.height = Mathf.CeilToInt(size.y);
                line.Add(piece);
                lineWidth += piece.width;
                rest = rest.Substring(count);
                // Anything that did not fit continues on a new line.
                if (rest.Length > 0)
                {
                    line = new List<Part>();
                    lines.Add(line);
                    lineWidth = 0;
                }
            }
        }

        int[] widths = new int[lines.Count];
        int[] heights = new int[lines.Count];
        mTextWidth = 0;
        mTextHeight = 0;
        for (int i = 0; i < lines.Count; i++)
        {
            // A line is at least the component's fontSize high, even when it is empty or its parts
            // are smaller.
            heights[i] = fontSize;
            foreach (Part part in lines[i])
            {
                widths[i] += part.width;
                heights[i] = Mathf.Max(heights[i], part.height);
            }
            mTextWidth = Mathf.Max(mTextWidth, widths[i]);
            mTextHeight += heights[i] + (i > 0 ? lineSpacing : 0);
        }
        // Empty text reports 0 lines, although one empty line was laid out.
        mLineCount = mText.Length == 0 ? 0 : lines.Count;

        // With wrapping on and an align other than Left, lines are placed within maxWidth, or
        // within the text width if that is wider. For example, with maxWidth 300, a 200-wide line
        // centred starts 50 in from the block's left.
        int blockWidth = mMaxWidth > 0 && mAlign != Direction.Left ? Mathf.Max(mMaxWidth, mTextWidth) : mTextWidth;
        float left = mPivot == Direction.Left ? 0f : mPivot == Direction.Center ? -blockWidth / 2f : -blockWidth;
        // The block's top sits at half its height, so the block is centred on the origin. Each
        // child uses a left pivot, so it is centred vertically in its line. For example, two
        // 22-high lines with lineSpacing 4 give a height of 48, with y at 13 and -13.
        float top = mTextHeight / 2f;
        for (int i = 0; i < lines.Count; i++)
        {
            float x = left;
            if (mAlign == Direction.Center)
            {
                x += (blockWidth - widths[i]) / 2f;
            }
            else if (mAlign == Direction.Right)
            {
                x += blockWidth - widths[i];
            }
            float y = top - heights[i] / 2f;
            foreach (Part part in lines[i])
            {
                GameObject go = part.sprite != null ? CreateSprite(part) : CreateLabel(part);
                // Positions are rounded to whole units.
                go.transform.localPosition = new Vector3(Mathf.Round(x), Mathf.Round(y), 0f);
                x += part.width;
            }
            top -= heights[i] + lineSpacing;
        }
    }

    private void MeasureSprite(Part part)
    {
        // Without an atlas or a matching sprite, the picture takes a fontSize square.
        UISpriteData data = atlas != null ? atlas.GetSprite(part.sprite) : null;
        int w = data != null ? data.width : part.style.fontSize;
        int h = data != null ? data.height : part.style.fontSize;
        // Scales the height to keep the proportions. For example, a 40x20 sprite with basewidth 60
        // becomes 60x30.
        if (part.spriteWidth > 0 && w > 0)
        {
            h = Mathf.RoundToInt(h * (float)part.spriteWidth / w);
            w = part.spriteWidth;
        }
        part.width = w;
        part.height = h;
    }

    private GameObject CreateLabel(Part part)
    {
        GameObject go = NGUITools.AddChild(gameObject);
        // Uses the count before adding, so the children get the names text0, img1, text2 and so
        // on, in creation order.
        go.name = "text" + mChildren.Count;
        mChildren.Add(go);
        UILabel label = go.AddComponent<UILabel>();
        label.pivot = UIWidget.Pivot.Left;
        label.depth = depth;
        // ResizeFreely lets the label grow to its text rather than wrapping it again; wrapping was
        // already done by Rebuild.
        label.overflowMethod = UILabel.Overflow.ResizeFreely;
        label.fontSize = part.style.fontSize;
        if (!string.IsNullOrEmpty(part.style.fontName))
        {
            label.trueTypeFont = Resources.Load(part.style.fontName, typeof(Font)) as Font;
        }
        label.color = part.style.color;
        // Any other value, including "none" and unknown names, gives no effect.
        switch ((part.style.effectStyle ?? string.Empty).ToLowerInvariant())
        {
            case "shadow":
                label.effectStyle = UILabel.Effect.Shadow;
                break;
            case "outline":
                label.effectStyle = UILabel.Effect.Outline;
                break;
            default:
                label.effectStyle = UILabel.Effect.None;
                break;
        }
        label.effectColor = part.style.effectColor;
        // Gradient colours are written only when the style has a gradient; otherwise the label
        // keeps its own.
        if (part.style.gradient)
        {
            label.gradientTop = part.style.gradientTop;
            label.gradientBottom = part.style.gradientBottom;
        }
        label.text = part.text;
        return go;
    }

    private GameObject CreateSprite(Part part)
    {
        GameObject go = NGUITools.AddChild(gameObject);
        go.name = "img" + mChildren.Count;
        mChildren.Add(go);
        UISprite sprite = go.AddComponent<UISprite>();
        sprite.pivot = UIWidget.Pivot.Left;
        sprite.depth = depth;
        sprite.atlas = atlas;
        sprite.spriteName = part.sprite;
        // Takes the size from MeasureSprite, so basewidth scaling shows here.
        sprite.width = part.width;
        sprite.height = part.height;
        return go;
    }
}
