/*
 * Renders the three-level picture-quality picker. The button for the current ResolutionMode keeps
 * its normal look and a white default color, and the other two are grayed. The current mode is
 * kept in mMode and copied to styleState after rendering. SetData stores the mode and callback and
 * wires the handlers once. Clicks report a fixed mode to mSetResolution, the state-change handlers
 * restore the selected look on Normal, and Dispose detaches everything and clears inited.
 */
using UnityEngine;
using System;

public class GameSettingPQ : UIStyleStateItem
{
    public UIButton lowBtn;

    public UIPaintAllWidgets lowPaint;

    public UIButton midBtn;

    public UIPaintAllWidgets midPaint;

    public UIButton highBtn;

    public UIPaintAllWidgets highPaint;

    /// <summary>
    /// Current selection. SetState and each Normal-state handler read it to decide which button
    /// stays ungrayed.
    /// </summary>
    private ResolutionSetting.ResolutionMode mMode;

    /// <summary>
    /// One-time wiring guard. It is needed because onStateChange is attached with +=, which would
    /// stack on repeated SetData calls.
    /// </summary>
    private bool inited = false;

    public delegate void OnSetResolution(ResolutionSetting.ResolutionMode mode);

    public OnSetResolution mSetResolution;

    protected override Type stateType
    {
        get { return typeof(ResolutionSetting.ResolutionMode); }
    }

    /// <summary>
    /// Example: with mMode Mid, midPaint is reset, lowPaint and highPaint are grayed, and only
    /// midBtn gets a white default color. A mode outside the three cases changes no buttons but
    /// still writes its name to styleState.
    /// </summary>
    private void SetState()
    {
        switch (mMode)
        {
            case ResolutionSetting.ResolutionMode.Low:
                lowPaint.ResetAllWidget();
                midPaint.GrayAllWidgets();
                highPaint.GrayAllWidgets();
                lowBtn.defaultColor = Color.white;
                midBtn.defaultColor = Color.gray;
                highBtn.defaultColor = Color.gray;
                LogWrapper.LogInfo(Color.gray);
                break;

            case ResolutionSetting.ResolutionMode.Mid:
                lowPaint.GrayAllWidgets();
                midPaint.ResetAllWidget();
                highPaint.GrayAllWidgets();
                lowBtn.defaultColor = Color.gray;
                midBtn.defaultColor = Color.white;
                highBtn.defaultColor = Color.gray;
                break;

            case ResolutionSetting.ResolutionMode.High:
                lowPaint.GrayAllWidgets();
                midPaint.GrayAllWidgets();
                highPaint.ResetAllWidget();
                lowBtn.defaultColor = Color.gray;
                midBtn.defaultColor = Color.gray;
                highBtn.defaultColor = Color.white;
                break;
        }
        this.styleState = mMode.ToString();
    }

    public void SetData(ResolutionSetting.ResolutionMode mode, OnSetResolution setResolution)
    {
        mMode = mode;
        SetState();
        // Overwritten on every call, so the previous callback stops receiving clicks.
        mSetResolution = setResolution;
        if (inited == false)
        {
            // EventDelegate.Set replaces each button's click list rather than appending to it.
            EventDelegate.Set(lowBtn.onClick, OnLowButtonClick);
            EventDelegate.Set(midBtn.onClick, OnMidButtonClick);
            EventDelegate.Set(highBtn.onClick, OnHighButtonClick);
            lowBtn.onStateChange += OnLowButtonStateChange;
            midBtn.onStateChange += OnMidButtonStateChange;
            highBtn.onStateChange += OnHighButtonStateChange;
            inited = true;
        }
    }

    /// <summary>
    /// Reports Low through the callback. The picker's own highlight changes only when SetData is
    /// called with the new mode.
    /// </summary>
    private void OnLowButtonClick()
    {
        if (mSetResolution != null)
        {
            mSetResolution(ResolutionSetting.ResolutionMode.Low);
        }
    }

    private void OnMidButtonClick()
    {
        if (mSetResolution != null)
        {
            mSetResolution(ResolutionSetting.ResolutionMode.Mid);
        }
    }

    private void OnHighButtonClick()
    {
        if (mSetResolution != null)
        {
            mSetResolution(ResolutionSetting.ResolutionMode.High);
        }
    }

    /// <summary>
    /// On Normal, the Low button is reset and then grayed again unless Low is the current mode.
    /// Hover, Pressed and Disabled always gray it.
    /// </summary>
    private void OnLowButtonStateChange(UIButtonColor.State state)
    {
        switch (state)
        {
            case UIButtonColor.State.Normal:
                lowPaint.ResetAllWidget();
                if (mMode != ResolutionSetting.ResolutionMode.Low)
                {
                    lowPaint.GrayAllWidgets();
                }
                break;

            case UIButtonColor.State.Hover:
            case UIButtonColor.State.Pressed:
            case UIButtonColor.State.Disabled:
                lowPaint.GrayAllWidgets();
                break;
        }
    }

    /// <summary>
    /// Same rule for the Mid button, checked against mMode.
    /// </summary>
    private void OnMidButtonStateChange(UIButtonColor.State state)
    {
        switch (state)
        {
            case UIButtonColor.State.Normal:
                midPaint.ResetAllWidget();
                if (mMode != ResolutionSetting.ResolutionMode.Mid)
                {
                    midPaint.GrayAllWidgets();
                }
                break;

            case UIButtonColor.State.Hover:
            case UIButtonColor.State.Pressed:
            case UIButtonColor.State.Disabled:
                midPaint.GrayAllWidgets();
                break;
        }
    }

    /// <summary>
    /// Same rule for the High button, checked against mMode.
    /// </summary>
    private void OnHighButtonStateChange(UIButtonColor.State state)
    {
        switch (state)
        {
            case UIButtonColor.State.Normal:
                highPaint.ResetAllWidget();
                if (mMode != ResolutionSetting.ResolutionMode.High)
                {
                    highPaint.GrayAllWidgets();
                }
                break;

            case UIButtonColor.State.Hover:
            case UIButtonColor.State.Pressed:
            case UIButtonColor.State.Disabled:
                highPaint.GrayAllWidgets();
                break;
        }
    }

    /// <summary>
    /// Detaches all six hookups made in SetData, removes setResolution from the callback, and
    /// clears inited so the next SetData wires the buttons again.
    /// </summary>
    public void Dispose(OnSetResolution setResolution)
    {
        EventDelegate.Remove(lowBtn.onClick, OnLowButtonClick);
        EventDelegate.Remove(midBtn.onClick, OnMidButtonClick);
        EventDelegate.Remove(highBtn.onClick, OnHighButtonClick);
        lowBtn.onStateChange -= OnLowButtonStateChange;
        midBtn.onStateChange -= OnMidButtonStateChange;
        highBtn.onStateChange -= OnHighButtonStateChange;
        mSetResolution -= setResolution;
        inited = false;
    }
}
