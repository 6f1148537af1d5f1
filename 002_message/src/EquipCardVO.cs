/*
 * Data holder for the equipment detail card, filled by EquipCardUtil and read by
 * EquipCardInfoItem. The suit lists start empty, so a VO with no suit shows no suit rows.
 * haveSuitItems runs parallel to suitDescItems. attributes starts null and is set by every
 * factory.
 */
using System.Collections.Generic;

public class EquipCardVO 
{
    public int id;
    public int curCount;
    public int totalCount;
    public int composeCount;
    public string name;
    public string ownerName;
    public int ownerStar;
    public int ownerQua;
    public int power;
    public int level;
    public bool isNew;
    public int maxLevel;
    public string desc;

    public EquipType equipType;
    public bool wash;

    public int star;

    public int quality;

    public string headImgUrl;

    public List<AttrShowAddValue> attributes;

    public string suitName;
    //[Suit Template]
    public List<EquipTemplate> suitDescItems = new List<EquipTemplate>();

    public int putOn;
    public List<bool> haveSuitItems = new List<bool>();

    public List<EquipSuitEffectGroupInfo> suitEffectGroups = new List<EquipSuitEffectGroupInfo>();
}

public class SuitShowItemVO
{
    public string headUrl;
    public string name;
}
