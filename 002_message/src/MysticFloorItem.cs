/*
 * One row of the mystic-floor list: it shows a floor's type, name, time left, energy cost and
 * remaining challenges, and forwards a click on its challenge button to the callback the window
 * supplies. Its countdown label calls the supplied finish handler when the floor's time runs out.
 */
using UnityEngine;
using Spark;

public class MysticFloorItem : MonoBehaviour
{
    public UIButton btnChallenge;
    public UISprite floorTypeSpri;
    public UISprite iconTypeSpri;
    public UIRichText floorNameDesc;
    public UITimeCountDownLabel countDownLabel;
    public UILabel needEnergyLabel;
    public UILabel challengeNumLabel;
    public UIRichText dropText;

    MysticFloorItem.OnChallengeMysticFloor mOnChallengeMysticFloor;
    TowerMysticFloor mTowerMysticFloor;

    public void SetData(TowerMysticFloor towerMysticFloor, OnChallengeMysticFloor onChallengeMysticFloor, UITimeCountDownLabel.OnTimeCountFinishHandler onTimeCountFinishHandler)
    {
        // Clears the handler from any earlier use of this pooled row first, so that SetValue below
        // cannot fire a stale finish handler.
        countDownLabel.onCountFinishHandler = null;
        mTowerMysticFloor = towerMysticFloor;
        mOnChallengeMysticFloor = onChallengeMysticFloor;
        EventDelegate.Set(btnChallenge.onClick, OnClickChallengeHandler);

        floorTypeSpri.spriteName = TowerUtil.GetFloorTypeSpriteName(mTowerMysticFloor.mType);
        iconTypeSpri.spriteName = TowerUtil.GetFloorTypeSpriteName(mTowerMysticFloor.mType);
        floorNameDesc.text = string.Format(LanguageMgr.languageData.tower_mysticFloorDesc, TowerUtil.GetFloorTypeName(mTowerMysticFloor.mType), mTowerMysticFloor.mFloorId);
        // Time left is clamped at 0, so a floor that has already closed shows zero rather than a
        // negative count.
        countDownLabel.SetValue(Mathf.Max(0, mTowerMysticFloor.mCloseTime - TimeUtil.GetNowUnixTicks()));
        countDownLabel.onCountFinishHandler = onTimeCountFinishHandler;
        needEnergyLabel.text = (5).ToString();
        challengeNumLabel.text = towerMysticFloor.mRemainChallengeCount.ToString();
        dropText.text = LanguageMgr.languageData.towerLabel_mysticTips;
    }

    void OnClickChallengeHandler() 
    {
        mOnChallengeMysticFloor(mTowerMysticFloor);
    }

    public void Dispose(OnChallengeMysticFloor onChallengeMysticFloor, UITimeCountDownLabel.OnTimeCountFinishHandler onTimeCountFinishHandler)
    {
        // Removes the delegate instances that SetData assigned, which detaches this row from the
        // controller's callbacks.
        mOnChallengeMysticFloor -= onChallengeMysticFloor;
        countDownLabel.onCountFinishHandler -= onTimeCountFinishHandler;
    }

    public delegate void OnChallengeMysticFloor(TowerMysticFloor towerMysticFloor);
}
