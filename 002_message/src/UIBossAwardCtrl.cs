/*
 * Controls the world boss end-of-fight reward window. The caller sets endReward before the view
 * opens. On open, the controller masks the screen, binds the exit button and fills the view from
 * endReward, the current boss and the card controller's small-item click handler. On close, it
 * removes the mask and the button binding. Exit simply hides the view.
 */
using System.Collections.Generic;

public class UIBossAwardCtrl : GameUIController
{
    UIBossAwardWnd ui;
    public WorldBossEndAccount endReward;

    protected override void OnOpenView()
    {
        base.OnOpenView();
        CoverMask(true, null);
        ui = GameView<UIBossAwardWnd>();
        // Set replaces any handlers already on the button, so repeated opens do not stack
        // handlers.
        EventDelegate.Set(ui.btExit.onClick, OnClickExit);
        IWorldBoss bossModule = GetGameModule<IWorldBoss>();
        WorldBossRankRewardTemplate mRankReward = GetRankReward(bossModule, bossModule.mRank);
        ui.SetData(endReward, bossModule.mCurWorldBoss, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
    }

    protected override void OnCloseView()
    {
        CoverMask(false, null);
        EventDelegate.Remove(ui.btExit.onClick, OnClickExit);
        ui = null;
        base.OnCloseView();
    }

    void OnClickExit()
    {
        SetViewActive(false);
    }

    //判断用户是否kill
    private bool CheckIsUserKill(IWorldBoss bossModule)
    {
        // Decides by comparing names with the current user's; with no recorded killer the answer
        // is false.
        if (bossModule.mEndInfo.mLastKillUser != null)
        {
            string name = GetGameModule<IUser>().mUserInfo.mName;
            return bossModule.mEndInfo.mLastKillUser.mName == name;
        }
        return false;
    }

    //获取对应的排名奖励数据
    private WorldBossRankRewardTemplate GetRankReward(IWorldBoss bossModule, int rank)
    {
        // Stops before the last tier, which serves as the fallback when no earlier range contains
        // the rank. Example: tiers [1,1], [2,10], [11,0] with rank 50 return the last tier. The
        // list must not be empty.
        for (int i = 0; i < bossModule.mWorldBossRankReward.Count - 1; i++)
        {
            WorldBossRankRewardTemplate rankItem = bossModule.mWorldBossRankReward[i];
            if (rank >= rankItem.mBeginRank && rank <= rankItem.mEndRank)
                return rankItem;
        }
        return bossModule.mWorldBossRankReward[bossModule.mWorldBossRankReward.Count - 1];
    }
}
