/*
 * Lays out the equip and treasure picker: a tab menu, a right-hand list panel, and a left detail
 * area with one side for equips and one for treasures. SetData chooses the tip text and list type
 * by tab index. SetLeftActive resets the left side to its empty placeholder, and the
 * SetLeft...Data methods replace that placeholder with a pooled detail item. Indexes other than 0
 * and 1 leave the list and the tip text untouched.
 */
using UnityEngine;
using System.Collections;

public class SelectEquipWindow : UIBasePane
{
    /// <summary>
    /// 菜单
    /// </summary>
    public UISelectOneComp menuComp;

    public GeneralEquipListPanel mgeneralEquipListPanel;
    #region 组件
    /**宝物容器 */
    public GameObject leftTreasure;
    public GameObject haveNoTreasure;
    public UIPrefabPool treasureInfoPool;
    private TreasureInfoItem treasureInfo;
    /**装备容器 */
    public GameObject leftEquip;
    public GameObject haveNoEquip;
    public UIPrefabPool equipInfoPool;
    private EquipCardInfoItem equipInfo;

    //提示
    public UILabel tipLabel;
    #endregion

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="dataSource"></param>
    /// <param name="totalCount"></param>
    /// <param name="index"></param>
    public void SetData(ArrayList dataSource,int inBattleCount, int totalCount, int index, GeneralBaseTallCardItem.OnClickItemHandler onClickBagHeroCard)
    {
        switch (index)
        {
            case 0://装备
                tipLabel.text = LanguageMgr.languageData.equipSelect_tipLabel;
                mgeneralEquipListPanel.SetData(dataSource, inBattleCount, onClickBagHeroCard, totalCount, true, BaseEquipType.BET_Equip);
                break;
            case 1://宝物
				tipLabel.text = LanguageMgr.languageData.treasureSelect_tipLabel;
                mgeneralEquipListPanel.SetData(dataSource, inBattleCount, onClickBagHeroCard, totalCount, true, BaseEquipType.BET_Treasure);
                break;
        }
    }

    /// <summary>
    /// Shows the side for the given tab with its empty placeholder and hides the detail pool until
    /// an item is chosen; index 2 hides both sides.
    /// </summary>
    public void SetLeftActive(int index)
    {
        switch (index)
        {
            case 0://装备
                NGUITools.SetActive(leftEquip, true);
                NGUITools.SetActive(leftTreasure, false);
                NGUITools.SetActive(haveNoEquip, true);
                NGUITools.SetActive(equipInfoPool.gameObject, false);
                break;
            case 1://宝物
                NGUITools.SetActive(leftEquip, false);
                NGUITools.SetActive(leftTreasure, true);
                NGUITools.SetActive(haveNoTreasure, true);
                NGUITools.SetActive(treasureInfoPool.gameObject, false);
                break;
            case 2://武器
                NGUITools.SetActive(leftEquip, false);
                NGUITools.SetActive(leftTreasure, false);
                break;
        }
    }

    public void SetLeftTreasureData(BaseEquip baseEquip, TreasureInfoItem.OnGetRefineShowAttrHandler onGetRefineShowAttrHandler,
        TreasureInfoItem.OnClickBtnHandler onClickEquipBtnHandler,TreasureInfoItem.OnClickBtnHandler onCheckFetterHandler
        , TreasureInfoItem.GetFetterInfoHandler onGetFetterInfoHandler)
    {
        NGUITools.SetActive(haveNoTreasure, false);
        NGUITools.SetActive(treasureInfoPool.gameObject, true);
        // The pool is asked for an item on every call, unlike the equip side, which keeps its
        // first item.
        treasureInfo = treasureInfoPool.SetSpawnCount<TreasureInfoItem>();
        // For an equip, the pool is shown but nothing is filled in.
        switch (baseEquip.GetEquipType())
        {
            case BaseEquipType.BET_Equip:
                break;
            case BaseEquipType.BET_Treasure:
                // Handlers are assigned only while empty, so whichever handlers reach that item
                // first stay on it.
                if (treasureInfo.onGetRefineShowAttrHandler == null)
                {
                    treasureInfo.onGetRefineShowAttrHandler = onGetRefineShowAttrHandler;
                }
                if (treasureInfo.onEquipBtnHandler == null)
                {
                    treasureInfo.onEquipBtnHandler = onClickEquipBtnHandler;
                }
                if (treasureInfo.onCheckFetterHandler == null)
                {
                    treasureInfo.onCheckFetterHandler = onCheckFetterHandler;
                }
                if (treasureInfo.onGetFetterInforHandler == null)
                {
                    treasureInfo.onGetFetterInforHandler = onGetFetterInfoHandler;
                }
                treasureInfo.SetData(baseEquip as Treasure, true, false, false, false, true);
                break;
        }
    }

    public void SetLeftEquipData(BaseEquip baseEquip,EquipCardInfoItem.OnClickEquipHandler onClickEquipBtnHandler)
    {
        NGUITools.SetActive(haveNoEquip, false);
        NGUITools.SetActive(equipInfoPool.gameObject, true);
        // The detail item is requested from the pool only on the first call and reused afterwards.
        if (null == equipInfo)
        {
            equipInfo = equipInfoPool.SetSpawnCount<EquipCardInfoItem>();
        }
        // As on the treasure side, only the first handler passed is kept.
        if (equipInfo.onEquipHandler == null)
        {
            equipInfo.onEquipHandler = onClickEquipBtnHandler;
        }
        //临时创建一个用于展示属性的card
        equipInfo.SetData(EquipCardUtil.CreateEquipCard(baseEquip as Equip),false,false, true, false); 
    }

    /// <summary>
    /// Forwards the selection to the list panel; the controller passes null after each reload.
    /// </summary>
    public void SetRightItemSelect(BaseEquip selectBaseEquip)
    {
        mgeneralEquipListPanel.SetItemSelect(selectBaseEquip);
    }

    /// <summary>
    /// 销毁
    /// </summary>
    /// <param name="onClickBagHeroCard"></param>
    public void Dispose(GeneralBaseTallCardItem.OnClickItemHandler onClickBagHeroCard)
    {
        // Passes the click handler along so the list panel can remove it.
        mgeneralEquipListPanel.Dispose(onClickBagHeroCard);
    }
}
