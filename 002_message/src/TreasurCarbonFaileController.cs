using System.Collections.Generic;

/// <summary>
/// The lost treasure snatch: the view opens when the finish reply comes.
/// </summary>
public class TreasurCarbonFaileController : GameUIController
{
    private SnatchTreasureTarget mOpp;
    private List<ResourceRewardInfo> mShowRewards;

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
        mShowRewards = show_rewards;
        SetViewActive(true);
    }
}
