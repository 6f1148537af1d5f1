// Stands in for the Unity engine: the engine's RectTransform (a Transform with UI edge offsets).
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public Vector2 offsetMin { get; set; }

        public Vector2 offsetMax { get; set; }
    }
}
