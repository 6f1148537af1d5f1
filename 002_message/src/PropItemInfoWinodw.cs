/*
 * Left-hand detail pane of the prop bag. It shows which buttons apply to the selected item, the
 * action label from PropItemCommon, a card icon from a pool, the total count and the description.
 * SetEmptyData switches between the "no item" view and the item view.
 */
using UnityEngine;
using UnityEngine.UI;
using ArtSharedDll;

public class PropItemInfoWinodw : UIBasePane
{
    GeneralBaseTallCardItem mGeneralBaseTallCardItem;
    public UILabel mPropItemNumberLable;

    public UIButton applyButton;
    public UIButton ConfirmButton;
    public UIRichText mUIRichText;

    public GameObject noPropItem;
    public GameObject itemContainerObj;

    public UIPrefabPool generalEqualItemPool;
    public UILabel btnName;

    public void SetData(PropItemVO propItemVO)
    {
        // Only these four use types get the use button; IUT_NoUse is among them, so a no-use item
        // shows both this button and the confirm button below.
        if (propItemVO.mUseType == ItemUseType.IUT_AddResource || propItemVO.mUseType == ItemUseType.IUT_NoUse || propItemVO.mUseType == ItemUseType.IUT_TreasureBoxKey || propItemVO.mUseType == ItemUseType.IUT_SelectRewardBox)
        {
            //使用按钮
            NGUITools.SetActive(applyButton.gameObject, true);
        }
        else
        {
            //不显示使用按钮
            NGUITools.SetActive(applyButton.gameObject, false);
        }

        btnName.text = PropItemCommon.GetBtnName(propItemVO);

        NGUITools.SetActive(ConfirmButton.gameObject, propItemVO.mUseType == ItemUseType.IUT_NoUse);

        // The card is fetched again from the pool on each SetData call instead of being kept from
        // an earlier one.
        mGeneralBaseTallCardItem = generalEqualItemPool.SetSpawnCount<GeneralBaseTallCardItem>();
        mGeneralBaseTallCardItem.cardState = GeneralBaseTallCardItem.CardState.item;
        mGeneralBaseTallCardItem.SetData(propItemVO, propItemVO.mName, propItemVO.mStar, propItemVO.mQuality, propItemVO.mHeadUrl, "UI/ItemIcon/", false, -1, true, true);

        mPropItemNumberLable.text = propItemVO.mTotalCount.ToString();
        mUIRichText.text = propItemVO.mDesc;

        // Turning off the collider stops NGUI clicks on this preview card.
        mGeneralBaseTallCardItem.GetComponent<BoxCollider>().enabled = false;
    }

    public void SetEmptyData(bool nullItem)
    {
        // The two objects are always set to opposite states, so only one view is visible.
        NGUITools.SetActive(noPropItem, nullItem);
        NGUITools.SetActive(itemContainerObj, !nullItem);

    }
}
