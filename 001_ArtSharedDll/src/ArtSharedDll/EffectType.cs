/*
 * Six effect kinds numbered 0–5; Entity is the zero default.
 */
namespace ArtSharedDll
{
    public enum EffectType
    {
        Entity = 0,
        Shake = 1,
        Scale = 2,
        MovableEntity = 3,
        Sound = 4,
        MaterialFx = 5,
    }
}
