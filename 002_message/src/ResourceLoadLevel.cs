/// <summary>
/// Reserve counts for SkillSystemResourcePool.Add. Reside keeps one pooled copy of the resource.
/// </summary>
public static class ResourceLoadLevel
{
    public const int Reside = 1;
}
