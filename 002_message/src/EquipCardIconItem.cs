/*
 * Shows an equipment card as a tall card spawned from a pool, with an equipment-type icon and an
 * optional chip marker.
 */
using UnityEngine;

public class EquipCardIconItem : MonoBehaviour
{
    public UISprite equipTypeSign;
    public GameObject chipSprite;
    public UIPrefabPool baseTallPool;
    private GeneralBaseTallCardItem baseITem;
    /// <summary>
    /// Null until SetData has spawned the tall card.
    /// </summary>
    public GeneralBaseTallCardItem BaseItem
    {
        get
        {
            return baseITem;
        }
    }
    
    public void SetData(EquipCardVO cardVo,bool isChip = false)
    {
        equipTypeSign.spriteName = CardUtil.GetEquipTypeIcon(cardVo.equipType);
        NGUITools.SetActive(chipSprite, isChip);
        baseITem = baseTallPool.SetSpawnCount<GeneralBaseTallCardItem>();
        baseITem.isColliderItem = false;
        baseITem.inScrollView = false;
        // Chips are typed CT_EquipChip and shown without the new flag and with level -1. Whole
        // cards are typed CT_Equip and pass their own new flag and level.
        if (isChip)
        {
            baseITem.SetData(cardVo, cardVo.name, cardVo.star, cardVo.quality, cardVo.headImgUrl, "UI/EquipmentIcon/",false, -1, true, true, CardType.CT_EquipChip);
        }else{
            baseITem.SetData(cardVo, cardVo.name, cardVo.star, cardVo.quality, cardVo.headImgUrl, "UI/EquipmentIcon/",cardVo.isNew, cardVo.level, false, true, CardType.CT_Equip);
        }
    }
}
