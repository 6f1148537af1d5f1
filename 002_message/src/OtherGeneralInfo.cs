/// <summary>
/// A general of another player, as a query for other players' info returns it (no caller reads any
/// field yet).
/// </summary>
public class OtherGeneralInfo
{
}
