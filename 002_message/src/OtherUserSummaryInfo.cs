/// <summary>
/// Summary of another player, as a query for other players' info returns it (no caller reads any
/// field yet).
/// </summary>
public class OtherUserSummaryInfo
{
}
