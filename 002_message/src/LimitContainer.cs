/*
 * Fills a limit panel with a level row followed by one pooled AttributeItem per attribute.
 * ModuleUtility supplies the name and value text for each attribute, and the grid is flagged to
 * reposition afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class LimitContainer : MonoBehaviour
{
    public UIPrefabPool itemPrefabPool;
    public UIGridPlusComp grid;
    /// <summary>
    /// 等级
    /// </summary>
    public AttributeItem levelItem;

    public void SetData(List<EquipShowAttrValue> attriList,int level)
    {
        levelItem.SetData(LanguageMgr.languageData.com_levelLabel,level.ToString());
        List<AttributeItem> attributeTemplateVoList = new List<AttributeItem>();
        // A new list is built on every call, and the pool fills it to exactly attriList.Count
        // items, so index i pairs each item with attriList[i].
        itemPrefabPool.SetSpawnCount<AttributeItem>(attriList.Count,ref attributeTemplateVoList);
        for (int i = 0; i < attributeTemplateVoList.Count; i++)
        {
          attributeTemplateVoList[i].SetData(ModuleUtility.GetGeneralEffectNameShowStr(attriList[i].mAttrType), ModuleUtility.GetGeneralEffectValueShowStr(attriList[i].mAttrType,attriList[i].mCurValue, false));
        }
        grid.repositionNow = true;
    }
}
