/*
 * Screens a UI can return to; Default is -1, so a zero-initialised value is CardLib.
 */
namespace ArtSharedDll
{
    public enum AvatarUIPrevSetting
    {
        Default = -1,
        CardLib = 0,
        Formation = 1,
        CardDetail = 2,
        CardUpgrade = 3,
        FB_MagicWeapon = 4,
        FB_Activity = 5,
        EliteHero = 6,
        Suffering = 7,
        PvP = 8,
    }
}
