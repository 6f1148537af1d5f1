/*
 * Shows one chapter reward box with its required star count, plus a sprite and glow that reflect
 * whether it is opened, claimable or closed. A click passes the stored reward to
 * OnBoxRewardItemClickHandler, and pressing grays all widgets until release.
 */
using UnityEngine;

public class RewardBoxItem : MonoBehaviour
{
    public UISprite boxSprite;
    public GameObject boxButton;
    public UILabel starNum;
    public OnBoxRewardItemClick OnBoxRewardItemClickHandler;
    private PveSectionReward mReward;
    public UIPaintAllWidgets mPaitWidget;
    public GameObject effect;
    public void SetData(PveSectionReward reward, int getStarNum, int index)
    {
        mReward = reward;
        starNum.text = reward.mNeedStar.ToString();
        // Claimable means enough stars and not yet received; for example, mNeedStar 10 with 12
        // stars and nothing received picks the claimable sprite and turns on the effect.
        boxSprite.spriteName = GetBoxSpriteName(index, reward.mHasRecived, reward.mNeedStar<= getStarNum && !reward.mHasRecived);
        boxSprite.MakePixelPerfect();
        // Assigning onClick and onPress replaces earlier handlers, so calling SetData again does
        // not stack them.
        UIEventListener.Get(boxButton).onClick = delegate (GameObject go)
        {
            if (OnBoxRewardItemClickHandler != null)
            {
                OnBoxRewardItemClickHandler(mReward);
            }
        };
        UIEventListener.Get(boxButton).onPress = delegate(GameObject go, bool press)
        {
            if (press)
            {
                mPaitWidget.GrayAllWidgets();
            }
            else
            {
                mPaitWidget.ResetAllWidget();
            }
        };
        NGUITools.SetActive(effect, reward.mNeedStar <= getStarNum && !reward.mHasRecived);
    }

    /// <summary>
    /// The index picks one of three sprite families, and any other index reuses the first; opened
    /// takes precedence over claimable, which takes precedence over closed.
    /// </summary>
    private string GetBoxSpriteName(int index, bool open, bool canGet)
    {
        switch(index)
        {
            case 0:
                return open == true ? "tongbaoxiang-kai" : canGet == true ? "tongbaoxiang-go" : "tongbaoxiang-guan";
            case 1:
                return open == true ? "yinbaoxiang-kai" : canGet == true ? "yinbaoxiang-go" : "yinbaoxiang-guan";
            case 2:
                return open == true ? "jinbaoxiang-kai" : canGet == true ? "jinbaoxiang-go" : "jinbaoxiang-guan";
            default:
                return open == true ? "tongbaoxiang-kai" : canGet == true ? "tongbaoxiang-go" : "tongbaoxiang-guan";
        }
    }

    public delegate void OnBoxRewardItemClick(PveSectionReward reward);
}
