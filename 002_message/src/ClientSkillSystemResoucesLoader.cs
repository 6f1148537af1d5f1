using ArtSharedDll;

/// <summary>
/// Loads the skill system's effect resources through the game's resource manager (bundles, then
/// Resources).
/// </summary>
public class ClientSkillSystemResoucesLoader : SkillSystemResourceLoader
{
    public UnityEngine.Object LoadResource(string path)
    {
        return ResourceManager.LoadResource(path);
    }
}
