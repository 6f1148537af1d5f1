/*
 * Drives the astrology screen. On open it wires the window's buttons and slider, assigns the
 * astrology module's three result callbacks and fills the window from module state. Button
 * handlers only send requests to the module. Each callback, when the error code is 0, locks the UI
 * and runs a window coroutine that unlocks and refreshes when it ends; any other code is shown as
 * a tip. Choosing a star picture stores the choice in fields, which the activity callback later
 * hands to the animation. Closing removes the same handlers and callbacks and disposes the window.
 */
using UnityEngine;
using System.Collections.Generic;

public class AstrologyController : GameUIController
{
  protected override void OnOpenView()
  {
    base.OnOpenView();
    CoverMask(true);
    ShowMenu(true, () =>
    {
      SetViewActive(false);
      GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
    });

    var win = GameView<AstrologyWindow>();
    EventDelegate.Set(win.ruleBtn.onClick, OnOpenAstrologyRule);
    EventDelegate.Set(win.rewardBtn.onClick, OnClickRewardBtn);
    EventDelegate.Set(win.astrologyBtn.onClick, OnClickAstrologyBtn);
    EventDelegate.Set(win.freeRefreshBtn.onClick, OnClickFreeRefreshBtn);
    EventDelegate.Set(win.refReshBtn.onClick, OnClickRefreshBtn);
    EventDelegate.Set(win.slider.onChange, OnSliderChange);

    var iAstrology = GetGameModule<IAstrology>();
    // Plain assignment replaces any callback already set on the module; OnCloseView removes these
    // same methods with -=.
    iAstrology.mOnCallAstrologyCb       = CallAstrologyCb;
    iAstrology.mOnRefreshAstrologyCb    = RefreshAstrologyCb;
    iAstrology.mOnActivityAstrologyCb   = ActivityAstrologyCb;

    TrueFreshView();
  }

  /// <summary>
  /// Adds up the stack counts of every astrology-call item, so stacks of 3 and 2 give 5. It then
  /// passes that total and the module's current targets, star count, counts and costs to the
  /// window.
  /// </summary>
  private void TrueFreshView()
  {
    var ia = GetGameModule<IAstrology>();
    var win = GameView<AstrologyWindow>();

    List<Item> items = GetGameModule<IItem>().GetItemListByType(ItemType.IT_AstrologyCall);
    int count = 0;
    foreach (var item in items)
    {
      count += item.mCount;
    }

    var haveCanReceived = RewardListHaveCanReceived(ia.mAstrologyStarRewards);

    win.SetData(ia.mTargetAstrologys, ia.mSelectAstrologys, ia.mStarCount, haveCanReceived, ia.mRemainCallCount, ia.GetOneDayCallCount(), ia.GetActivityAstrologyRewardStar(), ia.mRemainRefreshCount, count, this.GetGameModule<IUser>().mUserInfo.mDiamond, ia.GetGoldRefreshNeedGold(), OnClickSelectStarPic);
  }

  /// <summary>
  /// Same as TrueFreshView, except it shows allActiveTargetList and the starCount captured in
  /// OnClickSelectStarPic, not the module's current values. It is handed to PlayAstrologyStarPic as
  /// the second refresh choice.
  /// </summary>
  private void FalseFreshView()
  {
    var ia = GetGameModule<IAstrology>();
    var win = GameView<AstrologyWindow>();

    List<Item> items = GetGameModule<IItem>().GetItemListByType(ItemType.IT_AstrologyCall);
    int count = 0;
    foreach (var item in items)
    {
      count += item.mCount;
    }
    var haveCanReceived = RewardListHaveCanReceived(ia.mAstrologyStarRewards);

    win.SetData(allActiveTargetList, ia.mSelectAstrologys, starCount, haveCanReceived, ia.mRemainCallCount, ia.GetOneDayCallCount(), ia.GetActivityAstrologyRewardStar(), ia.mRemainRefreshCount, count, this.GetGameModule<IUser>().mUserInfo.mDiamond, ia.GetGoldRefreshNeedGold(), OnClickSelectStarPic);
  }

  /// <summary>
  /// Returns at the first reward whose status is ASRS_CanReceive; an empty list gives false.
  /// </summary>
  private bool RewardListHaveCanReceived(List<AstrologyStarReward> rewardList)
  {
    for (int i=0; i<rewardList.Count; i++)
    {
      if (AstrologyStarRewardStatus.ASRS_CanReceive == rewardList[i].mStatus)
      {
        return true;
      }
    }

    return false;
  }

  protected override void OnCloseView()
  {
    var win = GameView<AstrologyWindow>();
    EventDelegate.Remove(win.ruleBtn.onClick, OnOpenAstrologyRule);
    EventDelegate.Remove(win.rewardBtn.onClick, OnClickRewardBtn);
    EventDelegate.Remove(win.astrologyBtn.onClick, OnClickAstrologyBtn);
    EventDelegate.Remove(win.freeRefreshBtn.onClick, OnClickFreeRefreshBtn);
    EventDelegate.Remove(win.refReshBtn.onClick, OnClickRefreshBtn);
    EventDelegate.Remove(win.slider.onChange, OnSliderChange);

    var iAstrology = GetGameModule<IAstrology>();
    iAstrology.mOnCallAstrologyCb -= CallAstrologyCb;
    iAstrology.mOnRefreshAstrologyCb -= RefreshAstrologyCb;
    iAstrology.mOnActivityAstrologyCb -= ActivityAstrologyCb;

    win.Dispose(OnClickSelectStarPic);
    CoverMask(false);
    base.OnCloseView();
  }

  private void OnOpenAstrologyRule()
  {
    RuleController ruleController = GetController<RuleController>(GameViewTag.rule);
    ruleController.title = LanguageMgr.languageData.Astrology_RuleTittle;
    ruleController.content = LanguageMgr.languageData.Astrology_RuleContent;
    ruleController.SetViewActive(true);
  }

  private void OnClickRewardBtn()
  {
    var arc = GetController<AstrologyRewardController>(GameViewTag.astrologyReward);
    // The reward popup calls this after each take-reward result, so this screen's view is rebuilt
    // with the new reward statuses.
    arc.updateRedPoint = () => {TrueFreshView();};
    arc.SetViewActive(true);
  }

  private void OnClickAstrologyBtn()
  {
    GetGameModule<IAstrology>().SendCallAstrologyRequest();
  }

  private void CallAstrologyCb(int error_code)
  {
    if (0 == error_code)
    {
      LockUI();
      var win = GameView<AstrologyWindow>();
      // UnLockUI and TrueFreshView are passed into the coroutine, so the lock taken above lasts
      // until the window calls them.
      win.StartCoroutine(win.PlayStarStone(UnLockUI, TrueFreshView));
    }
    else
    {
      ProcessErrorCode(error_code, ShowMessageType.messageTip);
    }
  }

  private void OnClickFreeRefreshBtn()
  {
    GetGameModule<IAstrology>().SendRefreshAstrologyRequest(-1);
  }

  private void OnClickRefreshBtn()
  {
    var ia = GetGameModule<IAstrology>();
    List<Item> items = GetGameModule<IItem>().GetItemListByType(ItemType.IT_AstrologyCall);
    // Uses the first astrology-call item's id when any exist. Otherwise it checks gold through the
    // shop controller and sends -1; if gold is short, nothing is sent here.
    if (items.Count > 0)
    {
      ia.SendRefreshAstrologyRequest(items[0].mId);
    }
    else
    {
      var need = this.GetGameModule<IAstrology>().GetGoldRefreshNeedGold();
      if (GetController<ShopLogicController>(GameViewTag.shopLogic).GoldEnoughOrNot(need))
      {
        ia.SendRefreshAstrologyRequest(-1);
      }
    }
  }

  private void RefreshAstrologyCb(int error_code)
  {
    if (0 == error_code)
    {
      TrueFreshView();
    }
    else
    {
      ProcessErrorCode(error_code, ShowMessageType.messageTip);
    }
  }

  private void OnSliderChange()
  {
    var win = GameView<AstrologyWindow>();

    // The slider value scales a 202-unit clip height, with the region's y set to minus half of the
    // unused height. Value 0.5 gives height 101 and y -50.5; value 1 gives 202 and 0.
    int panelHeight = 202;
    float val = win.slider.value;
    float height = panelHeight * val;
    float top = -(panelHeight - height) * 0.5f;
    Vector4 range = win.effectPanel.baseClipRegion;
    range.y = top;
    range.w = height;
    win.effectPanel.baseClipRegion = range;
  }

  /// <summary>
  /// These fields carry the chosen picture between OnClickSelectStarPic and ActivityAstrologyCb,
  /// because the activity callback only receives an error code.
  /// </summary>
  int id;
  int selectIndex;
  int countOfActive;
  int starCount;
  List<TargetAstrology> allActiveTargetList = new List<TargetAstrology>();

  private void OnClickSelectStarPic(int mId, int index)
  {
    id = mId;
    selectIndex = index;
    var targetList = GetGameModule<IAstrology>().mTargetAstrologys;
    // The active count is taken before the activity request is sent, so it reflects the state
    // before this selection.
    countOfActive = TargetAstrologyActiveCount();
    var iAstrology = GetGameModule<IAstrology>();

    starCount = iAstrology.mStarCount;

    // With exactly three targets already active, builds new targets copied from each current one
    // (id, name, pic, back colour), all marked active. FalseFreshView shows this list.
    if (3 == countOfActive)
    {
      allActiveTargetList.Clear();
      for (int i=0; i<targetList.Count; i++)
      {
        var astrologyTemplate     = new AstrologyTemplate();
        astrologyTemplate.mId         = targetList[i].mId;
        astrologyTemplate.mName       = targetList[i].mName;
        astrologyTemplate.mPic        = targetList[i].mPic;
        astrologyTemplate.mBackColor  = targetList[i].mBackColor;

        var targetAstrology = new TargetAstrology(astrologyTemplate);
        targetAstrology.mHasActivity = true;

        allActiveTargetList.Add(targetAstrology);
      }
    }

    GetGameModule<IAstrology>().SendActivityAstrologyRequest(mId);
  }

  private int TargetAstrologyActiveCount()
  {
    var target = GetGameModule<IAstrology>().mTargetAstrologys;
    int count = 0;
    for (int i=0; i< target.Count; i++)
    {
      if (target[i].mHasActivity)
      {
        count++;
      }
    }
    return count;
  }

  private void ActivityAstrologyCb(int error_code)
  {
    if (0 == error_code)
    {
      LockUI();
      var win = GameView<AstrologyWindow>();
      // Passes the stored id, index and pre-request active count, plus both refresh methods, for
      // the window's animation to use.
      win.StartCoroutine(win.PlayAstrologyStarPic(id, selectIndex, countOfActive, UnLockUI, TrueFreshView, FalseFreshView));
    }
    else
    {
      ProcessErrorCode(error_code, ShowMessageType.messageTip);
    }
  }
}
