/*
 * Builds a map from announcement type to description template out of the loaded config, and
 * returns a type's format string, or an empty string when the type has no entry. Init must run
 * before any lookup, because the map is only created there.
 */
using System.Collections.Generic;
/// <summary>
/// 系统发布公告config
/// </summary>
public class SystemPublishConfig
{
    /// <summary>
    /// 发布公告转换成描述映射
    /// </summary>
    Dictionary<SystemPubilshType, SystemPublishDescTemplate> mDescs;
    public SystemPublishConfig()
    {
    }

    public void Init(GameConfigData config)
    {
        mDescs = new Dictionary<SystemPubilshType, SystemPublishDescTemplate>();
        foreach (var item in config.system_publish_desc.mDescs)
        {
            // Dictionary.Add throws when two templates share a type, so the serialized list may
            // hold each type only once.
            mDescs.Add(item.mType, item);
        }
    }

    /// <summary>
    /// 获取发布公告的字符串
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public string GetSystemPublishDesc(SystemPubilshType type)
    {
        if (mDescs.ContainsKey(type))
        {
            return mDescs[type].mDesc;
        }
        return string.Empty;
    }
}
