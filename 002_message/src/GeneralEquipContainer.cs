/*
 * Scrolling list of equipment bag items with two selection modes. BaseEquipType chooses whether
 * binding refreshes from the BaseEquip selection or from the object selection used for magic
 * weapons. Offset and in-battle settings are copied onto each item before base binding.
 */
using Spark;


public class GeneralEquipContainer : UIDynamicScorllComp
{

    public GeneralBaseTallCardItem.OnClickItemHandler onClickBagItemHandler;
    private BaseEquip mSelectBaseEquip = null;
    private object mSelectMagBaseEquip = null;

    private int mItemOffSetY = 0;
    private bool mTopShowInBattle = false;
    private BaseEquipType baseEquipType;

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        DynamicEquipBagItem itemTmp = item as DynamicEquipBagItem;
        itemTmp.onClickEquipItemHandler = this.onClickBagItemHandler;
        //安排偏移位置
        itemTmp.itemOffSetY = this.mItemOffSetY;
        itemTmp.topShowInBattle = this.mTopShowInBattle;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
        // Only the magic-weapon type uses the object selection. Every other type, including the
        // unset default, uses the BaseEquip one.
        if (this.baseEquipType == BaseEquipType.BET_MagiceWeapon)
        {
            FreshItemMagSelect();
        }
        else { 
            FreshItemSelect();
        }
    }

    public int itemOffSetY
    {
        set
        {
            mItemOffSetY = value;
        }
    }

    public bool topShowInBattle
    {
        set 
        {
            mTopShowInBattle = value;
        }
    }

    public BaseEquipType BaseEquipType {
        set {
            this.baseEquipType = value;
        }
    }

    /// <summary>
    /// A null argument is ignored, so the previous selection stays highlighted. Which overload runs
    /// depends on the argument's static type.
    /// </summary>
    public void SetItemSelect(BaseEquip selectBaseEquip)
    {
        if (selectBaseEquip == null)
            return;
        this.mSelectBaseEquip = selectBaseEquip;
        FreshItemSelect();
    }

    /// <summary>
    /// Stores the selection without switching modes. GeneralEquipListPanel sets BaseEquipType
    /// before calling this.
    /// </summary>
    public void SetItemSelect(object selectBaseEquip)
    {
        if (selectBaseEquip == null)
            return;
        this.mSelectMagBaseEquip = selectBaseEquip;
        FreshItemMagSelect();
    }



    /// <summary>
    /// Passes the stored value to every currently spawned item.
    /// </summary>
    private void FreshItemMagSelect() {
        DynamicEquipBagItem dynamicEquipBagItem = null;
        int length = this.dynamicItems.Length;
        for (int i = 0; i < length; i++) { 
            dynamicEquipBagItem = this.dynamicItems[i] as DynamicEquipBagItem;
            dynamicEquipBagItem.SetItemSelect(mSelectMagBaseEquip);
        }
    }

    private void FreshItemSelect() { 
        DynamicEquipBagItem dynamicEquipBagItem = null;
        int length = this.dynamicItems.Length;
        for (int i = 0; i < length; i++) { 
            dynamicEquipBagItem = this.dynamicItems[i] as DynamicEquipBagItem;
            dynamicEquipBagItem.SetItemSelect(mSelectBaseEquip);
        }
    }


}
