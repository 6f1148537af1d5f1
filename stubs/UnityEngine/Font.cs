// Stands in for the Unity engine: Font, a dynamic font whose glyph metrics are worked out, not rasterised.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public enum FontStyle
    {
        Normal = 0,
    }

    public struct CharacterInfo
    {
        public int index;
        public Rect uv;
        public Rect vert;
        public float width;
        public int size;
        public FontStyle style;
        public bool flipped;
    }

    public sealed class Font : Object
    {
        private readonly Dictionary<long, CharacterInfo> mGlyphs = new Dictionary<long, CharacterInfo>();

        public Font()
        {
            fontSize = 16;
            fontNames = new string[0];
        }

        public Font(string name)
            : this()
        {
            this.name = name;
        }

        public string[] fontNames { get; set; }

        public int fontSize { get; set; }

        // A character the font has: not a control, surrogate, private-use or unassigned code point.
        public bool HasCharacter(char c)
        {
            switch (CharUnicodeInfo.GetUnicodeCategory(c))
            {
                case UnicodeCategory.Control:
                case UnicodeCategory.Surrogate:
                case UnicodeCategory.PrivateUse:
                case UnicodeCategory.OtherNotAssigned:
                case UnicodeCategory.Format:
                    return false;
            }
            return true;
        }

        public void RequestCharactersInTexture(string characters)
        {
            RequestCharactersInTexture(characters, 0, FontStyle.Normal);
        }

        // Wide (East Asian) glyphs advance by the size, others by half of it.
        public void RequestCharactersInTexture(string characters, int size, FontStyle style)
        {
            if (characters == null)
            {
                return;
            }
            int px = size > 0 ? size : fontSize;
            foreach (char c in characters)
            {
                // Whether a character is in the font rests only on its Unicode category here; in
                // Unity it depends on the glyphs the font file actually holds.
                if (!HasCharacter(c))
                {
                    continue;
                }
                CharacterInfo info = new CharacterInfo();
                info.index = c;
                info.size = size;
                info.style = style;
                info.width = IsWide(c) ? px : px / 2f;
                info.vert = new Rect(0f, 0f, info.width, -px);
                // Every glyph gets an empty uv rect here because nothing is drawn into a texture;
                // in Unity, uv gives where the glyph lies in the font's texture.
                info.uv = new Rect(0f, 0f, 0f, 0f);
                mGlyphs[Key(c, size, style)] = info;
            }
        }

        public bool GetCharacterInfo(char ch, out CharacterInfo info)
        {
            return GetCharacterInfo(ch, out info, 0, FontStyle.Normal);
        }

        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
        {
            return mGlyphs.TryGetValue(Key(ch, size, style), out info);
        }

        private static long Key(char c, int size, FontStyle style)
        {
            return ((long)size << 24) | ((long)style << 16) | c;
        }

        private static bool IsWide(char c)
        {
            return (c >= 0x1100 && c <= 0x115F) || (c >= 0x2E80 && c <= 0xA4CF) || (c >= 0xAC00 && c <= 0xD7A3)
                || (c >= 0xF900 && c <= 0xFAFF) || (c >= 0xFE30 && c <= 0xFE4F) || (c >= 0xFF00 && c <= 0xFF60)
                || (c >= 0xFFE0 && c <= 0xFFE6);
        }
    }
}
