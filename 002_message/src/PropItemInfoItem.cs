/*
 * Fills an item detail block, a rich-text name with a count, a description and an icon, from
 * either a bag item or a shop item. The icon object is made from the prefab on the first SetData
 * call and then reused by later calls, so propHeadItem returns null until one of the SetData
 * overloads has run.
 */
using UnityEngine;

public class PropItemInfoItem : MonoBehaviour
{
    public UIRichText itemNameLabel;
    public UILabel desLabel;

    public GameObject propHeadItem_Prefab;
    public GameObject propHeadItemContainer;

    PropHeadItem mPropHeadItem;

    public PropHeadItem propHeadItem
    {
        get
        {
            return mPropHeadItem;
        }
    }
    public void SetData(PropItemVO propItemVO, bool showNum = true)
    {
        itemNameLabel.fontColor = CardUtil.GetCardNameTextColor(propItemVO.mItemType, propItemVO.mStar, propItemVO.mQuality);
        // The name goes in {0}, the count caption in {2} and mTotalCount in {1}, and the count
        // turns red (#FF0000) when it is 0 or below. For example, mTotalCount = 0 shows a red 0.
        itemNameLabel.text = string.Format("<font name='UI/Font/FZDHTJW' size='25'>{0}</font><font size='20' color='#C3A591'>（{2}</font><font name='Arial' size='20' color='{3}'>{1}</font><font size='20' color='#C3A591'>）</font>", propItemVO.mName, propItemVO.mTotalCount, LanguageMgr.languageData.propItemInfo_NumTextDesc, propItemVO.mTotalCount <= 0 ? "#FF0000" : "#C3A591");
        desLabel.text = propItemVO.mDesc;

        if (null == mPropHeadItem)
        {
            GameObject propHeadItem_GameObject = NGUITools.AddChild(propHeadItemContainer, propHeadItem_Prefab);
            mPropHeadItem = propHeadItem_GameObject.GetComponent<PropHeadItem>();
        }

        // showNum is applied before SetData so the icon shows or hides its count on this render.
        mPropHeadItem.isShowNum = showNum;
        mPropHeadItem.SetData(propItemVO, false);

    }

    public void SetData(PropShopItemVO propShopItemVO)
    {
        // The shop overload colours by resourceType, passes an extra 1, and always uses the plain
        // count colour whatever mHaveCount is.
        itemNameLabel.fontColor = CardUtil.GetCardNameTextColor(propShopItemVO.resourceType, propShopItemVO.mStar, propShopItemVO.mQua, 1);
        itemNameLabel.text = string.Format("{0}<font size='20' color='#C3A591'>（{2}</font><font name='Arial' size='20' color='#C3A591'>{1}</font><font size='20' color='#C3A591'>）</font>", propShopItemVO.mName, propShopItemVO.mHaveCount, LanguageMgr.languageData.propItemInfo_NumTextDesc);
        desLabel.text = propShopItemVO.mDesc;

        if (null == mPropHeadItem)
        {
            GameObject propHeadItem_GameObject = NGUITools.AddChild(propHeadItemContainer, propHeadItem_Prefab);
            mPropHeadItem = propHeadItem_GameObject.GetComponent<PropHeadItem>();
        }

        mPropHeadItem.SetData(propShopItemVO);

    }
}
