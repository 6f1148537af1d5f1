/*
 * Validates the skeleton under a SkeletonMirrorData and fills its mirror lists from bone names.
 * CheckAndAutoRef clears earlier references, then walks the root's active descendants. It sorts
 * each bone by name into ignored, left or right swapped, central, dummy or Other, and warns about
 * nodes it does not recognize. After the walk it reports unpaired swapped bones and bones whose
 * local rotation is not identity. When isCSBone is true it also checks hierarchy rules, requires
 * the essential dummies to be direct children of the root, and moves Bip01 and the thigh pair to
 * index 0.
 */
using System;
using UnityEngine;

public class BoneSpecChecker
{
    /// <summary>
    /// Matched against name endings in any case; for example, "Bip01 L Toe0" is skipped entirely.
    /// </summary>
    static string[] sIgnoredBoneNameSuffix = { "Nub", "Toe0", "Footsteps" };
    /// <summary>
    /// Required: CheckDummyBone logs an error if any of these is missing or is not a direct child
    /// of the root.
    /// </summary>
    static string[] sDummyBoneNamesEssential = { sDummyTopName, sDummyFabaoName, sDummyHitName };
    /// <summary>
    /// Recognized and stored, but their absence is not reported.
    /// </summary>
    static string[] sDummyBoneNamesOptional = { sDummyRightHandName, sDummyLeftHandName, sDummyWeaponName };

    /// 检查并自动设置SkeletonMirrorData的哪些变量，有些是可选类型则外面传进来
    const string sDummyTopName = "dummy_top";
    const string sDummyFabaoName = "dummy_fabao";
    const string sDummyHitName = "dummy_hit";
    public const string sDummyRightHandName = "dummy_right_hand";
    public const string sDummyLeftHandName = "dummy_left_hand";
    const string sDummyWeaponName = "dummy_weapon";

    /// isCSBone：是不是归骨骼检测者管，另外有的骨骼需要顶层挂特效骨骼，他不归骨骼检测者管
    public static void CheckAndAutoRef(SkeletonMirrorData smd, bool isCSBone = true)
    {
        // Clearing first stops a re-run from appending duplicates, and it lets SetDummyBone's
        // duplicate check see only bones from this pass.
        ClearBoneReference(smd);

        // Without includeInactive this returns the root itself plus active descendants only.
        Transform[] bones = smd.transform.GetComponentsInChildren<Transform>();

        for (var j = 0; j < bones.Length; j++)
        {
            Transform bone = bones[j];

            if (bone == smd.transform)  // 最外层的骨骼节点是smd自己
                continue;

            if (IsIgnoredBoneName(bone.name))  // 鞋面，脚趾
                continue;

            // 自动编制CheckBoneHierachy：比如腿部骨骼名字叫 bip02 L Thigh，则他的父节点必须是 bip02 L Pelvis
            // 归骨骼检测者管
            if (isCSBone)
                CheckBoneHiarachy(bone);

            // 二种交换骨骼并没有位置对称性
            if (IsSwappedLeftBoneName(bone.name))
                AddSwappedBone(smd, bone, true);
            else if (IsSwappedRightBoneName(bone.name))
                AddSwappedBone(smd, bone, false);
            else if (IsCentralBoneName(bone.name))
            {
                // Reached only when no L/R prefix matched, so "Bip01 L Thigh" has already gone to
                // the swapped list while "Bip01 Spine" and "Center Tail" land here.
                var cb = new CentralBone(); cb.bone = bone; smd._CentralBones.Add(cb);
            }
            else if (IsDummyBone(bone.name))
            {
                SetDummyBoneByName(smd, bone);
            }
            else if(IsOtherBone(bone.name))
            {
                // do nothing, VisualEditor中用于特效节点自动定位
            }
            else
            {
                // An unknown node passes silently only if it is a direct child of the root and has
                // a Renderer; anything else is warned about.
                if (bone.parent != smd.transform || bone.GetComponent<Renderer>() == null)
                {
                    LogWrapper.LogWarning(smd.name + " 中有不识别的节点: " + bone.name);
                }
            }
        }

        // Runs after the walk because pairing needs both sides collected.
        CheckSwapPair(smd);
        CheckOrientation(smd);

        if (isCSBone)
        {
            CheckDummyBone(smd);

            // This swaps entries rather than shifting them: the old first element takes Bip01's
            // former slot.
            MakeBip01Index0(smd);

            // 大腿作为交换骨骼的第一个元素
            MakeThighIndex0(smd);
        }
    }

    private static void ClearBoneReference(SkeletonMirrorData smd)
    {
        smd._CentralBones.Clear();
        smd._swappedBones.Clear();

        smd._dummyFabao = null;
        smd._dummyHit = null;
        smd._dummyLeftHand = null;
        smd._dummyRightHand = null;
        smd._dummyTop = null;
        smd._dummyWeapon = null;
    }

    /// <summary>
    /// Whole-name match in any case against both the essential and optional lists.
    /// </summary>
    private static bool IsDummyBone(string boneName)
    {
        for (int i = 0; i < sDummyBoneNamesEssential.Length; ++i)
        {
            if (boneName.Equals(sDummyBoneNamesEssential[i], StringComparison.InvariantCultureIgnoreCase))
                return true;
        }
        for (int i = 0; i < sDummyBoneNamesOptional.Length; ++i)
        {
            if (boneName.Equals(sDummyBoneNamesOptional[i], StringComparison.InvariantCultureIgnoreCase))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Nodes with the "Other " prefix are accepted but stored nowhere.
    /// </summary>
    private static bool IsOtherBone(string boneName)
    {
        if (boneName.StartsWith("Other ", StringComparison.InvariantCultureIgnoreCase))
            return true;
        return false;
    }

    private static void SetDummyBoneByName(SkeletonMirrorData smd, Transform bone)
    {
        if (bone.name.Equals(sDummyTopName, StringComparison.InvariantCultureIgnoreCase))
            SetDummyBone(ref smd._dummyTop, bone);
        else if (bone.name.Equals(sDummyFabaoName, StringComparison.InvariantCultureIgnoreCase))
            SetDummyBone(ref smd._dummyFabao, bone);
        else if (bone.name.Equals(sDummyHitName, StringComparison.InvariantCultureIgnoreCase))
            SetDummyBone(ref smd._dummyHit, bone);
        else if (bone.name.Equals(sDummyLeftHandName, StringComparison.InvariantCultureIgnoreCase))
            SetDummyBone(ref smd._dummyLeftHand, bone);
        else if (bone.name.Equals(sDummyRightHandName, StringComparison.InvariantCultureIgnoreCase))
            SetDummyBone(ref smd._dummyRightHand, bone);
        else if (bone.name.Equals(sDummyWeaponName, StringComparison.InvariantCultureIgnoreCase))
            SetDummyBone(ref smd._dummyWeapon, bone);
    }

    /// <summary>
    /// The first match wins. A later bone with the same name only logs an error, which relies on
    /// ClearBoneReference having nulled the field.
    /// </summary>
    private static void SetDummyBone(ref Transform holder, Transform bone)
    {
        if (holder != null)
        {
            LogWrapper.LogError("发现有多个骨骼名字是:" + bone.name);
            return;
        }

        holder = bone;
    }

    private static void CheckDummyBone(SkeletonMirrorData smd)
    {
        if (smd._dummyTop == null)
            LogWrapper.LogError(smd.name + " 的dummy Top不存在");
        if (smd._dummyHit == null)
            LogWrapper.LogError(smd.name + " 的dummy Hit不存在");
        if (smd._dummyFabao == null)
            LogWrapper.LogError(smd.name + " 的dummy fabao不存在");

        // The parent must be the root itself; a deeper ancestor is not enough.
        if (smd._dummyTop != null && smd._dummyTop.parent != smd.transform)  // 模型的顶层节点挂dummy
            LogWrapper.LogError(smd.name + " 的dummy top 应该是顶层节点");
        if (smd._dummyHit != null && smd._dummyHit.parent != smd.transform)
            LogWrapper.LogError(smd.name + " 的dummy hit 应该是顶层节点");
        if (smd._dummyFabao != null && smd._dummyFabao.parent != smd.transform)
            LogWrapper.LogError(smd.name + " 的dummy fabao 应该是顶层节点");
    }

    private static bool IsIgnoredBoneName(string boneName)
    {
        for (int i = 0; i < sIgnoredBoneNameSuffix.Length; ++i)
            if (boneName.EndsWith(sIgnoredBoneNameSuffix[i], StringComparison.InvariantCultureIgnoreCase))
                return true;
        return false;
    }

    /// <summary>
    /// Each prefix includes its trailing space, so the side letter must stand alone as a word.
    /// </summary>
    public static bool IsSwappedLeftBoneName(string boneName)
    {
        if (boneName.StartsWith("Bip01 L ", StringComparison.InvariantCultureIgnoreCase))
            return true;
        else if (boneName.StartsWith("Bip02 L ", StringComparison.InvariantCultureIgnoreCase))
            return true;
        else if (boneName.StartsWith("Swap L ", StringComparison.InvariantCultureIgnoreCase))
            return true;
        else
            return false;
    }

    public static bool IsSwappedRightBoneName(string boneName)
    {
        if (boneName.StartsWith("Bip01 R ", StringComparison.InvariantCultureIgnoreCase))
            return true;
        else if (boneName.StartsWith("Bip02 R ", StringComparison.InvariantCultureIgnoreCase))
            return true;
        else if (boneName.StartsWith("Swap R ", StringComparison.InvariantCultureIgnoreCase))
            return true;
        else
            return false;
    }

    /// <summary>
    /// A Bip01 or Bip02 prefix counts as central unless " L " or " R " appears anywhere in the
    /// upper-cased name; for example, "Bip01" and "Bip01 Spine1" both qualify.
    /// </summary>
    private static bool IsCentralBoneName(string boneName)
    {
        if (boneName.StartsWith("Center ", StringComparison.InvariantCultureIgnoreCase))
            return true;
        else if ((boneName.StartsWith("Bip01", StringComparison.InvariantCultureIgnoreCase) ||
                  boneName.StartsWith("Bip02", StringComparison.InvariantCultureIgnoreCase)) &&
                 (!boneName.ToUpper().Contains(" L ") && !boneName.ToUpper().Contains(" R ")))
            return true;
        else
            return false;
    }

    /// <summary>
    /// Pairs bones by name. A left "Bip01 L Hand" looks for an entry whose right side is named
    /// "BIP01 R HAND", compared ignoring case. If found, it fills the left slot; otherwise a new
    /// half-filled entry is appended for the other side to complete, so the order of visits does
    /// not matter.
    /// </summary>
    private static void AddSwappedBone(SkeletonMirrorData smd, Transform bone, bool isLeft)
    {
        SwappedBone data;
        for (var i = 0; i < smd._swappedBones.Count; ++i)
        {
            data = smd._swappedBones[i];
            if (isLeft)
            {
                // Upper-casing first also maps a lowercase " l "; Replace changes every
                // occurrence, not just the first.
                string opSwapBoneName = bone.name.ToUpper().Replace(" L ", " R ");
                if (data.right != null && data.right.name.Equals(opSwapBoneName, StringComparison.InvariantCultureIgnoreCase))
                {
                    // A filled slot means two bones map to one pair; the later bone overwrites it
                    // after the error is logged.
                    if (data.left != null)
                        LogWrapper.LogError("有多个同名骨骼：" + bone.name);
                    data.left = bone;
                    return;
                }
            }
            else
            {
                string opSwapBoneName = bone.name.ToUpper().Replace(" R ", " L ");
                if (data.left != null && data.left.name.Equals(opSwapBoneName, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (data.right != null)
                        LogWrapper.LogError("有多个同名骨骼：" + bone.name);
                    data.right = bone;
                    return;
                }
            }
        }
        data = new SwappedBone();
        if (isLeft)
            data.left = bone;
        else
            data.right = bone;
        smd._swappedBones.Add(data);
    }

    /// <summary>
    /// Exact name "Bip01" in any case. If it is absent or already first, bip01Index stays 0 and
    /// nothing moves.
    /// </summary>
    private static void MakeBip01Index0(SkeletonMirrorData smd)
    {
        int bip01Index = 0;
        for (var i = 0; i < smd._CentralBones.Count; ++i)
        {
            if (smd._CentralBones[i].bone.name.Equals("BIP01", StringComparison.InvariantCultureIgnoreCase))
            {
                bip01Index = i; break;
            }
        }
        if (bip01Index != 0)
        {
            var bip01 = smd._CentralBones[bip01Index];
            smd._CentralBones[bip01Index] = smd._CentralBones[0];
            smd._CentralBones[0] = bip01;
        }
    }

    /// <summary>
    /// Picks the first pair whose left name ends in " Thigh", skipping null entries and pairs
    /// without a left half.
    /// </summary>
    private static void MakeThighIndex0(SkeletonMirrorData smd)
    {
        int thighIndex = 0;
        for (var i = 0; i < smd._swappedBones.Count; ++i)
        {
            if (smd._swappedBones[i] == null || smd._swappedBones[i].left == null)
                continue;
            if (smd._swappedBones[i].left.name.EndsWith(" Thigh", StringComparison.InvariantCultureIgnoreCase))
            {
                thighIndex = i;
                break;
            }
        }

        if (thighIndex != 0)
        {
            var thigh = smd._swappedBones[thighIndex];
            smd._swappedBones[thighIndex] = smd._swappedBones[0];
            smd._swappedBones[0] = thigh;
        }
    }

    private static bool CheckSwapPair(SkeletonMirrorData smd)
    {
        bool allNamePairsOK = true;
        for (int i = 0; i < smd._swappedBones.Count; ++i)
        {
            // AddSwappedBone always sets one side, so missing names the bone that is present.
            if (smd._swappedBones[i].left == null || smd._swappedBones[i].right == null)
            {
                string missing = smd._swappedBones[i].left != null ? smd._swappedBones[i].left.name : smd._swappedBones[i].right.name;
                LogWrapper.LogError("下标为 " + i + " 的交换骨骼对不完整，缺少 " + missing + " 的对应骨骼");
                allNamePairsOK = false;
            }
        }
        return allNamePairsOK;
    }

    /// <summary>
    /// Bones named Bip01* and "Bip02 *" are exempt. Other central bones, and both halves of
    /// complete swapped pairs, must have a localRotation matching identity within 0.001 per
    /// IsQuatEqualHQ, that is, the same orientation as their parent.
    /// </summary>
    private static bool CheckOrientation(SkeletonMirrorData smd)
    {
        if (smd == null)
            return false;

        bool allOK = true;

        if (smd._CentralBones != null)
        {
            for (int i = 0; i < smd._CentralBones.Count; ++i)
            {
                CentralBone saved = smd._CentralBones[i];
                if (saved.bone.name.StartsWith("Bip01", StringComparison.InvariantCultureIgnoreCase))
                    continue;
                if (saved.bone.name.StartsWith("Bip02 ", StringComparison.InvariantCultureIgnoreCase))
                    continue;
                // A bone named exactly "Bip02" gets past the skips above because it lacks the
                // trailing space, so its parent is checked here, case-sensitively, and its
                // rotation is checked next.
                if (saved.bone.name == "Bip02" && saved.bone.parent.name != "Bip01")
                    LogWrapper.LogError("Bip02的父骨骼应该是Bip01");

                if (!MirrorSkeleton.IsQuatEqualHQ(saved.bone.localRotation, Quaternion.identity, 0.001f))
                {
                    LogWrapper.LogError(smd.gameObject.name + " 的骨骼 " + saved.bone.name + " 与其父骨骼朝向不一致");
                    allOK = false;
                }
            }
        }
        if (smd._swappedBones != null)
        {
            for (int i = 0; i < smd._swappedBones.Count; ++i)
            {
                SwappedBone swapped = smd._swappedBones[i];
                if (swapped.left == null || swapped.right == null)
                    continue;

                // Swapped pairs are exempted by the left bone's name only.
                if (swapped.left.name.StartsWith("Bip01", StringComparison.InvariantCultureIgnoreCase))
                    continue;
                if (swapped.left.name.StartsWith("Bip02", StringComparison.InvariantCultureIgnoreCase))
                    continue;

                if (!MirrorSkeleton.IsQuatEqualHQ(swapped.left.localRotation, Quaternion.identity, 0.001f))
                {
                    LogWrapper.LogError(smd.gameObject.name + " 的骨骼 " + swapped.left.name + " 与其父骨骼朝向不一致");
                    allOK = false;
                }
                if (!MirrorSkeleton.IsQuatEqualHQ(swapped.right.localRotation, Quaternion.identity, 0.001f))
                {
                    LogWrapper.LogError(smd.gameObject.name + " 的骨骼 " + swapped.right.name + " 与其父骨骼朝向不一致");
                    allOK = false;
                }
            }
        }

        return allOK;
    }

    /// 已知是骨骼节点，看看父节点对不对，没有Setting数据，Create里面算是硬编码
    private static bool CheckBoneHiarachy(Transform bone)
    {
        // Two fixed rules: a "... Thigh" must sit directly under a "... Pelvis", and a "...
        // Clavicle" under a parent whose name contains " Spine". The Spine test is case-sensitive,
        // unlike the others.
        bool retVal = true;

        if (bone.name.EndsWith(" Thigh", StringComparison.InvariantCultureIgnoreCase))
        {
            if (!bone.parent.name.EndsWith(" Pelvis", StringComparison.InvariantCultureIgnoreCase))
            {
                LogWrapper.LogError(bone.name + " 应该是 Pelvis 的子骨骼");
                retVal = false;
            }
        }

        if (bone.name.EndsWith(" Clavicle", StringComparison.InvariantCultureIgnoreCase))
        {
            if (!bone.parent.name.Contains(" Spine"))
            {
                LogWrapper.LogError(bone.name + " 应该是某个 Spine 的子骨骼");
                retVal = false;
            }
        }

        return retVal;
    }
}
