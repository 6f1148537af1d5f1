/*
 * Holds fixed refine return amounts: one refine-stone count for treasures, plus tables keyed by
 * quality for equipment wash stones and general soul jade. Init must run before any getter,
 * because the tables stay null until then.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefineFurnaceConfig
{
    private int mTreasureRefineBaseRefineStoneCount = 0;
    private Dictionary<int, int> mEquipRefineBaseWashStone = null;
    private Dictionary<int, int> mGeneralRefineBaseSoulJade = null;

    public void Init()
    {
        mTreasureRefineBaseRefineStoneCount = 1;
        mEquipRefineBaseWashStone = new Dictionary<int, int>();
        mEquipRefineBaseWashStone.Add(16, 50);
        mEquipRefineBaseWashStone.Add(12, 20);
        mEquipRefineBaseWashStone.Add(6, 2);
        mGeneralRefineBaseSoulJade = new Dictionary<int, int>();
        mGeneralRefineBaseSoulJade.Add(13, 3750);
        mGeneralRefineBaseSoulJade.Add(12, 650);
        mGeneralRefineBaseSoulJade.Add(10, 65);
        mGeneralRefineBaseSoulJade.Add(8, 65);
    }

    /// <summary>
    /// Looks up soul jade by quality, and a quality missing from the table gives 0. For example, 12
    /// gives 650 while 11 gives 0.
    /// </summary>
    public int GetGeneralBaseBackJadeCount(int qua)
    {
        if (mGeneralRefineBaseSoulJade.ContainsKey(qua))
            return mGeneralRefineBaseSoulJade[qua];
        return 0;
    }

    public int GetEquipBaseBackWashStoneCount(int qua)
    {
        if (mEquipRefineBaseWashStone.ContainsKey(qua))
            return mEquipRefineBaseWashStone[qua];
        return 0;
    }

    public int GetTreasureBaseBackRefineStoneCount()
    {
        return mTreasureRefineBaseRefineStoneCount;
    }
}
