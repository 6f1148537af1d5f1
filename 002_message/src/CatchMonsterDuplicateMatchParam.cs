/// <summary>
/// Carries one duplicate id as the parameter for a match.
/// </summary>
public class CatchMonsterDuplicateMatchParam
{
    public CatchMonsterDuplicateMatchParam()
    {
    }

    /// <summary>
    /// 匹配id
    /// </summary>
    public int mDuplicateId;
}
