/*
 * Opens a reward dialog. Callers set rewardList, Tittle and, optionally, Content before activating
 * the view. On open, the card logic controller turns the rewards into display entries and also
 * receives small-item clicks, and the close button hides the view.
 */
using System.Collections.Generic;

public class TreasureRewardController : GameUIController
{
    List<ResourceRewardInfo> mRewardList;
    private string tittle = string.Empty;
    private string content = string.Empty;

    public List<ResourceRewardInfo> rewardList
    {
        set { mRewardList = value; }
    }
    public string Tittle
    {
        set { tittle = value; }
    }

    public string Content
    {
        set { content = value; }
        get { return content; }
    }
    protected override void OnOpenView()
    {
        CoverMask(true);
        TreasureRewardWindow mWindow = GameView<TreasureRewardWindow>();
        mWindow.onGameSmallHeadItemClickHandler = GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem;
        // An empty content falls back to a default congratulation text. The fallback is stored in
        // content, so later openings keep it unless Content is set again.
        if (string.IsNullOrEmpty(content))
        {
            content = LanguageMgr.languageData.pveRewardBox_congraAchieve;
        }
        mWindow.SetData(tittle, content, GetController<CardLogicController>(GameViewTag.cardLogic).GetRewardsListVO(mRewardList));
        EventDelegate.Set(mWindow.closeBt.onClick, new EventDelegate.Callback(OnCloseThis));
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        TreasureRewardWindow mWindow = GameView<TreasureRewardWindow>();
        EventDelegate.Remove(mWindow.closeBt.onClick, new EventDelegate.Callback(OnCloseThis));
    }

    void OnCloseThis()
    {
        SetViewActive(false);
    }
}
