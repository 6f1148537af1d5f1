/*
 * Sets the icons on a magic-weapon equipment slot. The refine object is hidden and the
 * equipment-type and weapon-type sprites are shown. The type background is switched by the weapon
 * type. Then each sprite gets its icon name from CardUtil and is resized to match.
 */
using UnityEngine;

public class MagicWeaponEquipItem:MonoBehaviour
{
    /// <summary>
    /// 装备类型
    /// </summary>
    public UISprite equipTypeSpr;
    /// <summary>
    /// 炼器类型
    /// </summary>
    public UISprite magicWeaponTypeSpr;
    /// <summary>
    /// 炼器名称
    /// </summary>
    public UISprite magTypeNameSpr;
    /// <summary>
    /// 装备图标
    /// </summary>
    public GameObject magTypeBg;
    /// <summary>
    /// 洗练符
    /// </summary>
    public GameObject RefineObj;

    public void SetData(MagicWeaponType mMagicWeaponType,MagicWeaponShowEffectType mEffectShowType,bool showMagicType)
    {
        // The refine object is always turned off here, even when this item was used before to show
        // a refine entry.
        NGUITools.SetActive(RefineObj.gameObject,false);
        NGUITools.SetActive(equipTypeSpr.gameObject,true);
        NGUITools.SetActive(magicWeaponTypeSpr.gameObject,true);
        NGUITools.SetActive(magTypeBg.gameObject,showMagicType);
        NGUITools.SetActive(magTypeBg.gameObject,mMagicWeaponType != MagicWeaponType.MWT_Normal);
        magicWeaponTypeSpr.spriteName = CardUtil.GetMagicWeaponTypeIcon(mMagicWeaponType);
        // In NGUI, MakePixelPerfect resizes the sprite to the native size of the newly chosen
        // atlas sprite, so it has to run after each spriteName change.
        magicWeaponTypeSpr.MakePixelPerfect();
        magTypeNameSpr.spriteName = CardUtil.GetMagicWeaponTypeNameIcon(mMagicWeaponType);
        magTypeNameSpr.MakePixelPerfect();
        equipTypeSpr.spriteName = CardUtil.GetEquipTypeIcon(mEffectShowType);
        equipTypeSpr.MakePixelPerfect();
    }
}
