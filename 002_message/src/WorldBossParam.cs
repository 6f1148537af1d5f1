//世界boss参数
public class WorldBossParam
{
    /// <summary>
    /// Carries no data; GetMatchParam attaches a new instance as the match's extra parameter.
    /// </summary>
    public WorldBossParam()
    {
    }
}
