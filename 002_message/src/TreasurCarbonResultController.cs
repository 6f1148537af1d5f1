using System.Collections.Generic;

/// <summary>
/// The won treasure snatch: when the finish reply comes, its rewards and the piece taken are kept
/// and the view opens.
/// </summary>
public class TreasurCarbonResultController : GameUIController
{
    private SnatchTreasureTarget mOpp;
    private ResourceRewardInfo mGetRewards;
    private List<ResourceRewardInfo> mShowRewards;
    private LevelUpShowInfo mLevInfo;
    private TreasureItem mGetChip;

    public void RegistCallback()
    {
        GetGameModule<ISnatchTreasure>().mOnFinishSnatchTreasureChallengeCB = OnFinishSnatchTreasureHandler;
    }

    public void UnRegistCallback()
    {
        GetGameModule<ISnatchTreasure>().mOnFinishSnatchTreasureChallengeCB -= OnFinishSnatchTreasureHandler;
    }

    private void OnFinishSnatchTreasureHandler(int error_code, int formula_id, int chip_id, SnatchTreasureTarget opp, bool win,
        MatchOnceAddInfo exp, ResourceRewardInfo get_rewards, List<ResourceRewardInfo> show_rewards, LevelUpShowInfo levInfo,
        TreasureItem getChip, long shareReplayId)
    {
        if (error_code != 0)
        {
            ProcessErrorCode(error_code);
            return;
        }
        mOpp = opp;
        mGetRewards = get_rewards;
        mShowRewards = show_rewards;
        mLevInfo = levInfo;
        mGetChip = getChip;
        SetViewActive(true);
    }
}
