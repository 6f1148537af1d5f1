/*
 * Shows the reward icons and goal line for one score box. The goal text gets an extra image tag
 * once the reward has been received. The confirm button is shown only while the reward can be
 * claimed, and the other button in every other status. The pooled head items are then filled and
 * the grid is asked to reposition.
 */
using System.Collections.Generic;

public class DailyQuestMessageBox : UIBasePane
{
    public UIPrefabPool cardHeadPool;
    public UIGridPlusComp cardHeadGrid;
    public UIButton takeOnBtn;
    public UIButton confirmBtn;
    public UIButton closeBtn;
    private System.Collections.Generic.List<GameSmallHeadItem> headItems = new System.Collections.Generic.List<GameSmallHeadItem>();
    public UIRichText goalLable;

    //这里是装配物品数据源的方法，因为会经常被修改
    public void SetData(System.Collections.Generic.List<GameSmallHeadItemVO> smllHeadList, int needScore, DailyQuestRewardStatus status, GameSmallHeadItem.OnGameSmallHeadItemClick mOnGameSmallHeadItemClickHandler)
    {
        goalLable.text = string.Format(LanguageMgr.languageData.DailyQuest_box_desc, needScore,
             status == DailyQuestRewardStatus.DQRS_Recived ? "<img name='hasGetSign' ></img>" : string.Empty);
        NGUITools.SetActive(confirmBtn.gameObject, status == DailyQuestRewardStatus.DQRS_CanRecive);
        NGUITools.SetActive(takeOnBtn.gameObject, status != DailyQuestRewardStatus.DQRS_CanRecive);
        // The loop below indexes headItems up to smllHeadList.Count, so it relies on this call
        // leaving one head item for each entry.
        cardHeadPool.SetSpawnCount(smllHeadList.Count, ref headItems);
        for (int i = 0; i < smllHeadList.Count; i++)
        {
            GameSmallHeadItemVO smallHeadItemVO = smllHeadList[i];
            headItems[i].SetData(smallHeadItemVO, mOnGameSmallHeadItemClickHandler, true);
        }
        cardHeadGrid.repositionNow = true;
    }

}
