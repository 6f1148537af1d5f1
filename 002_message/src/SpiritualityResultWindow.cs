/*
 * Fills the result popup. The title uses the practice count, and the tips label shows only for the
 * 50-practice count. One pooled tile is spawned per reward and given the click handler. Dispose
 * later detaches that handler from every tile.
 */
using UnityEngine;


using System.Collections.Generic;
public class SpiritualityResultWindow : UIBasePane
{
    public UILabel titleLabel;
    public UILabel tipsLabel;
    public UIPrefabPool itemPool;
    public UIGridPlusComp container;
    public UIButton closeBtn;
    public UIButton confirmBtn;
	public void SetData(int practiceCount, System.Collections.Generic.List<FightSpirit> infos, SpiritualityResultItem.OnClickItemHandler onClickItemHandler)
    {
        titleLabel.text = string.Format(LanguageMgr.languageData.spirituality_result_title, practiceCount);
        NGUITools.SetActive(tipsLabel.gameObject, practiceCount == GameConstants.PRACTICE_COUNT_50);
        // SetSpawnCount resizes resultItems to the reward count, so the loop below indexes both
        // lists in step.
        itemPool.SetSpawnCount<SpiritualityResultItem>(infos.Count, ref resultItems);
        for (int i = 0; i < resultItems.Count; i++)
        {
            // A null reward ends the loop, and tiles after it keep their earlier data.
            if(infos[i] != null)
            {
                resultItems[i].onClickItemHandler = onClickItemHandler;
                resultItems[i].SetData(infos[i],onClickItemHandler);
            }
            else
            {
                break;
            }
        }
        container.repositionNow = true;
    }
    List<SpiritualityResultItem> resultItems = new List<SpiritualityResultItem>();
    List<UILabel> menuLabels = new List<UILabel>();
    /// <summary>
    /// Detaches the handler from each spawned tile.
    /// </summary>
    public void Dispose(SpiritualityResultItem.OnClickItemHandler onClickItemHandler)
    {
        for (int i = 0; i < resultItems.Count; i++)
        {
            resultItems[i].onClickItemHandler -= onClickItemHandler;
        }
    }
}
