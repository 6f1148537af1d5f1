// Stands in for the Unity engine: Sprite, a rectangle of a texture with a pivot.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        private Sprite()
        {
            pixelsPerUnit = 100f;
        }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }

        // pivot is given relative to the rect (0..1) and kept in pixels, as the engine keeps it.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            Sprite s = new Sprite();
            s.texture = texture;
            s.rect = rect;
            s.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
            s.pixelsPerUnit = pixelsPerUnit;
            if (texture != null)
            {
                s.name = texture.name;
            }
            return s;
        }
    }
}
