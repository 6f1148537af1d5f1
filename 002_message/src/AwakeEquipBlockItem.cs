/*
 * Shows one awakening-equipment slot on a card. SetData stores the card and the equipment, then
 * picks a state from isLock and from whether an equipment is present. Each assignment to
 * equipItemState at once switches the backgrounds, the item object and the red point. The lock
 * flag wins over everything else. A present equipment gives the full state with a filled head
 * icon. Otherwise the slot shows a sealed background for its position, plus a red point when the
 * card's awake info holds a positive count for that position. Clicks pass on the stored equipment,
 * the position and the lock flag.
 */
using ArtSharedDll;
using UnityEngine;

public class AwakeEquipBlockItem : MonoBehaviour
{
    public UIPrefabPool headPrefabPool;
    private GeneralCardHeadItem headItem;
    public GameObject itemGameObject;
    public UISprite blockBottomBg; //封印类型的背景框
    public UISprite lockedBottomBg;//锁定类型的背景框
    public OnClickEquipBlockItem onClickEquipBlockItemHandler;
    public UISprite redPoint;
    private EquipItemState mEquipItemState;
    public OnGetBlockStateDataHandler onGetBlockStateDataHandler; //获取开启状态
    public AwakeEquipType posType;
    public bool isLock;
    private AwakeEquip mEquip;
    private GeneralsCard mCard;
    
    /// <summary>
    /// The setter redraws the slot, so every assignment re-runs SetItemState, even one that repeats
    /// the current value.
    /// </summary>
    private EquipItemState equipItemState
    {
        get { return mEquipItemState; }
        set
        {
            mEquipItemState = value;
            SetItemState();
        }
    }

    void SetItemState()
    {
        switch (mEquipItemState)
        {
            case EquipItemState.locked:
                NGUITools.SetActive(lockedBottomBg.gameObject, true);
                NGUITools.SetActive(blockBottomBg.gameObject, false);
                NGUITools.SetActive(itemGameObject, false);
                NGUITools.SetActive(redPoint.gameObject, false);
                break;
            case EquipItemState.full:
                NGUITools.SetActive(lockedBottomBg.gameObject, false);
                NGUITools.SetActive(blockBottomBg.gameObject, false);
                NGUITools.SetActive(itemGameObject, true);
                NGUITools.SetActive(redPoint.gameObject, false);
                break;
            case EquipItemState.empty:
                NGUITools.SetActive(lockedBottomBg.gameObject, false);
                NGUITools.SetActive(blockBottomBg.gameObject, true);
                // The sealed background sprite depends on posType, so slots for different
                // positions show different frames.
                blockBottomBg.spriteName = GetBlockBgName(); 
                NGUITools.SetActive(itemGameObject, false);
                SetRedPoint();
                break;
        }
    }

    void SetRedPoint()
    {
        // The red point reads the card's awake info for posType rather than mEquip, so it needs
        // mCard; SetData assigns mCard before it chooses a state.
        AwakeEquip awakeEquip = mCard.mAwakeInfo.GetPosEquip(posType);
        NGUITools.SetActive(redPoint.gameObject, awakeEquip.mCount>0);
    }

    public void SetData(AwakeEquip baseEquip, GeneralsCard card)
    {
        mCard = card;
        // Clicks are turned on only when a click handler was attached before SetData runs;
        // attaching one later leaves the collider as it was.
        if (null != collider)
        {
            collider.enabled = null != onClickEquipBlockItemHandler;
        }

        mEquip = baseEquip;
        // The head item is fetched before the state is chosen, but it is only given data in the
        // full case.
        headItem = headPrefabPool.SetSpawnCount<GeneralCardHeadItem>();
        if (isLock)
        {
            equipItemState = EquipItemState.locked;
        }
        else
        {
            if (mEquip != null)
            {
                equipItemState = EquipItemState.full;
                // Quality comes from the star through AwakeEquipUtil.GetStarToQua; for example,
                // star 3 gives 12.
                headItem.SetData(mEquip.mStar, -1, AwakeEquipUtil.GetStarToQua(mEquip.mStar), mEquip.mHead, "UI/EquipmentIcon/", QualityType.equip, false, true, 0);
            }
            else
            {
                equipItemState = EquipItemState.empty;
            }
        }
    }
    
    string GetBlockBgName()
    {
        switch (posType)
        {
            case AwakeEquipType.AET_Knife:
                return "block-weapon-equip-bg";
            case AwakeEquipType.AET_Aword:
                return "block-weapon-equip-bg";
            case AwakeEquipType.AET_Helmet:
                return "block-armor-equip-bg";
            case AwakeEquipType.AET_Armor:
                return "block-jia-equip-bg";
            case AwakeEquipType.AET_Necklace:
                return "block-necklace-equip-bg";
            case AwakeEquipType.AET_Bracelet:
                return "block-necklace-equip-bg";
        }
        // Any position not matched above falls back to the normal background.
        return "block-nomal-equip-bg";
    }

    void OnClick()
    {
        if (null != onClickEquipBlockItemHandler)
        {
            // mEquip is null for an empty slot, so the handler must accept a null equipment.
            onClickEquipBlockItemHandler(mEquip, posType, isLock);
        }
    }

    public enum EquipItemState
    {
        locked,//锁住
        empty,//封印
        full,//开启
    }
    public delegate void OnClickEquipBlockItem(AwakeEquip awakeEquip, AwakeEquipType posType,bool isLock); //点击装备

    public delegate void OnGetBlockStateDataHandler(GeneralsEquipPosType pos, ref bool isOpen, ref int openLevel);
}
