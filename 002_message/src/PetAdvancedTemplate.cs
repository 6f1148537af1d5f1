/*
 * Serialized advancement cost rows: the required level, silver and item costs to reach an
 * advancement level for a given quality.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PetAdvancedCostItemInfo
{
    public PetAvancedCostItemType mCostType;
    public int mItemTemplateId;
    public int mCostCount;
}
[System.Serializable]
public class PetAdvancedTemplate {
    public int mQua;
    public int mAdvancedLevel;
    public int mNeedLevel;
    public int mCostSilver;
    public List<PetAdvancedCostItemInfo> mCostItems = new List<PetAdvancedCostItemInfo>();
}
