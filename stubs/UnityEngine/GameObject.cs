// Stands in for the Unity engine: the engine's GameObject.
namespace UnityEngine
{
    public class GameObject : Object
    {
    }
}
