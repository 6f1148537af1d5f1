/*
 * Shared default offsets: zero position and a -90 degree Y rotation.
 */
using UnityEngine;

/// <summary>
/// 定义
/// </summary>
public class Define
{
    public static readonly Vector3 UI_DEF_POS_OFFSET = Vector3.zero;
    public static readonly Vector3 UI_DEF_ROT_OFFEST = new Vector3(0, -90, 0);
}
