/*
 * One cell in the sell list. SetData stores the item, pulls a card from the pool, passes on the
 * click handler, shows the unit price and sets the type badge. The selection and disable hooks
 * keep the card state, the select marker and the grey-out in step. SetData must run before
 * SetSelect or a disable, because both write to the card it creates.
 */
using UnityEngine;
using UnityEngine.UI;

public class SalePropBagItem : UISelectItem
{
    public UIPrefabPool baseTallPool;
    public GameResourceItem resItem;

    public UISprite selectSignSpr;
    public UILabel itemCountLable;

    public GameObject selectBoxGameObject;
    public GeneralBaseTallCardItem.OnClickItemHandler onClickItemHandler;

    PropItemVO mPropItemVO;
    public PropItemVO propItemVO
    {
        get
        {
            return mPropItemVO;
        }
    }

	public UIPaintAllWidgets paint;

	public UISprite signBg;
	public UISprite singSpr;

    //装备图标模型
    GeneralBaseTallCardItem mBaseItem;
    public void SetData(PropItemVO propItemVO)
    {
        mPropItemVO = propItemVO;
        // The count label is hidden even though its text is set below, so the cell shows the price
        // but not the count.
        NGUITools.SetActive(itemCountLable.gameObject, false);
        NGUITools.SetActive(selectBoxGameObject.gameObject, true);
         
        mBaseItem = baseTallPool.SetSpawnCount<GeneralBaseTallCardItem>();
        mBaseItem.onClickItemHandler = onClickItemHandler;
        // The card stays clickable when selected, so a second tap can reach onClickItemHandler.
        mBaseItem.disableWhenSelected = false;
        resItem.SetData(propItemVO.mUnitPrice, -1);
        itemCountLable.text = propItemVO.mCount.ToString();
        mBaseItem.cardState = GeneralBaseTallCardItem.CardState.item;
        mBaseItem.SetData(propItemVO, propItemVO.mName, propItemVO.mStar, propItemVO.mQuality, propItemVO.mHeadUrl, "UI/ItemIcon/");
		ShowSignFlag ();
    }

	void ShowSignFlag()
	{
		// Only IT_FamousGeneralReward and IT_PetMood get a badge, and the sprite is picked from
		// those two types; all other items hide it.
		if (mPropItemVO.mItemType == ItemType.IT_FamousGeneralReward || mPropItemVO.mItemType == ItemType.IT_PetMood) {
			NGUITools.SetActive(signBg.gameObject,true);
			singSpr.spriteName = mPropItemVO.mItemType != ItemType.IT_PetMood ? "lihetubiao" : "chongwutubiao";
		} else {
			NGUITools.SetActive(signBg.gameObject,false);
		}
	}

    override protected void OnSelecedHandler(bool select)
    {
        base.OnSelecedHandler(select);
        NGUITools.SetActive(selectSignSpr.gameObject, select);
		// Widgets are repainted after the marker changes so that an earlier grey-out does not
		// stay.
		paint.ResetAllWidget ();
    }

    public void SetSelect(bool select)
    {
        mBaseItem.state = select == false ? UISelectItem.State.normal : UISelectItem.State.selected;
    }

    protected override void OnDisableHandler()
    {
        base.OnDisableHandler();
        mBaseItem.state = UISelectItem.State.disable;
		// A disabled cell sets its card to disable and greys all widgets; OnSelecedHandler's
		// ResetAllWidget undoes the grey.
		paint.GrayAllWidgets ();
    }
}
