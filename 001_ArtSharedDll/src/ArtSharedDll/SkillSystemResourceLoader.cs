/*
 * Contract for loading a UnityEngine.Object from a path string.
 */
namespace ArtSharedDll
{
    public interface SkillSystemResourceLoader
    {
        UnityEngine.Object LoadResource(string path);
    }
}
