/*
 * Opens the won-snatch view from the snatch module's finish reply. The handler keeps the rival,
 * the silver and exp, the drawn reward and the taken piece, then activates the view. OnOpenView
 * turns the single reward into head-item data through CardLogicController and routes reward clicks
 * to it. It registers on the same module callback as TreasurCarbonFaileController, by plain
 * assignment, so whichever controller registered last receives the reply.
 */
using System.Collections.Generic;

/// <summary>
/// The won treasure snatch: when the finish reply comes, its rewards and the piece taken are kept
/// and the view opens on them; back returns to the snatching.
/// </summary>
public class TreasurCarbonResultController : GameUIController
{
    private SnatchTreasureTarget mOpp;
    private MatchOnceAddInfo mExp;
    private ResourceRewardInfo mGetRewards;
    private TreasureItem mGetChip;

    public void RegistCallback()
    {
        GetGameModule<ISnatchTreasure>().mOnFinishSnatchTreasureChallengeCB = OnFinishSnatchTreasureHandler;
    }

    public void UnRegistCallback()
    {
        GetGameModule<ISnatchTreasure>().mOnFinishSnatchTreasureChallengeCB -= OnFinishSnatchTreasureHandler;
    }

    protected override void OnOpenView()
    {
        TreasurCarbonResultWindow window = GameView<TreasurCarbonResultWindow>();
        CardLogicController cardLogic = GetController<CardLogicController>(GameViewTag.cardLogic);
        window.onGameSmallHeadItemClickHandler = cardLogic.HandleClickSmallItem;
        // The window needs a list. A missing reward is left out, so an empty list is passed
        // instead of one holding a null entry.
        List<ResourceRewardInfo> rewards = new List<ResourceRewardInfo>();
        if (mGetRewards != null)
        {
            rewards.Add(mGetRewards);
        }
        window.SetData(mOpp, mExp, cardLogic.GetRewardsListVO(rewards), mGetChip);
        EventDelegate.Set(window.backBtn.onClick, OnClickBack);
    }

    protected override void OnCloseView()
    {
        EventDelegate.Remove(GameView<TreasurCarbonResultWindow>().backBtn.onClick, OnClickBack);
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
        mExp = exp;
        // The win flag, show_rewards and levInfo are not kept; only this one drawn reward reaches
        // the window.
        mGetRewards = get_rewards;
        mGetChip = getChip;
        SetViewActive(true);
    }

    private void OnClickBack()
    {
        LobbyStateParam param = new LobbyStateParam();
        param.ViewTag = GameViewTag.treasureCarbon;
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
    }
}
