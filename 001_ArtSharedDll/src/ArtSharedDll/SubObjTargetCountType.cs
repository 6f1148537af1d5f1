/*
 * Three ways targets map to sub-objects; SingleTarget is the default.
 */
namespace ArtSharedDll
{
    public enum SubObjTargetCountType
    {
        SingleTarget = 0,
        MultipleTargetBy1SubObj = 1,
        MultipleTargetByMultipleSubObj = 2,
    }
}
