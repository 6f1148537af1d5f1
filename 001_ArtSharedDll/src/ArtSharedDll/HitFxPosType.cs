/*
 * Hit effect anchors; Top/Body/Foot are one higher than in FxTarget.
 */
namespace ArtSharedDll
{
    public enum HitFxPosType
    {
        SameAsHitTarget = 0,
        Top = 1,
        Body = 2,
        Foot = 3,
    }
}
