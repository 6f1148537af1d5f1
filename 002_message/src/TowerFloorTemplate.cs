using System;
/// <summary>
/// Serializable so Unity can store it inside SerializeTowerTemplate.
/// </summary>
[Serializable]
public class TowerFloorTemplate
{
    /// <summary>
    /// 塔层Id
    /// </summary>
    public int mFloorId;

    /// <summary>
    /// 楼层名字
    /// </summary>
    public string mName;

    /// <summary>
    /// BOSS模板Id
    /// </summary>
    public int mBossTemplateId;

    /// <summary>
    /// 关卡Id
    /// </summary>
    public int mLevelId;

    /// <summary>
    /// 通关类型
    /// </summary>
    public TowerFloorPassType mPassType;

    /// <summary>
    ///通关参数
    /// </summary>
    public int mPassParam;

    public TowerFloorTemplate()
    {
    }
}
