// Stands in for the Unity engine: the engine's Component.
namespace UnityEngine
{
    public class Component : Object
    {
    }
}
