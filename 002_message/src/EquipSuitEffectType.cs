/// <summary>
/// Bounds of the suit effects that have no attribute row (from the per-round heal to the heal on
/// death): a suit tier starting with one of them shows its special description instead.
/// </summary>
public static class EquipSuitEffectType
{
    public const GeneralsEffectType HP = GeneralsEffectType.GET_AddRoundHp;
    public const GeneralsEffectType SecurityReduce_OrderRearguard = GeneralsEffectType.GET_OnDeadAddHp;
}
