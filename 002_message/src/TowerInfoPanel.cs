/*
 * Fills the tower info panel from one floor: the floor number text, boss name, pass condition and
 * remaining challenges in red or green. It also shows the two reward items and toggles the
 * reward-box and buy-challenge buttons.
 */
using UnityEngine;

public class TowerInfoPanel : MonoBehaviour
{
    public UIButton floorBoxBtn;
    public UILabel floorBoxBtnLabel;
    public UILabel floorLabel;
    public UILabel floorNameLabel;
    public UILabel conditionLabel;
    public UILabel challengeCountLabel;
    public UIButton buyChallengeNumBtn;
    public GameResourceItem reward1Item;
    public GameResourceItem reward2Item;

    /// <summary>
    /// A null floor returns early and leaves the previous texts in place. The buy button appears
    /// under the same condition that turns the count red: fewer than one challenge left.
    /// </summary>
    public void SetData(TowerFloor towerFloor)
    {
        if (towerFloor == null)
        {
            return;
        }
        NGUITools.SetActive(floorBoxBtn.gameObject, towerFloor.mReward != null );
        floorBoxBtnLabel.text = string.Format(LanguageMgr.languageData.tower_floorNumDesc, towerFloor.mFloorId);
        floorLabel.text = floorBoxBtnLabel.text;
        floorNameLabel.text = towerFloor.mBossTemplate.mName;
        conditionLabel.text = TowerUtil.GetPassConditionDesc(towerFloor);
        challengeCountLabel.text = towerFloor.mRemainChallengeCount.ToString();
        challengeCountLabel.color = towerFloor.mRemainChallengeCount <= 0 ? Color.red : Color.green;
        NGUITools.SetActive(buyChallengeNumBtn.gameObject, towerFloor.mRemainChallengeCount<1);

        reward1Item.SetData(towerFloor.mRewardSilver, -1);
        reward2Item.SetData(towerFloor.mRewardSoul, -1);
    }

}
