/// <summary>
/// Pet mood levels from lowest to highest; the value indexes IPet.mMoodList.
/// </summary>
public enum PetMoodLevel
{
    PML_Starve = 0,
    PML_Hungry,
    PML_Solid,
    PML_FullMood,
    PML_AddUp,
}
