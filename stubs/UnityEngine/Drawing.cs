// Stands in for the Unity engine: Gizmos, GUI, GUILayout and Graphics; they keep their state and draw nothing.
namespace UnityEngine
{
    public sealed class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }

        public static void DrawSphere(Vector3 center, float radius)
        {
        }
    }

    // Nobody clicks the immediate-mode GUI of the stand-in, so its buttons report no click.
    public class GUI
    {
        public static bool Button(Rect position, string text)
        {
            return false;
        }

        public static void Label(Rect position, string text)
        {
        }

        public static void DrawTexture(Rect position, Texture image)
        {
        }
    }

    public sealed class GUILayoutOption
    {
    }

    public class GUILayout
    {
        public static void BeginArea(Rect screenRect)
        {
        }

        public static void EndArea()
        {
        }

        public static bool Button(string text, params GUILayoutOption[] options)
        {
            return false;
        }
    }

    public sealed class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest)
        {
        }

        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
        }

        public static void BlitMultiTap(Texture source, RenderTexture dest, Material mat, params Vector2[] offsets)
        {
        }
    }
}
