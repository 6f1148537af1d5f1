/// <summary>
/// World boss states, from not fought (0) to boss finished (2).
/// </summary>
public enum WorldBossStatus
{
    WBS_NotFight = 0,
    WBS_Fight = 1,
    WBS_BossFinished = 2
}
