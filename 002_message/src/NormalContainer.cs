using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The equipment strengthening panel below its level limit: the level row, then one row per
/// attribute with its value now and its value after the next level.
/// </summary>
public class NormalContainer : MonoBehaviour
{
    public UIPrefabPool itemPrefabPool;
    public UIPrefabPool afterItemPrefabPool;
    public UIGridPlusComp grid;
    public AttributeItem levelItem;

    private List<AttributeItem> mItems = new List<AttributeItem>();
    private List<AttributeItem> mAfterItems = new List<AttributeItem>();
    private int mLevel;

    public void SetData(List<EquipShowAttrValue> attriList, int level)
    {
        mLevel = level;
        levelItem.SetData(LanguageMgr.languageData.com_levelLabel, level.ToString());
        itemPrefabPool.SetSpawnCount<AttributeItem>(attriList.Count, ref mItems);
        afterItemPrefabPool.SetSpawnCount<AttributeItem>(attriList.Count, ref mAfterItems);
        for (int i = 0; i < attriList.Count; i++)
        {
            GeneralsEffectType type = attriList[i].mAttrType;
            mItems[i].AttrType = type;
            mItems[i].AttrValue = attriList[i].mCurValue;
            mItems[i].SetData(ModuleUtility.GetGeneralEffectNameShowStr(type), ModuleUtility.GetGeneralEffectValueShowStr(type, attriList[i].mCurValue, false));
            mAfterItems[i].AttrType = type;
            mAfterItems[i].AttrValue = attriList[i].mAfterValue;
            mAfterItems[i].SetData(ModuleUtility.GetGeneralEffectNameShowStr(type), ModuleUtility.GetGeneralEffectValueShowStr(type, attriList[i].mAfterValue, false));
        }
        grid.repositionNow = true;
    }

    /// <summary>
    /// Steps the shown level and current values up by one strengthening result while its animation
    /// plays.
    /// </summary>
    public void RefreshAttrValue(int upCount, List<AttrShowAddValue> addValues)
    {
        mLevel += upCount;
        levelItem.RefreshValue(mLevel.ToString());
        for (int i = 0; i < mItems.Count; i++)
        {
            for (int j = 0; j < addValues.Count; j++)
            {
                if (addValues[j].mAttrType == mItems[i].AttrType)
                {
                    mItems[i].AttrValue += addValues[j].mAddValue;
                    mItems[i].RefreshValue(ModuleUtility.GetGeneralEffectValueShowStr(mItems[i].AttrType, mItems[i].AttrValue, false));
                }
            }
        }
    }
}
