/*
 * Shows one material slot in the compose window. SetData displays the equipment's head icon and a
 * have/need count, red when the player has too few and green otherwise. It also adds a collider so
 * the slot takes clicks, and each click passes on the stored equipment.
 */
using UnityEngine;

public class AwakeEquipComposeStuffItem : MonoBehaviour
{
    public UIPrefabPool headPrefabPool;
    private GeneralCardHeadItem headItem;
    public UIRichText numRichText;
    public OnClickItemHandler onClickItemHandler;
    private AwakeEquip mAwakeEquip;
    public void SetData(AwakeEquip awakeEquip, int needNum, int haveNum)
    {
        mAwakeEquip = awakeEquip;
        
        // For example, haveNum 1 and needNum 3 give the text 1/3 in ff0000.
        numRichText.text = string.Format("<font name='Arial' size='20' color='#{1}'>{0}</font>", (string.Concat(haveNum,"/",needNum)),(haveNum<needNum?"ff0000":"72ff00"));
        headItem = headPrefabPool.SetSpawnCount<GeneralCardHeadItem>();
        headItem.SetData(awakeEquip.mStar, -1, AwakeEquipUtil.GetStarToQua(awakeEquip.mStar), awakeEquip.mHead, "UI/EquipmentIcon/", QualityType.equip, false, true, 0);
        NGUITools.AddWidgetCollider(gameObject);
    }


    void OnClick()
    {
        if (onClickItemHandler != null)
        {
            onClickItemHandler(mAwakeEquip);
        }
    }

    public delegate void OnClickItemHandler(AwakeEquip awakeEquip);
}
