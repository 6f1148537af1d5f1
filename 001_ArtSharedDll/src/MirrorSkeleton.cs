/*
 * Mirrors a skeleton's pose after animation each frame: left/right bone pairs swap their reflected
 * rotations, and central bones are reflected across the plane chosen by _mirrorType. LateUpdate
 * first compares each bone's local transform with values cached last frame to find bones the
 * animation changed, and mirrors only those. It then re-caches the mirrored values, so a bone left
 * untouched by animation is not mirrored again. Bone lists come from a SkeletonMirrorData on the
 * same object in Awake, or from SetMirrorData; LateUpdate needs them set unless the type is
 * MirrorNone.
 */
using UnityEngine;
using System.Collections.Generic;

public class MirrorSkeleton : MonoBehaviour
{
    public enum MirrorType
    {
        MirrorX,
        MirrorY,
        MirrorZ,
        MirrorNone
    }
    public MirrorType _mirrorType = MirrorType.MirrorZ;
    List<CentralBone> _CentralBones;
    List<SwappedBone> _swappedBones;

    static Quaternion sTurnY180 = Quaternion.Euler(0f, 180f, 0f);

    /// <summary>
    /// Scratch values shared by the Mirror helpers. Quaternion and Vector3 are structs, so each
    /// caller receives its own copy.
    /// </summary>
    static Quaternion sQuatCache = Quaternion.identity;
    static Vector3    sVec3Cache = Vector3.zero;
    void Awake()
    {
        SkeletonMirrorData data = GetComponent<SkeletonMirrorData>();
        if (data != null)
            SetMirrorData(data);
    }

    public void SetMirrorData(SkeletonMirrorData data)
    {
        _CentralBones = data._CentralBones;
        _swappedBones = data._swappedBones;
    }

	void LateUpdate()
    {
        if (_mirrorType == MirrorType.MirrorNone)
            return;

        // 判断骨头骨骼需不需要镜像
        for (int i = 0; i < _swappedBones.Count; ++i)
        {
            SwappedBone bone = _swappedBones[i];
            if (bone.left == null || bone.right == null)
                continue;

            // Unity's != on quaternions is an approximate dot-product test, so the tolerance
            // comparison also catches smaller changes.
            bone.needMirror = bone.leftRot != bone.left.localRotation || !IsQuatEqualHQ(bone.leftRot, bone.left.localRotation) || bone.rightRot != bone.right.localRotation || !IsQuatEqualHQ(bone.rightRot, bone.right.localRotation);

            bone.leftRot = bone.left.localRotation;
            bone.rightRot = bone.right.localRotation;
        }

        // 判断武器骨骼需不需要镜像
        for (int i = 0; i < _CentralBones.Count; ++i)
        {
            CentralBone bone = _CentralBones[i];
            if (bone == null)
                continue;

            bone.needMirror = bone.rot != bone.bone.localRotation || !IsQuatEqualHQ(bone.rot, bone.bone.localRotation) || bone.pos != bone.bone.localPosition;

            bone.rot = bone.bone.localRotation;
            bone.pos = bone.bone.localPosition;
        }


        for (int i = 0; i < _swappedBones.Count; ++i)
        {
            SwappedBone bone = _swappedBones[i];
            if (!bone.needMirror)
                continue;

            // Only the first pair also swaps and reflects positions; the other pairs swap
            // rotations only.
            if (i == 0)
            {
                Vector3 pos1 = bone.left.localPosition;
                Vector3 pos2 = bone.right.localPosition;
                bone.left.localPosition = MirrorVec3(pos2, _mirrorType);
                bone.right.localPosition = MirrorVec3(pos1, _mirrorType);
            }
            // Each side takes the reflected rotation of the other side, using the values cached
            // before this loop.
            bone.left.localRotation = MirrorQuat(bone.rightRot, _mirrorType);
            bone.right.localRotation = MirrorQuat(bone.leftRot, _mirrorType);

            bone.leftRot = bone.left.localRotation;
            bone.rightRot = bone.right.localRotation;
        }

        for (int i = 0; i < _CentralBones.Count; ++i)
        {
            CentralBone bone = _CentralBones[i];
            if (bone == null || !bone.needMirror)
                continue;

            bone.bone.localPosition = MirrorVec3(bone.pos, _mirrorType);
            bone.pos = bone.bone.localPosition;
            bone.bone.localRotation = MirrorQuat(bone.rot, _mirrorType);
            bone.rot = bone.bone.localRotation;

            // For Z mirroring, the first central bone also gets a Y half-turn. Its x and z are
            // negated, which combined with the earlier z reflection leaves z as animated and
            // negates x, and its rotation is pre-multiplied by 180° about Y.
            if (i == 0 && _mirrorType == MirrorType.MirrorZ)
            {
                sVec3Cache.Set(-bone.pos.x, bone.pos.y, -bone.pos.z);
                bone.bone.localPosition = sVec3Cache;
                bone.pos = sVec3Cache;
                bone.bone.localRotation = sTurnY180 * bone.bone.localRotation;
                bone.rot = bone.bone.localRotation;
            }
        }
    }

    /// <summary>
    /// Reflecting across a plane keeps the vector component along the plane's normal axis and
    /// negates the other two. MirrorX keeps x and negates y and z. MirrorNone falls into the Z
    /// branch, but LateUpdate returns before calling this.
    /// </summary>
    Quaternion MirrorQuat(Quaternion src, MirrorType mt)
    {
        if (mt == MirrorType.MirrorX)
            sQuatCache.Set(src.x, -src.y, -src.z, src.w);
        else if (mt == MirrorType.MirrorY)
            sQuatCache.Set(-src.x, src.y, -src.z, src.w);
        else
            sQuatCache.Set(-src.x, -src.y, src.z, src.w);
        return sQuatCache;
    }

    Vector3 MirrorVec3(Vector3 src, MirrorType mt)
    {
        if(mt == MirrorType.MirrorX)
            sVec3Cache.Set(-src.x, src.y, src.z);
        else if(mt == MirrorType.MirrorY)
            sVec3Cache.Set(src.x, -src.y, src.z);
        else
            sVec3Cache.Set(src.x, src.y, -src.z);
        return sVec3Cache;
    }


    /// <summary>
    /// Component-wise tolerance check. q and -q are the same rotation but compare unequal here.
    /// </summary>
    public static bool IsQuatEqualHQ(Quaternion a, Quaternion b, float e = 0.000001f)
    {
        if (Mathf.Abs(a.x - b.x) >= e)
            return false;

        if (Mathf.Abs(a.y - b.y) >= e)
            return false;

        if (Mathf.Abs(a.z - b.z) >= e)
            return false;

        if (Mathf.Abs(a.w - b.w) >= e)
            return false;

        return true;
    }
}
