/*
 * Result holders for the equipment screens: per-attribute current and after values for a
 * strengthening preview, and the attribute gains from each strengthening step.
 */
using System.Collections.Generic;
using Spark;
using System.Xml.Serialization;


//装备洗练结果
public class EquipShowAttrValue
{
    public GeneralsEffectType mAttrType;
    public int mCurValue;
    public int mAfterValue;
}

public class EquipStrengthResult
{
    public int mMultiCount = 0;//连续进化的次数
    public List<AttrShowAddValue> mAddAttr = new List<AttrShowAddValue>();
}
