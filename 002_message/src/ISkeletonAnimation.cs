/*
 * Declares a Spine skeleton animation that raises local, world and complete bone-update events and
 * exposes LateUpdate.
 */
using Spine;

public interface ISkeletonAnimation
{
    event UpdateBonesDelegate UpdateLocal;
    event UpdateBonesDelegate UpdateWorld;
    event UpdateBonesDelegate UpdateComplete;

    void LateUpdate();
}
