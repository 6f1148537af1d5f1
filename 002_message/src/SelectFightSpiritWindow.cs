/*
 * Thin view for the fight-spirit picker that forwards list data, selection and disposal to the
 * right list panel and the left detail panel. It also keeps a count-over-capacity label.
 */
using UnityEngine;
using System.Collections;

public class SelectFightSpiritWindow : UIBasePane {
    public GeneralEquipListPanel rightListPanel;
    public FightSpiritBagDetailItem leftDetail;
    public UIScrollBar rightScorllBar;
    public UIButton addButton;
    public UIButton goHuntButton;
    public UILabel numLabel;
    /// <summary>
    /// Entry count of the last dataSource, null padding included; SetBagCapacity reuses it.
    /// </summary>
    int curItenCount = 0;
    public void SetData(ArrayList dataSource, int inBattleCount, GeneralBaseTallCardItem.OnClickItemHandler onClickBagItemHandler, int totalCount, bool topShowInBattle,int maxTotal) {
        curItenCount=dataSource.Count;
        // Shows the owner-less count over the bag capacity, for example "4/50".
        numLabel.text= inBattleCount+"/"+maxTotal;
        rightListPanel.SetData(dataSource, inBattleCount, onClickBagItemHandler, totalCount, topShowInBattle,BaseEquipType.BET_FightSpirit);
    }

    /// <summary>
    /// With the default argument the label reads "0/0".
    /// </summary>
    public void SetEmptyData(int maxTotal=0) {
        NGUITools.SetActive(rightScorllBar.gameObject, false);
        numLabel.text = 0 + "/" + maxTotal;
        rightListPanel.SetEmpty(true, BaseEquipType.BET_FightSpirit);
        leftDetail.SetEmpty(true);
    }

    public void SetLeftDetail(FightSpirit mainFightSpirit) {
        leftDetail.SetData(mainFightSpirit);
    }

    public void SetRightItemSelect(FightSpirit mainFightSpirit) {
        // Turns the scroll bar back on, since SetEmptyData hides it.
        NGUITools.SetActive(rightScorllBar.gameObject, true);
        rightListPanel.SetItemSelect(mainFightSpirit);
    }

    public void Dispose(GeneralBaseTallCardItem.OnClickItemHandler onClickEquipItem) {
        rightListPanel.Dispose(onClickEquipItem);
    }

    public void SetBagCapacity(int packageCapacity) {
        numLabel.text = curItenCount + "/" + packageCapacity;
    }
}
