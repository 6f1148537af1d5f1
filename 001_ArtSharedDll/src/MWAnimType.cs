/// <summary>
/// Weapon or avatar, each ranged (even value) or melee (odd value).
/// </summary>
public enum MWAnimType
{
    Weapon_Ranged = 0,
    Weapon_Melee = 1,
    Avatar_Ranged = 2,
    Avatar_Melee = 3,
}
