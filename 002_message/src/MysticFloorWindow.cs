/*
 * View for the mystic-floor list: it fills pooled rows from the given floors, shows an empty-state
 * tip when none are left, and displays how many purchases remain today. Dispose passes the
 * callbacks back to every row so each one can drop them.
 */
using UnityEngine;
using System.Collections.Generic;
using Spark;

public class MysticFloorWindow : UIBasePane
{
    public UIButton btnClosed;

    public UIButton btnBuyMysticFloor;
    public UIRichText buyNumText;

    public UILabel emptyTips;
    public UIGridPlusComp grid;
    public UIPrefabPool prefabPool;

    /// <summary>
    /// The rows come from prefabPool, and SetSpawnCount resizes this list to the floor count on
    /// each SetData.
    /// </summary>
    List<MysticFloorItem> mysticFloorItems = new List<MysticFloorItem>();

    public void SetData(List<TowerMysticFloor> towerMysticFloors, int oneDayCanBuyNum, int alreadyBuyNum, MysticFloorItem.OnChallengeMysticFloor onChallengeMysticFloor, UITimeCountDownLabel.OnTimeCountFinishHandler onTimeCountFinishHandler)
    {
        // The empty tip is visible only when the list has no floors.
        NGUITools.SetActive(emptyTips.gameObject, towerMysticFloors.Count < 1);
        // Purchases left are clamped at 0, so a bought count above the daily limit never shows a
        // negative number; NumHtml wraps the value in green rich text.
        buyNumText.text = string.Format(LanguageMgr.languageData.tower_canBuyDesc, NumHtml(Mathf.Max(0, oneDayCanBuyNum - alreadyBuyNum)));
        prefabPool.SetSpawnCount(towerMysticFloors.Count, ref mysticFloorItems);
        for (int i = 0; i < towerMysticFloors.Count; i++)
        {
            // Makes a drag on a row scroll the list; AddMissingComponent leaves rows that already
            // have this component unchanged.
            NGUITools.AddMissingComponent<UIDragScrollView>(mysticFloorItems[i].gameObject);
            mysticFloorItems[i].SetData(towerMysticFloors[i], onChallengeMysticFloor, onTimeCountFinishHandler);
        }
        grid.repositionNow = true;
    }

    string NumHtml(int num) 
    {
        return "<font name='Arial' size='20' color='#48ff00'>" + num + "</font>"; 
    }

    public void Dispose(MysticFloorItem.OnChallengeMysticFloor onChallengeMysticFloor, UITimeCountDownLabel.OnTimeCountFinishHandler onTimeCountFinishHandler) 
    {
        for (int i = 0; i < mysticFloorItems.Count; i++)
        {
            mysticFloorItems[i].Dispose(onChallengeMysticFloor, onTimeCountFinishHandler);
        }
    }
}
