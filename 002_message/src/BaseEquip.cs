/*
 * Abstract equipment with an id, a slot and an owning card; subclasses react to being put on or
 * taken off and report their own equipment type.
 */
using UnityEngine;

//──────────────────────────────────────────────────
// 
// 功能描述：武将装备基类
//
//────────────────────────────────────────
public abstract class BaseEquip
{
    public int mId { get; private set; }

    public GeneralsEquipPosType mPos { get; set; }

    public GeneralsCard mOwner { get; set; }

    public BaseEquip(int id)
    {
        mId = id;
        // New equipment starts in no slot (GEPT_None) until a slot is assigned.
        mPos = GeneralsEquipPosType.GEPT_None;
    }

    /// <summary>
    /// 装上时发生
    /// </summary>
    public abstract void OnBePutOn(GeneralsCard owner);

    /// <summary>
    /// 卸下时发生
    /// </summary>
    public abstract void OnBePutOff(GeneralsCard owner);

    public abstract BaseEquipType GetEquipType();
}
