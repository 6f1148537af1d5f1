/*
 * Plain data record for one bag item, filled elsewhere and read by the bag, confirm and sale
 * views. mTotalCount is the count these views display (red when 0 or below), mCanUseCount seeds
 * the use-amount selector, mUnitPrice is the sale price shown, and transDesc is the text in the
 * normal-use confirm window.
 */
using ArtSharedDll;

public class PropItemVO
{
    public int mCount = 0;//数量
    public int mTotalCount = 0;//总数量
    public int mComposeCount = 0;
    public int mHeapId = 0;
    public int mSortHelpWeight = 0;
    public string mName;
    public string mDesc;
    public bool isNew = false;
    public int mId = 0;
    public int mHelpId = 0;
    public int mHelpTemplateId = 0;
    public int mTemplateId = 0;
    public int mStar = 0;
    public string mHeadUrl;
    public int mUnitPrice = 0;
    public int mSellingPrice = 0;

    public int mCanUseCount = 0;

    public string transDesc;
    public int transUICode = 0;

    public ItemUseType mUseType;
    public ItemType mItemType;

    public GeneralPositionType mPos;
    public EquipType equipType;
    // 新增的属性

    public int mQuality = 0;

    public int mMaxLevel = 0;

    public int mOverCount = 0;
}
