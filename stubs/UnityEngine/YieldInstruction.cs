// Stands in for the Unity engine: the base of what a coroutine can yield to wait.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
