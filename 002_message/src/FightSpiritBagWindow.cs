/*
 * Bag window that forwards grid data and the selection to the right-hand list panel and detail
 * data to the left panel. It also keeps the count/capacity label, for example "12/50".
 */
using System.Collections;

public class FightSpiritBagWindow : UIBasePane
{
    public UIButton mAddBtn;
    public UIButton getMoreBt;
    public UILabel numLabel;
    public UIScrollBar rightScorllBar;
    /// <summary>
    /// Total from the last SetData, reused by SetBagCapacity when only the capacity changes.
    /// </summary>
    private int curItenCount;

    public GeneralEquipListPanel rightListPanel;
    public FightSpiritBagDetailItem leftDetail;

    public void SetData(ArrayList dataSource, int inBattleCount, GeneralBaseTallCardItem.OnClickItemHandler onClickBagItemHandler, int totalCount, int maxGeneBagCount)
    {
        rightListPanel.SetData(dataSource, inBattleCount, onClickBagItemHandler, totalCount, true, BaseEquipType.BET_FightSpirit);
        curItenCount = totalCount;
        numLabel.text = totalCount + "/" + maxGeneBagCount;
    }

    public void SetEmptyData(int maxGeneBagCount)
    {
        numLabel.text ="0/"+ maxGeneBagCount;
        // The scroll bar is hidden for an empty bag; SetRightItemSelect shows it again.
        NGUITools.SetActive(rightScorllBar.gameObject, false);
        rightListPanel.SetEmpty(true, BaseEquipType.BET_FightSpirit);
        leftDetail.SetEmpty();
    }

    public void SetLeftDetail(FightSpirit mainFightSpirit)
    {
        leftDetail.SetData(mainFightSpirit);
    }

    public void SetRightItemSelect(FightSpirit mainFightSpirit)
    {
        NGUITools.SetActive(rightScorllBar.gameObject, true);
        rightListPanel.SetItemSelect(mainFightSpirit);
    }

    public void Dispose(GeneralBaseTallCardItem.OnClickItemHandler onClickEquipItem)
    {
        rightListPanel.Dispose(onClickEquipItem);
    }

    public void SetBagCapacity(int packageCapacity)
    {
        numLabel.text = curItenCount + "/" + packageCapacity;
    }
}
