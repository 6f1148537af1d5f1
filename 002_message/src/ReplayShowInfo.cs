/// <summary>
/// What the end of a replay reports about the two sides.
/// </summary>
public class ReplayShowInfo
{
    public int mHomeQua;
    public string mHomeName;
    public int mHomePower;
    public int mAwayQua;
    public string mAwayName;
    public int mAwayPower;
}
