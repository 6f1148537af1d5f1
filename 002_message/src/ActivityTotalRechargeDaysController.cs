/// <summary>
/// The recharge-days tab of the activities screen; its callers only register it.
/// </summary>
public class ActivityTotalRechargeDaysController : GameUIController
{
}
