/*
 * Shows one daily quest reward box. SetData picks the box sprite from the reward's status and
 * shows the open effect only for a receivable box. It also hooks the button: a click reports the
 * reward's needed score and status to OnDailyQuestBoxRewardItemClickHandler, and a press grays the
 * widgets until release.
 */
using UnityEngine;

public class DailyQuestBoxItem : MonoBehaviour
{
    public UISprite boxSprite;
    public GameObject boxButton;
    public UIPaintAllWidgets mPaitWidget;
    public GameObject openBoxEffect;

    public delegate void OnDailyQuestBoxRewardItemClick(int score,DailyQuestRewardStatus mType);
    public  OnDailyQuestBoxRewardItemClick OnDailyQuestBoxRewardItemClickHandler;

    public void SetData(DailyQuestReward reward)
    {
        LogWrapper.LogInfo("GetBoxSpriteName:" + GetBoxSpriteName(reward.mStatus));
        boxSprite.spriteName = GetBoxSpriteName(reward.mStatus);
        // The opening effect is visible only while the reward can be received.
        NGUITools.SetActive(openBoxEffect, reward.mStatus == DailyQuestRewardStatus.DQRS_CanRecive);
        boxSprite.MakePixelPerfect();
        // Assigning onClick and onPress replaces earlier listeners, so calling SetData again
        // rebinds the box to the new reward instead of stacking listeners.
        UIEventListener.Get(boxButton).onClick = (go) =>
        {
            if (OnDailyQuestBoxRewardItemClickHandler != null)
            {
                // The lambda captures reward, so a click reports the values from the latest
                // SetData call.
                OnDailyQuestBoxRewardItemClickHandler(reward.mNeedScore, reward.mStatus);
            }
        };

        UIEventListener.Get(boxButton).onPress = (go, press) =>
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
    }

    string GetBoxSpriteName(DailyQuestRewardStatus mType)
    {
        string spriteName = string.Empty;
        // A status outside these three cases leaves the sprite name empty.
        switch(mType)
        {
            case DailyQuestRewardStatus.DQRS_CanntRecive:
                spriteName = "guanbibaoxiang";
                break;
            case DailyQuestRewardStatus.DQRS_CanRecive:
                spriteName = "baoxiang_open";
                break;
            case DailyQuestRewardStatus.DQRS_Recived:
                spriteName = "baoxiang_empty";
                break;
        }
        return spriteName;
    }
}
