/*
 * A bag cell for one item. SetData stores the item, spawns a single head card from baseTallPool
 * and fills it, the count label and the price, and shows a badge for two item types. Selection is
 * shown in two ways: this cell's own selection toggles the tick sprite, while SetSelect sets the
 * head card's state.
 */
using UnityEngine;

public class PropBagItem : UISelectItem
{
    public UIPrefabPool baseTallPool;
    public GameResourceItem resItem;
    public UISprite selectSignSpr;
    public UILabel itemCountLable;
    public GameObject selectBoxGameObject;
    public GeneralBaseTallCardItem.OnClickItemHandler onClickBagItemHeadHandler;
    private GeneralBaseTallCardItem mBaseItem;
    public UISprite signBg;
    public UISprite singSpr;
    PropItemVO mPropItemVO;

    public PropItemVO card
    {
        get { return mPropItemVO; }
    }

    public void SetData(PropItemVO propItemVO)
    {
        mPropItemVO = propItemVO;
        NGUITools.SetActive(itemCountLable.gameObject, true);
        // The select box and the price item are hidden here, though the price is still written to
        // resItem below.
        NGUITools.SetActive(selectBoxGameObject.gameObject, false);
        NGUITools.SetActive(resItem.gameObject, false);
        mBaseItem = baseTallPool.SetSpawnCount<GeneralBaseTallCardItem>();
        // The click handler is passed to the head card as it is at this moment, so
        // onClickBagItemHeadHandler must be set before SetData.
        mBaseItem.onClickItemHandler = onClickBagItemHeadHandler;
        mBaseItem.disableWhenSelected = false;

        resItem.SetData(propItemVO.mUnitPrice);
        itemCountLable.text = propItemVO.mCount.ToString();
        mBaseItem.cardState = GeneralBaseTallCardItem.CardState.item;
        mBaseItem.SetData(propItemVO, propItemVO.mName, propItemVO.mStar, propItemVO.mQuality, propItemVO.mHeadUrl, "UI/ItemIcon/");

        ShowSignFlag();
    }

    void ShowSignFlag()
    {
        if (mPropItemVO.mItemType == ItemType.IT_FamousGeneralReward || mPropItemVO.mItemType == ItemType.IT_PetMood)
        {
            NGUITools.SetActive(signBg.gameObject, true);
            singSpr.spriteName = mPropItemVO.mItemType == ItemType.IT_PetMood ?"chongwutubiao" : "lihetubiao";
        }
        else
        {
            NGUITools.SetActive(signBg.gameObject, false);
        }
    }

    protected override void OnSelecedHandler(bool select)
    {
        base.OnSelecedHandler(select);
        NGUITools.SetActive(selectSignSpr.gameObject, select);
    }

    public void SetSelect(bool select)
    {
        // Requires an earlier SetData call, because mBaseItem is created there.
        mBaseItem.state = select ? State.selected : State.normal;
    }
}
