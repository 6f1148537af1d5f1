/// <summary>
/// Tab indexes of the equipment strengthen screen.
/// </summary>
public static class ConstInt
{
    public const int Equip_Reforce_Tag = 0;
    public const int Equip_Wash_Tag = 1;
}
