/*
 * Four mask values; Default is 0, so unset fields read as Default.
 */
namespace ArtSharedDll
{
    public enum SkillMask
    {
        Default = 0,
        Black = 1,
        Blue = 2,
        ShanHe = 3,
    }
}
