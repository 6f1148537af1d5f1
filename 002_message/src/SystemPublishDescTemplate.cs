using UnityEngine;
using System;

/// <summary>
/// 发布公告描述
/// </summary>
[Serializable]
public class SystemPublishDescTemplate
{
    /// <summary>
    /// 类型
    /// </summary>
    public SystemPubilshType mType;
    /// <summary>
    /// 描述
    /// </summary>
    public string mDesc;
}
