/*
 * Four sound playback modes; Once is 0, the zero-initialised default.
 */
namespace ArtSharedDll
{
    public enum SoundLoopMode
    {
        Once = 0,
        Repeat = 1,
        Loop = 2,
        Echo = 3,
    }
}
