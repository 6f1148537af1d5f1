/*
 * Shows one star-reward row: the star-stone count, a small head item for the reward, and a style
 * state named after the reward's status. A click either requests taking the reward, when it can be
 * received, or forwards the head item's data to the detail handler. The window supplies both
 * handlers in SetData and removes them through Dispose.
 */
using UnityEngine;

public class AstrologyRewardItem : UIStyleStateItem
{
  public UILabel                    starStoneCountLabel;

  public UIPrefabPool               headPrefabPool;
 
  private GameSmallHeadItem         headItem;

  private OnTakeAstrologyRewardRequest onTakeAstrologyRewardRequest;
  private GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler;

  AstrologyStarReward mStarReward;
  GameSmallHeadItemVO mHeadItemVO;

  public void SetData(AstrologyStarReward starReward, OnTakeAstrologyRewardRequest onTakeAstrologyRewardRequest, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
  {
    mStarReward = starReward;
    starStoneCountLabel.text = starReward.mStarCount.ToString();

    headItem = headPrefabPool.SetSpawnCount<GameSmallHeadItem>();
    headItem.collider.enabled = false;

    mHeadItemVO = GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(starReward.mReward, starReward.mReward.mRewardCount); 
    headItem.SetData(mHeadItemVO, null, true);

    // The status enum's name selects the style state; stateType declares AstrologyStarRewardStatus
    // as that enum.
    styleState = starReward.mStatus.ToString();

    this.onTakeAstrologyRewardRequest = onTakeAstrologyRewardRequest;
    this.onSmallHeadItemClickHandler = onSmallHeadItemClickHandler;
  }

  /// <summary>
  /// Uses the status stored at the last SetData, so a row refreshes only when the window calls
  /// SetData again.
  /// </summary>
  void OnClick()
  {
    if (AstrologyStarRewardStatus.ASRS_CanReceive == mStarReward.mStatus)
    {
      if (null != onTakeAstrologyRewardRequest)
      {
        onTakeAstrologyRewardRequest(mStarReward.mStarCount);
      }
    }
    else
    {
      if (null != onSmallHeadItemClickHandler)
      {
        onSmallHeadItemClickHandler(mHeadItemVO);
      }
    }
  }

  protected override System.Type stateType { get { return typeof(AstrologyStarRewardStatus); } }

  /// <summary>
  /// Removes exactly the delegates passed in, so callers must pass the same instances they gave to
  /// SetData.
  /// </summary>
  public void Dispose(OnTakeAstrologyRewardRequest onTakeAstrologyRewardRequest, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
  {
    this.onTakeAstrologyRewardRequest -= onTakeAstrologyRewardRequest;
    this.onSmallHeadItemClickHandler -= onSmallHeadItemClickHandler;
  }

  public delegate void OnTakeAstrologyRewardRequest(int starStoneCount);
}
