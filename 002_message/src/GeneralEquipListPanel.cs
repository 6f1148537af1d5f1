/*
 * Lays out an equipment list that can be split into a top group and the remaining items, separated
 * by the inbattleObj header. SetData first toggles the empty view and then sets the container's
 * top offset from the header height. It hands the data and click handler to the container and
 * finally places the header by row counts. SetEmpty fills the tip texts per equip type. The
 * SetItemSelect overloads and Dispose forward to the container.
 */
using System.Collections;
using Spark;
using UnityEngine;

public class GeneralEquipListPanel : MonoBehaviour
{
    public UIGridPlusComp cellGrid = null;
    public GeneralEquipContainer generalEquipContainer;
    public GameObject inbattleObj = null;
    public UILabel titleLabel = null;
    public GameObject noItemContainer = null;
    public GameObject bottomAlphaPanel = null;
    public UILabel tipsLabel = null;
    public UILabel descLabel = null;

    /// <summary>
    /// Optional objects are null-checked, but tipsLabel and descLabel are written unchecked
    /// whenever isEmpty is true. An equip type outside the four cases leaves their texts unchanged.
    /// </summary>
    public void SetEmpty(bool isEmpty = true, BaseEquipType equipType = BaseEquipType.BET_Equip)
    {
        if (noItemContainer != null)
        {
            NGUITools.SetActive(noItemContainer.gameObject, isEmpty);
        }

        if (bottomAlphaPanel != null)
        {
            NGUITools.SetActive(bottomAlphaPanel.gameObject, !isEmpty);
        }

        if (generalEquipContainer != null)
        {
            NGUITools.SetActive(this.generalEquipContainer.gameObject, !isEmpty);
            NGUITools.SetActive(this.generalEquipContainer.scrollView.verticalScrollBar.gameObject, !isEmpty);
        }

        if (isEmpty)
        {
            switch (equipType)
            {
                case BaseEquipType.BET_Equip:
                    {
                        this.tipsLabel.text = LanguageMgr.languageData.equip_tipsLabel;
                        this.descLabel.text = LanguageMgr.languageData.equip_descLabel;

                    }
                    break;
                case BaseEquipType.BET_FightSpirit:
                    {
                        this.tipsLabel.text = LanguageMgr.languageData.fightSpirit_tipsLabel;
                        this.descLabel.text = LanguageMgr.languageData.fightSpirit_descLabel;
                    }
                    break;
                case BaseEquipType.BET_MagiceWeapon:
                    {
                        this.tipsLabel.text = LanguageMgr.languageData.magicWC_tipsLabel;
                        this.descLabel.text = LanguageMgr.languageData.magicWC_descLabel;
                    }
                    break;
                case BaseEquipType.BET_Treasure:
                    {
                        this.tipsLabel.text = LanguageMgr.languageData.treasure_tipsLabel;
                        this.descLabel.text = LanguageMgr.languageData.treasure_descLabel;
                    }
                    break;
            }
        }
    }

    public void SetData(ArrayList dataSource, int inTopShowCount, GeneralBaseTallCardItem.OnClickItemHandler onClickEquipItem, int totalCount, bool topShowInBattle = true, BaseEquipType equipType = BaseEquipType.BET_Equip)
    {
        

        // A null dataSource is not handled. An empty one shows the empty view and stops before any
        // layout.
        SetEmpty(dataSource.Count == 0, equipType);
        if (dataSource.Count == 0)
        {
            return;
        }
       //修正是否偏移
       int delt = totalCount - inTopShowCount;

       NGUITools.SetActive(inbattleObj.gameObject, !(delt == 0));
       //获取 上阵 偏移
       float offSetH = NGUIMath.CalculateRelativeWidgetBounds(inbattleObj.transform).size.y;
       //重置 上阵偏移
       if (inTopShowCount == 0)
       {
           // Three offset cases. With no top items, the offset is header height + 18. With all
           // items in the top group, it is 0. In the mixed case it is height + 28; for example, a
           // 40-unit header gives 68.
           this.generalEquipContainer.offTop = (int)offSetH + 18;
       }
       else if (totalCount == inTopShowCount)
       {
           this.generalEquipContainer.offTop = 0;
       }
       else
       {
           this.generalEquipContainer.offTop = (int)offSetH + 28;
       }
       this.generalEquipContainer.topShowInBattle = topShowInBattle;
       //安排偏移位置

       this.generalEquipContainer.itemOffSetY = this.generalEquipContainer.offTop;
       this.generalEquipContainer.onClickBagItemHandler = onClickEquipItem;
       // Binding comes before header placement, and header placement reads offTop in the mixed
       // case.
       this.generalEquipContainer.SetGameItemData(dataSource);

       if (titleLabel != null)
       {
           titleLabel.text = topShowInBattle ? LanguageMgr.languageData.equip_noEquip : LanguageMgr.languageData.equip_haveEquip;
       }
      
       //定位 上阵
       if (inTopShowCount == 0)
       {
           // With no top items, the header sits above the first row. For example, cellHeight 200
           // and header height 40 give 100 + 20 + 13 = 133, then 133 - 156 = -23. The x position
           // is always 168.
           Vector3 inbattlePos = new Vector3(0, cellGrid.cellHeight / 2 + (int)offSetH / 2 + 13);
           inbattleObj.transform.localPosition = new Vector3(168, inbattlePos.y - 156);
       }
       else if (totalCount == inTopShowCount)
       {
           this.generalEquipContainer.offTop = 0;
       }
       else
       {
           // Counts the rows used by the top group. For example, 5 items at 4 per line gives 2
           // rows.
           int count = (int)Mathf.CeilToInt((inTopShowCount * 1.0f / cellGrid.maxPerLine));
           float cellHeight = cellGrid.cellHeight;
           // Continuing the example with offTop 68: -(1 × 200) - 100 - 20 - 13 + 68 = -265, and
           // the final y is -265 - 164 = -429.
           Vector3 inbattlePos = new Vector3(0, -((count - 1) * cellHeight) - (cellHeight / 2) - (int)offSetH / 2 - 13 + this.generalEquipContainer.offTop);
           inbattleObj.transform.localPosition = new Vector3(168, inbattlePos.y - 164);
           LogWrapper.LogInfo("重新计算" + inbattleObj.transform.localPosition);
       }
    }

    public void SetItemSelect(BaseEquip selectBaseEquip)
    {
        generalEquipContainer.SetItemSelect(selectBaseEquip);   
    }

    /// <summary>
    /// Switches the container to magic-weapon selection mode before storing the object. The
    /// BaseEquip overload does not switch the mode back.
    /// </summary>
    public void SetItemSelect(object selectBaseEquip)
    {
        generalEquipContainer.BaseEquipType = BaseEquipType.BET_MagiceWeapon;
        generalEquipContainer.SetItemSelect(selectBaseEquip);
    }

    public void Dispose(GeneralBaseTallCardItem.OnClickItemHandler onClickEquipItem)
    {
        // Removes only the given handler from the delegate, so the caller must pass the same one
        // it gave to SetData.
        generalEquipContainer.onClickBagItemHandler -= onClickEquipItem;
    }


}
