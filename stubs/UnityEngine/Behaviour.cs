// Stands in for the Unity engine: the engine's Behaviour.
namespace UnityEngine
{
    public class Behaviour : Component
    {
    }
}
