/*
 * Shows one chapter's star reward box and lets the player claim it. The owner must set pveScection
 * and pveSectionReward before the view opens, because OnOpenView reads both to fill the window.
 * Both buttons go to ClickGetBt, which closes the popup when the reward is already taken or too
 * few stars are earned, and otherwise asks the IPve module to claim it. The module's star-reward
 * callback is hooked on open and unhooked on close, and it closes the popup and runs either the
 * one-shot success handler or the error handler.
 */
using System.Collections.Generic;
using UnityEngine;

public class PVERewardBoxController : GameUIController
{
    private PveSectionReward mPveSectionReward; //打开那个章节奖励
    private PveSection mPveScection; //当前的管卡对象

    public PveSection pveScection
    {
        set { mPveScection = value; }
    }

    public PveSectionReward pveSectionReward
    {
        set { mPveSectionReward = value; }
    }

    protected override void OnOpenView()
    {
        CoverMask(true);

        PVERewardBoxWindow window = GameView<PVERewardBoxWindow>();
        IPve pve = GetGameModule<IPve>();

        EventDelegate.Set(window.getBt.onClick, ClickGetBt);
        EventDelegate.Set(window.confirmBt.onClick, ClickGetBt);

        // Reward items are built through the card logic controller, whose small-item click handler
        // is passed in here so OnCloseView can hand the same handler back to Dispose.
        window.SetData(mPveSectionReward, mPveScection.GetSectionSatrCount(), GetController<CardLogicController>(GameViewTag.cardLogic).GetRewardsListVO(mPveSectionReward.mRewards), GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);

        pve.mOnTakeStarRewardCB += OnGetStarRewardCallBack;
    }

    private void ClickGetBt()
    {
        IPve pve = GetGameModule<IPve>();

        LogWrapper.LogInfo("xxx" + mPveSectionReward.mHasRecived);

        // Uses the same test the window uses to choose its button: with mNeedStar 9 and 6 stars
        // earned, either button just closes the popup.
        if (mPveSectionReward.mHasRecived || mPveSectionReward.mNeedStar > mPveScection.GetSectionSatrCount())
        {
            SetViewActive(false);
        }
        else
        {
            pve = GetGameModule<IPve>();
            pve.SendTakeSectionRewardRequest(mPveScection.mSectionId, mPveSectionReward.mNeedStar);
        }
    }

    protected override void OnCloseView()
    {
        CoverMask(false);

        IPve pve = GetGameModule<IPve>();
        pve.mOnTakeStarRewardCB -= OnGetStarRewardCallBack;

        PVERewardBoxWindow window = GameView<PVERewardBoxWindow>();
        EventDelegate.Remove(window.getBt.onClick, ClickGetBt);
        EventDelegate.Remove(window.confirmBt.onClick, ClickGetBt);

        window.Dispose(GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
    }

    /// <summary>
    /// Runs once on a successful claim and is then cleared, so a caller must set it again before
    /// each opening that should react.
    /// </summary>
    public ControllerVoidDelegate OnTakeStarRewardHandler;

    void OnGetStarRewardCallBack(int error_code, int star)
    {
        SetViewActive(false);

        switch (error_code)
        {
            case (int)ErrorCode.OperateSucess:
                if( OnTakeStarRewardHandler != null)
                {
                    OnTakeStarRewardHandler();
                    OnTakeStarRewardHandler = null;
                }
                break;
            default:
                ProcessErrorCode(error_code);
                break;
        }
    }
}
