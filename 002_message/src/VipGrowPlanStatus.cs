/// <summary>
/// VIP grow plan reward states: 0 receivable, 1 not receivable, 2 received.
/// </summary>
public enum VipGrowPlanStatus
{
    VGPS_CanRecive = 0,
    VGPS_CanntRecive = 1,
    VGPS_Recived = 2
}
