// Stands in for the Unity engine: the engine's ScriptableObject.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }
}
