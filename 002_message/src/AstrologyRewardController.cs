/*
 * Runs the star-reward popup. On open it wires the close, upgrade, refresh and one-key buttons,
 * assigns the module's three reward callbacks and fills the window. Each button sends one module
 * request. Each callback shows a success tip or the error, then always refreshes the window. A
 * take result also calls updateRedPoint, which the opener sets before showing the popup. Closing
 * removes the handlers and callbacks and disposes the window's reward items.
 */
using UnityEngine;

public class AstrologyRewardController : GameUIController 
{
  /// <summary>
  /// Called without a null check in TakeAstrologyRewardCb, so it must be assigned before any
  /// take-reward result arrives.
  /// </summary>
  public UIVoidDelegate updateRedPoint;

  protected override void OnOpenView()
  {
    base.OnOpenView();
    CoverMask(true);
    var win = GameView<AstrologyRewardWindow>();
    EventDelegate.Set(win.closeBtn.onClick, CloseThis);
    EventDelegate.Set(win.upgradeRewardBtn.onClick, OnClickUpgradeRewardBtn);
    EventDelegate.Set(win.refreshRewardBtn.onClick, OnClickRefreshRewardBtn);
    EventDelegate.Set(win.oneKeyTakeRewardBtn.onClick, OnClickOneKeyTakeRewardBtn);

    var IAstrology = GetGameModule<IAstrology>();
    IAstrology.mOnUpgradeAstrologyRewardLevelCb = UpgradeAstrologyRewardLevelCb;
    IAstrology.mOnRefreshAstrologyRewardCb = RefreshAstrologyRewardCb;
    IAstrology.mOnTakeAstrologyRewardCb = TakeAstrologyRewardCb;
    FreshView();
  }

  private void FreshView()
  {
    var iAstrology = GetGameModule<IAstrology>();
    var iUser = GetGameModule<IUser>();
    var win = GameView<AstrologyRewardWindow>();

    // Hands down OnTakeAstrologyRewardRequest and the card controller's HandleClickSmallItem, so
    // each reward row can either request a take or show item detail.
    win.SetData(iAstrology.mAstrologyStarRewards, iAstrology.mCurRewardLevel, iAstrology.GetCurUpgradeRewardLevelNeedLevel(), iAstrology.mRemainGoldRefreshRewardCount, iAstrology.GetRefreshRewardNeedGold(), iUser.mUserInfo.mDiamond, iUser.mUserInfo.mLevel, iAstrology.GetOneKeyTakeRewardNeedLevel(), iAstrology.mStarCount, OnTakeAstrologyRewardRequest, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
  }

  protected override void OnCloseView()
  {
    var win = GameView<AstrologyRewardWindow>();
    EventDelegate.Remove(win.closeBtn.onClick, CloseThis);
    EventDelegate.Remove(win.upgradeRewardBtn.onClick, OnClickUpgradeRewardBtn);
    EventDelegate.Remove(win.refreshRewardBtn.onClick, OnClickRefreshRewardBtn);
    EventDelegate.Remove(win.oneKeyTakeRewardBtn.onClick, OnClickOneKeyTakeRewardBtn);

    var IAstrology = GetGameModule<IAstrology>();
    IAstrology.mOnUpgradeAstrologyRewardLevelCb -= UpgradeAstrologyRewardLevelCb;
    IAstrology.mOnRefreshAstrologyRewardCb -= RefreshAstrologyRewardCb;
    IAstrology.mOnTakeAstrologyRewardCb -= TakeAstrologyRewardCb;
    // Passes the same two delegates given in FreshView, so each reward item can remove them.
    win.Dispose(OnTakeAstrologyRewardRequest, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
    CoverMask(false);
    base.OnCloseView();
  }

  private void CloseThis()
  {
    SetViewActive(false);
  }

  private void OnClickUpgradeRewardBtn()
  {
    GetGameModule<IAstrology>().SendUpgradeAstrologyRewardLevelRequest();
  }

  private void UpgradeAstrologyRewardLevelCb(int error_code)
  {
    if (0 == error_code)
    {
      ShowMessageTip(LanguageMgr.languageData.AstrologyReward_UpgradeSuccess);
    }
    else
    {
      ProcessErrorCode(error_code, ShowMessageType.messageTip);
    }
    // Refreshes on success and on error alike, so the window always matches module state after a
    // reply.
    FreshView();
  }

  private void OnClickRefreshRewardBtn()
  {
    var iAstrology = GetGameModule<IAstrology>();
    // Sends the refresh only when the shop controller confirms enough gold for the module's
    // refresh cost.
    if (GetController<ShopLogicController>(GameViewTag.shopLogic).GoldEnoughOrNot(iAstrology.GetRefreshRewardNeedGold()))
    {
      GetGameModule<IAstrology>().SendRefreshAstrologyRewardRequest();
    }
  }

  private void RefreshAstrologyRewardCb(int error_code)
  {
    if (0 == error_code)
    {
      ShowMessageTip(LanguageMgr.languageData.AstrologyReward_RefreshSuccess);
    }
    else
    {
      ProcessErrorCode(error_code, ShowMessageType.messageTip);
    }
    FreshView();
  }

  private void OnClickOneKeyTakeRewardBtn()
  {
    // Sends -1 instead of a row's star count; a single row's click sends its own star count
    // through OnTakeAstrologyRewardRequest.
    GetGameModule<IAstrology>().SendTakeAstrologyRewardRequest(-1);
  }

  private void TakeAstrologyRewardCb(int error_code)
  {
    if (0 == error_code)
    {
      ShowMessageTip(LanguageMgr.languageData.AstrologyReward_TakeSuccess);
    }
    else
    {
      ProcessErrorCode(error_code, ShowMessageType.messageTip);
    }
    FreshView();
    updateRedPoint();
  }

  private void OnTakeAstrologyRewardRequest(int starCount)
  {
    GetGameModule<IAstrology>().SendTakeAstrologyRewardRequest(starCount);
  }
}
