/*
 * Shows the player's current cave slot: an empty slot when given null, otherwise the cave icon,
 * protection and boost markers, and a countdown. A click passes the cave on, and when the
 * countdown ends the same cave is reported through onTimeCountFinishHandler.
 */
using UnityEngine;

public class ExploringMyDoingItem : UIStyleStateItem
{
    public delegate void OnMyDoingExploringCaveHandler(ExploringCave c);

    /// <summary>
    /// 固有图标
    /// </summary>
    public UISprite caveIcon;
    /// <summary>
    /// 固有保护罩图标
    /// </summary>
    public GameObject protectObject;
    /// <summary>
    /// 固有镖圈图标
    /// </summary>
    public GameObject gwObject;
    /// <summary>
    /// 固有剩余倒计时
    /// </summary>
    public UITimeCountDownLabel countDownLabel;
    /// <summary>
    /// 固有未开启文本
    /// </summary>
    public GameObject notInLabelObj;

    public OnMyDoingExploringCaveHandler onClickMyDoingExploringCaveHandler;

    public OnMyDoingExploringCaveHandler onTimeCountFinishHandler;

    State mState;

    ExploringCave mC;
    
    public enum State
    {
        inCave,
        notInCave
    }

    /// <summary>
    /// null selects notInCave and skips every widget update below.
    /// </summary>
    public void SetData(ExploringCave c)
    {

        mC = c;

        if (c == null)
        {
            mState = State.notInCave;
        }
        else
        {
            mState = State.inCave;
        }

        this.styleState = mState.ToString();

        if (c != null)
        {    
            LogWrapper.LogCritical(c.caveTemplate.exploringCaveType + "=---  " + c.haveProtectTime);
            NGUITools.SetActive(protectObject, c.haveProtectTime > 0);
            NGUITools.SetActive(gwObject, c.cGCount > 0);
            // The closure captures this c; onTimeCountFinishHandler must be set before the
            // countdown ends.
            countDownLabel.onCountFinishHandler = () => { onTimeCountFinishHandler.Invoke(c); };
            countDownLabel.SetValue(c.haveExploringTime, true);
            caveIcon.spriteName = CardUtil.GetExploringCaveIcon(c.caveTemplate.exploringCaveIconType);
            caveIcon.MakePixelPerfect();
            caveIcon.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
            // Forces a square shape at 66% width; for example, 150 becomes 99.
            caveIcon.aspectRatio = 1f;
            caveIcon.width = (int)(caveIcon.width * 0.66f);
        }


    }

    /// <summary>
    /// Called through NGUI's OnClick message; ignored for an empty slot or when no handler is set.
    /// </summary>
    void OnClick()
    {
        if (mState == State.inCave && onClickMyDoingExploringCaveHandler != null)
        {
            onClickMyDoingExploringCaveHandler(mC);
        }
    }

    protected override System.Type stateType
    {
        get { return typeof(State); }
    }

}
