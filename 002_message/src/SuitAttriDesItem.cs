/*
 * Shows one equipment suit bonus tier. It shows the required piece count and then either a single
 * special description or a pooled list of attribute rows, chosen by the first effect's type.
 */
using UnityEngine;
using System.Collections.Generic;

public class SuitAttriDesItem: MonoBehaviour
{
    public UIRichText nameLabel;
    public UIPaintAllWidgets paintWi;
    public UIPrefabPool attrirPool;
    public UIGridPlusComp grid;
    public UILabel specialLabel;

    private List<CardAttributeItem> attriItems = new List<CardAttributeItem>();
    
    public void SetData(EquipSuitEffectGroupInfo info)
    {
        // The need count is wrapped in an Arial font tag inside the localized text.
        nameLabel.text = string.Format(
            LanguageMgr.languageData.equip_equipCount, "<font name='Arial'>" + info.mNeedCount + "</font>");
        AddAtrrShow(info.mEffects,info.mSpecialDes);
        
        paintWi.ResetAllWidget();
    }

    private void AddAtrrShow(List<EquipSuitEffectInfo> attrs,string mSpecialDes)
    {
        // attrs must hold at least one entry, because attrs[0] is read. When the first type lies
        // between HP and SecurityReduce_OrderRearguard, the special text replaces the whole list.
        if (attrs[0].mEffectType >= EquipSuitEffectType.HP 
                && attrs[0].mEffectType <= EquipSuitEffectType.SecurityReduce_OrderRearguard)
        {
            NGUITools.SetActive(specialLabel.gameObject, true);
            NGUITools.SetActive(attrirPool.gameObject, false);
            specialLabel.text = mSpecialDes;
        }
        else
        {
            NGUITools.SetActive(specialLabel.gameObject, false);
            NGUITools.SetActive(attrirPool.gameObject, true);

            int showCount = attrs.Count;

            // The pool is resized to exactly showCount items, and attriItems is filled to match,
            // so the index below stays in range.
            attrirPool.SetSpawnCount<CardAttributeItem>(showCount, ref attriItems);

            EquipSuitEffectInfo attri;
            for (int i = 0; i < showCount; i++)
            {
                attri = attrs[i];
                attriItems[i].SetData(ModuleUtility.GetGeneralEffectNameShowStr(attri.mEffectType),
                    ModuleUtility.GetGeneralEffectValueShowStr(attri.mEffectType, attri.mParam), false, string.Empty);
            }
            // Asks the grid to lay out the rows again after their count changed.
            grid.repositionNow = true;
        }
    }

    public void GrayAllWidget()
    {
        paintWi.GrayAllWidgets();
    }
}
