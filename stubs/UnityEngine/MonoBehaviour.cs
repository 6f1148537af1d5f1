// Stands in for the Unity engine: the engine's MonoBehaviour.
namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
    }
}
