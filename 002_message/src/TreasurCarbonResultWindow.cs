using System.Collections.Generic;

/// <summary>
/// The won treasure snatch: the rival beaten, the silver and exp the fight gave, the reward drawn,
/// the fragment taken (or that none was), and the way back to the snatching.
/// </summary>
public class TreasurCarbonResultWindow : UIBasePane
{
    public UILabel targetNameLabel;
    public UILabel addSliverLabel;
    public UILabel addExpLabel;
    public UILabel chipLabel;
    public UIPrefabPool rewardPool;
    public UIButton backBtn;

    public GameSmallHeadItem.OnGameSmallHeadItemClick onGameSmallHeadItemClickHandler;

    private List<GameSmallHeadItem> mRewardItems = new List<GameSmallHeadItem>();

    public void SetData(SnatchTreasureTarget opp, MatchOnceAddInfo exp, List<GameSmallHeadItemVO> rewards, TreasureItem chip)
    {
        targetNameLabel.text = opp != null ? opp.mName : string.Empty;
        addSliverLabel.text = "+" + exp.mAddSilver;
        addExpLabel.text = "+" + exp.mAddExp;
        chipLabel.text = chip != null ? chip.mName + LanguageMgr.languageData.chipStr : LanguageMgr.languageData.treasureCarbon_noSnatchChip;
        rewardPool.SetSpawnCount<GameSmallHeadItem>(rewards.Count, ref mRewardItems);
        for (int i = 0; i < rewards.Count; i++)
        {
            mRewardItems[i].SetData(rewards[i], onGameSmallHeadItemClickHandler, true);
        }
    }
}
