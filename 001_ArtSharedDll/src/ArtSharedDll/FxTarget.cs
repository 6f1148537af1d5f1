/*
 * Three attachment heights, Top, Body and Foot, numbered 0 to 2.
 */
namespace ArtSharedDll
{
    public enum FxTarget
    {
        Top = 0,
        Body = 1,
        Foot = 2,
    }
}
