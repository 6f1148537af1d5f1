/// <summary>
/// Builds the display data of a bag stack from an item (or an item template when none is held).
/// </summary>
public static class PropItemVOUtil
{
    /// <summary>
    /// A template not (necessarily) held: count is how many the player has.
    /// </summary>
    public static PropItemVO CreatPropItemVO(ItemTemplate t, int count)
    {
        PropItemVO vo = new PropItemVO();
        FillTemplate(vo, t);
        vo.mCount = count;
        // No stack is involved here, so the shown count and the total count are the same.
        vo.mTotalCount = count;
        // The price covers the whole count; for example, a sell price of 5 with a count of 4 gives
        // 20.
        vo.mSellingPrice = t.mSellMoney * count;
        return vo;
    }

    /// <summary>
    /// One stack (heap) of a held item: count is the size of this stack.
    /// </summary>
    public static PropItemVO CreatPropItemVO(NormalItem item, int count, int heapId)
    {
        PropItemVO vo = CreateFromItem(item, count, heapId);
        vo.mUseType = item.GetItemUseType();
        // A stack cannot offer more uses than it holds, so for example a stack of 3 with 10 usable
        // gives 3.
        vo.mCanUseCount = System.Math.Min(count, item.GetCanUseCount());
        // Boxes and keys point at each other through mHelpId and mHelpTemplateId, so each can name
        // its partner.
        TreasureBoxItem box = item as TreasureBoxItem;
        if (box != null)
        {
            vo.mHelpId = box.mTreasureBoxKeyId;
            vo.mHelpTemplateId = box.mTreasureBoxKeyTemplateId;
        }
        TreasureBoxKeyItem key = item as TreasureBoxKeyItem;
        if (key != null)
        {
            vo.mHelpId = key.mTreasureBoxId;
            vo.mHelpTemplateId = key.mTreasureBoxTemplateId;
        }
        return vo;
    }

    public static PropItemVO CreatPropItemVO(EquipItem item, int count, int heapId)
    {
        PropItemVO vo = CreateFromItem(item, count, heapId);
        vo.mName = item.mName;
        vo.mStar = item.mStar;
        vo.mHeadUrl = item.mHead;
        vo.mQuality = item.mQua;
        vo.mComposeCount = item.GetComposeCount();
        vo.equipType = item.mEquip.mEquipType;
        return vo;
    }

    public static PropItemVO CreatPropItemVO(GeneralsItem item, int count, int heapId)
    {
        PropItemVO vo = CreateFromItem(item, count, heapId);
        vo.mName = item.mName;
        vo.mStar = item.mStar;
        vo.mHeadUrl = item.mHead;
        vo.mQuality = item.mQua;
        vo.mComposeCount = item.GetComposeCount();
        vo.mPos = item.mPos;
        return vo;
    }

    /// <summary>
    /// Quality comes from the caller, and there is no heap id or selling price.
    /// </summary>
    public static PropItemVO CreatPropItemVO(AwakeEquip equip, int quality)
    {
        PropItemVO vo = new PropItemVO();
        vo.mTemplateId = equip.mTemplateId;
        vo.mName = equip.mName;
        vo.mDesc = equip.mDesc;
        vo.mStar = equip.mStar;
        vo.mHeadUrl = equip.mHead;
        vo.mQuality = quality;
        vo.mCount = equip.mCount;
        vo.mTotalCount = equip.mCount;
        return vo;
    }

    private static void FillTemplate(PropItemVO vo, ItemTemplate t)
    {
        vo.mTemplateId = t.mTemplateId;
        vo.mItemType = t.mType;
        vo.mName = t.mName;
        vo.mDesc = t.mDesc;
        vo.mStar = t.mStar;
        vo.mHeadUrl = t.mHead;
        vo.mUnitPrice = t.mSellMoney;
        vo.mOverCount = t.mOverCount;
        vo.mSortHelpWeight = t.mSortId;
        vo.transDesc = t.mLinkDesc;
        vo.transUICode = t.mLinkUI;
    }

    /// <summary>
    /// mCount is the size of this one stack, while mTotalCount is the item's whole count; the
    /// selling price follows the stack size.
    /// </summary>
    private static PropItemVO CreateFromItem(Item item, int count, int heapId)
    {
        PropItemVO vo = new PropItemVO();
        FillTemplate(vo, item.mTemplate);
        vo.mId = item.mId;
        vo.mHeapId = heapId;
        vo.isNew = item.mIsNew;
        vo.mCount = count;
        vo.mTotalCount = item.mCount;
        vo.mSellingPrice = item.mTemplate.mSellMoney * count;
        return vo;
    }
}
