/*
 * Displays the sale screen for SaleEquipController. SetData switches the list area between the
 * equipment/treasure container and the chip container, sets the hint text and disables confirm.
 * SetSelected then pushes the current selection to the shown container, updates count and total,
 * and enables confirm only when something is selected. SetLeftActive and the SetLeft…Data methods
 * drive the left detail panel per MenuCategory. Both containers are dynamic scroll lists that
 * reapply the stored selection whenever an item is rebound, and SaleGeneralEquipChipItem draws one
 * chip cell.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;


public class SaleEquipWindow : UIBasePane
{
    /// <summary>
    /// Most entries one sale may hold; the controller undoes any selection that would exceed it.
    /// </summary>
    public const int SALE_MAX_NUM = 50;

    public UISelectOneComp menuComp;

    //装备
    public SaleGeneralEquipContainer saleEquipContainer;
    //装备碎片
    public SaleGeneralEquipChipContainer saleEquipChipContainer;
    //选择数量
    public UILabel selectNumLabel;
    //总计
    public GameResourceItem totalResItem;
    //确定出售按钮
    public UIButton confirmBt;
    //根据星级选择
    public UIButton selectByStarBt;
    //操作提示栏
    public UILabel tipLabel;
    //滚动条
    public UIDragScrollView inerSpriteScorll;

    //宝物介绍
    public GameObject leftTreasure;
    public GameObject haveNoTreasure;
    public UIPrefabPool treasureInfoPool;
    private TreasureInfoItem treasureInfo;

    //物品介绍
    public GameObject leftEquip;
    public GameObject haveNoEquip;
    public UIPrefabPool equipInfoPool;
    private EquipCardInfoItem equipInfo;

    public void SetData(ArrayList unInBattleData, string desStr, GeneralBaseTallCardItem.OnClickItemHandler onClickEquipCard)
    {
        // Equipment and treasures share saleEquipContainer, which receives the tab index so
        // rebound items are marked from the matching selection list.
        NGUITools.SetActive(saleEquipContainer.gameObject, true);
        NGUITools.SetActive(saleEquipChipContainer.gameObject, false);
        tipLabel.text = LanguageMgr.languageData.saleBag_clickSelect + desStr;
        confirmBt.isEnabled = false;

        saleEquipContainer.onClickEquipItemHandler = onClickEquipCard;
        saleEquipContainer.selectIndex = menuComp.selectIndex;
        saleEquipContainer.SetGameItemData(unInBattleData);

        // The drag area is pointed at whichever container's scroll view is now visible.
        inerSpriteScorll.scrollView = saleEquipContainer.GetComponent<UIScrollView>();
    }

    /// <summary>
    /// Chip overload; passing null for selectCardVO shows the empty left equipment panel.
    /// </summary>
    public void SetData(ArrayList unInBattleData, GeneralBaseTallCardItem.OnClickItemHandler onClickEquipCard, EquipCardVO selectCardVO)
    {
        NGUITools.SetActive(saleEquipContainer.gameObject, false);
        NGUITools.SetActive(saleEquipChipContainer.gameObject, true);
        tipLabel.text = LanguageMgr.languageData.saleBag_clickSelectChip;
        confirmBt.isEnabled = false;

        saleEquipChipContainer.onClickEquipItem = onClickEquipCard;
        saleEquipChipContainer.SetGameItemData(unInBattleData);
        inerSpriteScorll.scrollView = saleEquipChipContainer.GetComponent<UIScrollView>();
        SetLeftEquipData(selectCardVO, true);
    }

    /// <summary>
    /// The index follows MenuCategory order: 0 equipment, 1 treasure, 2 chips. The treasure case
    /// resets the left side to its placeholder, and the star button is visible only on the
    /// equipment tab.
    /// </summary>
    public void SetLeftActive(int mSelectIndex)
    {
        switch ((MenuCategory)mSelectIndex)
        {
            case MenuCategory.Equip:
                NGUITools.SetActive(leftEquip, true);
                NGUITools.SetActive(leftTreasure, false);
                NGUITools.SetActive(haveNoEquip, true);
                NGUITools.SetActive(selectByStarBt.gameObject, true);
                break;
            case MenuCategory.Treasure:
                NGUITools.SetActive(leftEquip, false);
                NGUITools.SetActive(leftTreasure, true);
                NGUITools.SetActive(haveNoTreasure, true);
                NGUITools.SetActive(treasureInfoPool.gameObject, false);
                NGUITools.SetActive(selectByStarBt.gameObject, false);
                break;
            case MenuCategory.EquipChip:
                NGUITools.SetActive(leftEquip, true);
                NGUITools.SetActive(leftTreasure, false);
                NGUITools.SetActive(selectByStarBt.gameObject, false);
                break;
        }
    }

    public void SetLeftTreasureData(BaseEquip mBaseEquip, TreasureInfoItem.OnGetRefineShowAttrHandler onGetRefineShowAttrHandler, TreasureInfoItem.OnClickBtnHandler onCheckFetterHandler, TreasureInfoItem.GetFetterInfoHandler onGetFetterInfoHandler)
    {
        NGUITools.SetActive(haveNoTreasure, false);
        NGUITools.SetActive(treasureInfoPool.gameObject, true);
        // A handler is assigned only when the returned item has none yet, so an item that already
        // carries handlers keeps them.
        treasureInfo = treasureInfoPool.SetSpawnCount<TreasureInfoItem>();
        if (treasureInfo.onGetRefineShowAttrHandler == null)
        {
            treasureInfo.onGetRefineShowAttrHandler = onGetRefineShowAttrHandler;
        }

        if (treasureInfo.onCheckFetterHandler == null)
        {
            treasureInfo.onCheckFetterHandler = onCheckFetterHandler;
        }

        if (treasureInfo.onGetFetterInforHandler == null)
        {
            treasureInfo.onGetFetterInforHandler = onGetFetterInfoHandler;
        }
        treasureInfo.SetData(mBaseEquip as Treasure, true, false, false);
    }

    /// <summary>
    /// A null card shows the haveNoEquip placeholder and hides the info pool; otherwise the pooled
    /// info item is filled, with isChip passed through.
    /// </summary>
    public void SetLeftEquipData(EquipCardVO equipCardVO, bool isChip = false)
    {
        NGUITools.SetActive(haveNoEquip, equipCardVO == null);
        NGUITools.SetActive(equipInfoPool.gameObject, equipCardVO != null);
        if (equipCardVO != null)
        {
            equipInfo = equipInfoPool.SetSpawnCount<EquipCardInfoItem>();
            equipInfo.SetData(equipCardVO, false, false, false, isChip);
        }
    }

    private void SetConfirmBt(bool state)
    {
        confirmBt.isEnabled = state;
    }

    /// <summary>
    /// Each overload marks the selection in its container, shows the count and total, and enables
    /// confirm only for a non-empty list; the list must not be null.
    /// </summary>
    public void SetSelected(List<PropItemVO> selectItemList, PropItemVO selectPropItemVO, int totalPrice)
    {
        saleEquipChipContainer.SetItemsSelect(selectItemList, selectPropItemVO);
        selectNumLabel.text = selectItemList.Count.ToString();
        totalResItem.SetData(totalPrice);
        SetConfirmBt(selectItemList.Count != 0);
    }

    public void SetSelected(BaseEquip equip, List<Equip> selectItemList, int totalPrice)
    {
        saleEquipContainer.SetItemsSelect(equip, selectItemList);
        selectNumLabel.text = selectItemList.Count.ToString();
        totalResItem.SetData(totalPrice);
        SetConfirmBt(selectItemList.Count != 0);
    }

    public void SetSelected(BaseEquip equip, List<Treasure> selectItemList, int totalPrice)
    {
        saleEquipContainer.SetItemsSelect(equip, selectItemList);
        selectNumLabel.text = selectItemList.Count.ToString();
        totalResItem.SetData(totalPrice);
        SetConfirmBt(selectItemList.Count != 0);
    }

    /// <summary>
    /// Unhooks the click handler that the controller passed to SetData for equipment and treasures.
    /// </summary>
    public void Dispose(GeneralBaseTallCardItem.OnClickItemHandler onClickBagHeroCard)
    {
        saleEquipContainer.onClickEquipItemHandler -= onClickBagHeroCard;
    }
}


/// <summary>
/// Chip list over recycled scroll items; it keeps the controller's selection list and the last
/// clicked entry so each rebound item can be marked.
/// </summary>
public class SaleGeneralEquipChipContainer : UIDynamicScorllComp
{
    public GeneralBaseTallCardItem.OnClickItemHandler onClickEquipItem;
    private PropItemVO mSelectItemVO;
    private List<PropItemVO> mSelectCardsList = new List<PropItemVO>();

    /// <summary>
    /// The click handler is set before the base rebinding, and the selection is reapplied after it,
    /// so a recycled item shows the current selection.
    /// </summary>
    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        DynamicSaleGeneralEquipChipItem mItem = item as DynamicSaleGeneralEquipChipItem;
        mItem.onClickEquipItemHandler = onClickEquipItem;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
        FreshItemSelect();
    }

    public void SetItemsSelect(List<PropItemVO> selectCardsList, PropItemVO vo)
    {
        // Stores the list reference itself, so later changes the controller makes to that list
        // show up on the next refresh.
        mSelectCardsList = selectCardsList;
        mSelectItemVO = vo;
        FreshItemSelect();
    }

    private void FreshItemSelect()
    {
        DynamicSaleGeneralEquipChipItem mItem;
        foreach (UIDynamicScrollItem tmpItem in dynamicItems)
        {
            mItem = (DynamicSaleGeneralEquipChipItem)tmpItem;
            mItem.SetItemSelect(mSelectCardsList, mSelectItemVO);
        }
    }
}

/// <summary>
/// One chip cell: a pooled card plus a type icon, a count, a unit price and a selection sign.
/// </summary>
public class SaleGeneralEquipChipItem : UISelectItem
{
    public UISprite equipTypeSprite;
    public UILabel countLabel;
    public GameObject selectSignSpr;
    public UILabel sellPriceLabel;
    public UIPrefabPool prefabPool;
    public GeneralBaseTallCardItem.OnClickItemHandler onClickItemHandler;
    private GeneralBaseTallCardItem mBaseItem;
    public UIPaintAllWidgets paint;
    private PropItemVO mPropItemVO;

    public PropItemVO propItemVO
    {
        get { return mPropItemVO; }
    }

    /// <summary>
    /// Fills the cell from a PropItemVO. onClickItemHandler is copied to the inner card here, so it
    /// must be set before SetData to take effect.
    /// </summary>
    public void SetData(PropItemVO propItemVO)
    {
        mPropItemVO = propItemVO;
        mBaseItem = prefabPool.SetSpawnCount<GeneralBaseTallCardItem>();
        mBaseItem.disableWhenSelected = false;
        equipTypeSprite.spriteName = CardUtil.GetEquipTypeIcon(propItemVO.equipType);
        countLabel.text = propItemVO.mCount.ToString();
        sellPriceLabel.text = propItemVO.mUnitPrice.ToString();
        mBaseItem.SetData(propItemVO, propItemVO.mName, propItemVO.mStar, propItemVO.mQuality, propItemVO.mHeadUrl, CardHeadUtil.ConvertTypeToPath(propItemVO.mItemType), propItemVO.isNew, -1, true, true, CardType.CT_EquipChip);
        mBaseItem.onClickItemHandler = onClickItemHandler;
    }

    #region 按钮事件

    /// <summary>
    /// Selecting shows or hides the sign and resets widget painting; disabling sets the inner card
    /// to disable and grays all widgets.
    /// </summary>
    protected override void OnSelecedHandler(bool select)
    {
        base.OnSelecedHandler(select);
        NGUITools.SetActive(selectSignSpr.gameObject, select);
        paint.ResetAllWidget();
    }

    /// <summary>
    /// Mirrors selection onto the inner card as pressed or normal.
    /// </summary>
    public void SetBaseItemSelect(bool select)
    {
        mBaseItem.state = select ? UISelectItem.State.pressed : UISelectItem.State.normal;
    }

    protected override void OnDisableHandler()
    {
        base.OnDisableHandler();
        mBaseItem.state = UISelectItem.State.disable;
        paint.GrayAllWidgets();
    }

    #endregion
}

/// <summary>
/// Equipment and treasure list over recycled scroll items. It holds one selection list per kind
/// plus the last clicked card, and the tab index decides which list marks rebound items.
/// </summary>
public class SaleGeneralEquipContainer : UIDynamicScorllComp
{
    public GeneralBaseTallCardItem.OnClickItemHandler onClickEquipItemHandler;
    private BaseEquip baseEquip;
    private int mSelectIndex;
    public int selectIndex
    {
        set
        {
            mSelectIndex = value;
        }
    }
    private List<Equip> mSelectEquipList = new List<Equip>();
    private List<Treasure> mSelectTreasureList = new List<Treasure>();

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        DynamicSaleGeneralEquipItem mItem = item as DynamicSaleGeneralEquipItem;
        mItem.onClickEquipItemHandler = onClickEquipItemHandler;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
        FreshItemSelect(mSelectIndex);
    }

    /// <summary>
    /// Equipment overload: stores the list reference and refreshes marks as equipment.
    /// </summary>
    public void SetItemsSelect(BaseEquip card, List<Equip> selectCardsList)
    {
        baseEquip = card;
        mSelectEquipList = selectCardsList;
        FreshItemSelect(0);
    }

    /// <summary>
    /// Index 0 marks items against the equipment selection and 1 against the treasure selection;
    /// any other index changes nothing.
    /// </summary>
    private void FreshItemSelect(int index)
    {
        switch ((MenuCategory)index)
        {
            case MenuCategory.Equip:
                for (int i = 0; i < 2; i++)
                {
                    (dynamicItems[i] as DynamicSaleGeneralEquipItem).SetItemSelect(baseEquip, mSelectEquipList);
                }
                break;
            case MenuCategory.Treasure:
                for (int i = 0; i < 2; i++)
                {
                    (dynamicItems[i] as DynamicSaleGeneralEquipItem).SetItemSelect(baseEquip, mSelectTreasureList);
                }
                break;
        }
    }

    /// <summary>
    /// Treasure overload: stores the list reference and refreshes marks with index 1.
    /// </summary>
    public void SetItemsSelect(BaseEquip card, List<Treasure> selectCardsList)
    {
        baseEquip = card;
        mSelectTreasureList = selectCardsList;
        FreshItemSelect(1);
    }

}

/// <summary>
/// The sale screen's tabs, in the order of the controller's tab indexes.
/// </summary>
public enum MenuCategory
{
    Equip,
    Treasure,
    EquipChip,
}
