/*
 * Two sub-object kinds: Arise (0, the default) and Missile (1).
 */
namespace ArtSharedDll
{
    public enum SubObjectType
    {
        Arise = 0,
        Missile = 1,
    }
}
