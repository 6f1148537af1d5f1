/*
 * Plain data holder describing one small head icon: its picture, star, quality, count, name, and
 * how the resource is classified and was gained.
 */
using System;

public class GameSmallHeadItemVO
{
    public string headIconStr;
    public int star;
    public int num;
    public int id;
    public int qua;
    public string name;
    public bool isSuitEquip;
    public int id2;
    /// <summary>
    /// 具体获取资源途径
    /// </summary>
    public ResourceType type;

    /// <summary>
    /// 显示类型，注意type3为Equip时，但是实际并非装备，而是matirial的一部分，主要用于显示边框
    /// </summary>
    public ResourceType type3;
    /// <summary>
    /// 物品具体添加的方式,因为经验条子道具，在获得增加的时候有区分
    /// </summary>
    public ItemType itemType;

    public ResourceType2 type2
    {
        get
        {
            // Converts by enum member name, so Enum.Parse throws an ArgumentException if
            // ResourceType2 has no member named like the current type.
            return (ResourceType2)Enum.Parse(typeof(ResourceType2), type.ToString());
        }
    }
}
