/*
 * Shows the sweep count, the pet's name and one pooled row per sweep record, then asks the grid to
 * lay out again. Dispose removes the given level-up delegate from each row that was spawned.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetPveSweepResultWindow : UIBasePane
{
    public UIButton closeBtn;
    public UILabel sweepTimes;
    public UILabel petName;
    public UIPrefabPool itemPool;
    public UIGridPlusComp container;

    List<PetPveSweepItem> sweepItems = new List<PetPveSweepItem>();

    public void SetData(Pet pet, List<SweapOneInfo> infos,ExpGrowAniProgressBar.OnGetCurrentLevelUpExpHandler onGetCurrentLevelUpExpHandler)
	{
        sweepTimes.text = string.Format(LanguageMgr.languageData.petPve_sweep, infos.Count);
        petName.text = pet.mName;
        petName.color = CardUtil.GetPetCardTextColor(pet.mQua);

        // The pool resizes sweepItems to infos.Count; the loop below stops at the first null
        // record, which leaves later rows unfilled.
        itemPool.SetSpawnCount<PetPveSweepItem>(infos.Count, ref sweepItems);
        for (int i = 0; i < sweepItems.Count; i++)
        {
            if (infos[i] != null)
            {
                sweepItems[i].onGetCurrentLevelUpExpHandler = onGetCurrentLevelUpExpHandler;
                // Rows are numbered from 1, and only the row whose number equals sweepItems.Count
                // gets the bottom sprite; with 3 records, row 3 shows it.
                sweepItems[i].SetData(infos[i], pet, (i + 1), (i + 1) == sweepItems.Count ? true : false);
            }
            else
            {
                break;
            }
        }
        // Marks the grid to lay out again after the row count has changed.
        container.repositionNow = true;
    }

    public void Dispose(ExpGrowAniProgressBar.OnGetCurrentLevelUpExpHandler onGetCurrentLevelUpExpHandler)
    {
        for (int i = 0; i < sweepItems.Count; i++)
        {
            sweepItems[i].onGetCurrentLevelUpExpHandler -= onGetCurrentLevelUpExpHandler;
        }
    }
}
