/*
 * Holds transform references for mirroring a rigged model: six named anchor transforms, a list of
 * central bones and a list of left/right bone pairs. Two editor context-menu commands pass the
 * component to BoneSpecChecker.CheckAndAutoRef, with true for a role and false for a magic weapon.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SkeletonMirrorData : MonoBehaviour
{
    public Transform _dummyTop;
    public Transform _dummyFabao;
    public Transform _dummyHit;
    public Transform _dummyLeftHand;
    public Transform _dummyRightHand;
    public Transform _dummyWeapon;
    public List<CentralBone> _CentralBones = new List<CentralBone>();
    public List<SwappedBone> _swappedBones = new List<SwappedBone>();

    [ContextMenu("Role Auto Ref")]
    public void RoleAutoRef()
    {
        BoneSpecChecker.CheckAndAutoRef(this, true);
    }

    [ContextMenu("Fabao Auto Ref")]
    public void MagicWeaponAutoRef()
    {
        BoneSpecChecker.CheckAndAutoRef(this, false);
    }
}

[Serializable]
public class SwappedBone
{
    public Transform left;
    public Transform right;

    /// <summary>
    /// These auto-properties are not serialized by Unity, unlike the left and right fields.
    /// </summary>
    public Quaternion leftRot { get; set; }
    public Quaternion rightRot { get; set; }
    public bool needMirror { get; set; }
}
