/*
 * Result popup after a multi-practice. The caller sets PracticeCount and Rewards, then activates
 * the view. Opening masks the screen, makes the close and confirm buttons hide the view, and fills
 * the window with reward tiles whose clicks open fight spirit details.
 */
using UnityEngine;

using System.Collections.Generic;
public class SpiritualityResultController : GameUIController
{
    List<FightSpirit> mRewards;
    public List<FightSpirit> Rewards
    {
        set { mRewards = value; }
    }
    int mPracticeCount;
    public int PracticeCount
    {
        set { mPracticeCount = value; }
    }
    protected override void OnCloseView()
    {
        CoverMask(false);
        SpiritualityResultWindow wnd = GameView<SpiritualityResultWindow>();
        EventDelegate.Remove(wnd.closeBtn.onClick, OnCloseView);
        EventDelegate.Remove(wnd.confirmBtn.onClick, OnCloseView);
        wnd.Dispose(OnClickItemHeadandler);
    }
    protected override void OnOpenView()
    {
        CoverMask(true);
        SpiritualityResultWindow wnd = GameView<SpiritualityResultWindow>();
        EventDelegate.Add(wnd.closeBtn.onClick, CloseThis);
        EventDelegate.Add(wnd.confirmBtn.onClick, CloseThis);
        // Rewards and PracticeCount must be set before activation, since the window reads both
        // here.
        wnd.SetData(mPracticeCount, mRewards, OnClickItemandler);
    }
    void OnClickItemandler(FightSpirit fightSpirite)
    {
        FightSpiritInfoController ctrl = GetController<FightSpiritInfoController>(GameViewTag.fightSpiritInfo);
        ctrl.curFightSpirit = fightSpirite;
        ctrl.SetViewActive(true);
    }
    void OnClickItemHeadandler(FightSpirit fightSpirite)
    {
        FightSpiritInfoController ctrl = GetController<FightSpiritInfoController>(GameViewTag.fightSpiritInfo);
        ctrl.curFightSpirit = fightSpirite;
        ctrl.SetViewActive(true);
    }
    void CloseThis()
    {
        SetViewActive(false);
    }
}
