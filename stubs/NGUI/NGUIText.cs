// Replaces NGUI: NGUIText, colour codes in text and the size text prints at.
using System.Text;
using UnityEngine;

public static class NGUIText
{
    // "rrggbb", as put between brackets in a label's text.
    public static string EncodeColor(Color c)
    {
        return Hex(c.r) + Hex(c.g) + Hex(c.b);
    }

    // "rrggbbaa".
    public static string EncodeColor32(Color c)
    {
        return Hex(c.r) + Hex(c.g) + Hex(c.b) + Hex(c.a);
    }

    static string Hex(float channel)
    {
        return Mathf.RoundToInt(Mathf.Clamp01(channel) * 255f).ToString("X2");
    }

    // Takes out colour codes ([rrggbb], [rrggbbaa], [-]) and the style codes [b] [i] [u] [s] [sub] [sup] and their ends.
    public static string StripSymbols(string text)
    {
        if (string.IsNullOrEmpty(text) || text.IndexOf('[') < 0)
        {
            return text;
        }
        StringBuilder sb = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; )
        {
            int len = SymbolLength(text, i);
            if (len > 0)
            {
                i += len;
                continue;
            }
            sb.Append(text[i]);
            ++i;
        }
        return sb.ToString();
    }

    // The length of the colour or style code that starts at i, or 0.
    public static int SymbolLength(string text, int i)
    {
        if (text[i] != '[')
        {
            return 0;
        }
        int close = text.IndexOf(']', i);
        if (close < 0)
        {
            return 0;
        }
        string inner = text.Substring(i + 1, close - i - 1);
        switch (inner)
        {
            case "-":
            case "b":
            case "/b":
            case "i":
            case "/i":
            case "u":
            case "/u":
            case "s":
            case "/s":
            case "sub":
            case "/sub":
            case "sup":
            case "/sup":
                return inner.Length + 2;
        }
        if ((inner.Length == 6 || inner.Length == 8) && IsHex(inner))
        {
            return inner.Length + 2;
        }
        return 0;
    }

    static bool IsHex(string s)
    {
        for (int i = 0; i < s.Length; ++i)
        {
            if (System.Uri.IsHexDigit(s[i]) == false)
            {
                return false;
            }
        }
        return true;
    }

    // A wide (CJK) character takes the whole font size, any other half of it.
    public static float CharWidth(char ch, int fontSize)
    {
        return ch >= 0x2E80 ? fontSize : fontSize * 0.5f;
    }

    // The size of the printed text; lines break at '\n' and, when wrapWidth > 0, where a line would pass it.
    public static Vector2 CalculatePrintedSize(string text, int fontSize, int spacingY, int wrapWidth)
    {
        if (string.IsNullOrEmpty(text))
        {
            return Vector2.zero;
        }
        float widest = 0f;
        float line = 0f;
        int lines = 1;
        for (int i = 0; i < text.Length; ++i)
        {
            char ch = text[i];
            if (ch == '\n')
            {
                widest = Mathf.Max(widest, line);
                line = 0f;
                ++lines;
                continue;
            }
            float w = CharWidth(ch, fontSize);
            if (wrapWidth > 0 && line > 0f && line + w > wrapWidth)
            {
                widest = Mathf.Max(widest, line);
                line = 0f;
                ++lines;
            }
            line += w;
        }
        widest = Mathf.Max(widest, line);
        return new Vector2(widest, lines * (fontSize + spacingY) - spacingY);
    }

    public static int LineCount(float printedHeight, int fontSize, int spacingY)
    {
        return Mathf.RoundToInt((printedHeight + spacingY) / (fontSize + spacingY));
    }
}
