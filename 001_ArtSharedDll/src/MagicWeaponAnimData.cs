/*
 * Serializable animation settings, read by MagicWeaponAnimator, for one magic-weapon skill. They
 * cover which object moves and how, the move and pre/post-cast state names, the target offset or
 * waypoint offsets, the out-and-back speeds, and the delay and hide timings.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityExtension;

[Serializable]
public class MagicWeaponAnimData
{
    [LabelName("动画类型")]
    public MWAnimType animType;
    [MinMaxRange(0f, 10f, "攻击后结束延时")]
    public float postCastDelay;
    [MinMaxRange(0f, 10f, "隐藏开始时间(0表示不隐藏)")]
    public float hideTime;
    [MinMaxRange(0f, 10f, "隐藏时长")]
    public float hideDuration;

    [LabelName("施法前摇动画名称")]
    public string preCastAnimName = string.Empty;
    [LabelName("移动动画名称")]
    public string moveAnimName = AvatarAnim.Run.ToString();
    [LabelName("施法后摇动画名称")]
    public string postCastAnimName = string.Empty;

    [LabelName("移动目标为多个角色")]
    public bool multiAvatarAsMoveTarget = false;
    [LabelName("根据动画长度自动调整法宝移动速度")]
    public bool adjustMoveLenByMoveAnimLen = false;

    [LabelName("移动位置偏移， x=向外，y=向上，z=向前，启用镜像会同时反转X轴朝向")]
    public Vector3 moveTargetOffset = new Vector3(0, 0, 2.0f);

    /// <summary>
    /// Offsets in the moved object's own local space, used only by the ranged types. Each becomes
    /// one waypoint: visited in order going out, in reverse coming back.
    /// </summary>
    public List<Vector3> posOffsetList = new List<Vector3>();
    [MinMaxRange(0f, 300f, "移出速度")]
    public float preMoveSpeed = 1.0f;
    [MinMaxRange(0f, 300f, "移回速度")]
    public float postMoveSpeed = 1.0f;
}
