// Stands in for the Unity engine: the engine's Transform.
namespace UnityEngine
{
    public class Transform : Component
    {
    }
}
