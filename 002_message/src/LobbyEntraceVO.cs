/// <summary>
/// Plain data for one entrance tile; an openLevel of -1 marks it as not open.
/// </summary>
public class LobbyEntraceVO
{
    /// <summary>
    ///     入口名子
    /// </summary>
    public string name;

    public string topStr;
    public string bottomStr;
    public int openLevel;
    public int userLevel;
    public string iconStr;
}
