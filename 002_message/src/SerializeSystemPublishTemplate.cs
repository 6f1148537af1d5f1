using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 系统公告的序列化词典
/// </summary>
public class SerializeSystemPublishTemplate : ScriptableObject
{
    /// <summary>
    /// 系统公告词典
    /// </summary>
    public List<SystemPublishDescTemplate> mDescs = new List<SystemPublishDescTemplate>();
}
