/*
 * Renders the language picker inside a settings row: four buttons, one per LanguageType. The
 * selected language keeps its normal look and a white default color, and the other three are
 * grayed. The selection is stored only as its name string in styleState, which SetState and each
 * Normal-state handler parse back with Enum.Parse. SetData stores the name, renders it, keeps the
 * selection callback and wires click and state-change handlers once. Each click reports its fixed
 * language to mOnSetLanguage, and Dispose removes all the wiring and resets init.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameSettingLanguage : UIStyleStateItem
{
    public UIButton cnBtn;

    public UIPaintAllWidgets cnPaint;

    public UIButton vietBtn;

    public UIPaintAllWidgets vietPaint;

    public UIButton thaiBtn;

    public UIPaintAllWidgets thaiPaint;

    public UIButton engBtn;

    public UIPaintAllWidgets engPaint;

    /// <summary>
    /// Callback type through which a clicked button reports its language. The highlighted selection
    /// changes only when SetData is called again with the new language.
    /// </summary>
    public delegate void OnSetLanguage(LanguageType lanType);

    public OnSetLanguage mOnSetLanguage;

    /// <summary>
    /// Makes sure the handlers are attached only once. Without it, the += on each onStateChange
    /// would add one more call per SetData.
    /// </summary>
    private bool init = false;

    protected override Type stateType
    {
        get { return typeof(LanguageType); }
    }

    /// <summary>
    /// styleState must hold a LanguageType name before this runs, because Enum.Parse throws on any
    /// other string. A parsed value outside the four cases leaves every button as it was.
    /// </summary>
    protected void SetState()
    {
        LanguageType state = (LanguageType)Enum.Parse(typeof(LanguageType), this.styleState);
        switch (state)
        {
            case LanguageType.Chinese_Simplified:
                cnPaint.ResetAllWidget();
                vietPaint.GrayAllWidgets();
                thaiPaint.GrayAllWidgets();
                engPaint.GrayAllWidgets();
                cnBtn.defaultColor = Color.white;
                vietBtn.defaultColor = Color.gray;
                thaiBtn.defaultColor = Color.gray;
                engBtn.defaultColor = Color.gray;
                break;

            case LanguageType.Vietnamese:
                vietPaint.ResetAllWidget();
                cnPaint.GrayAllWidgets();
                thaiPaint.GrayAllWidgets();
                engPaint.GrayAllWidgets();
                vietBtn.defaultColor = Color.white;
                cnBtn.defaultColor = Color.gray;
                thaiBtn.defaultColor = Color.gray;
                engBtn.defaultColor = Color.gray;
                break;

            case LanguageType.Thai:
                vietPaint.GrayAllWidgets();
                thaiPaint.ResetAllWidget();
                engPaint.GrayAllWidgets();
                cnPaint.GrayAllWidgets();
                vietBtn.defaultColor = Color.gray;
                thaiBtn.defaultColor = Color.white;
                engBtn.defaultColor = Color.gray;
                cnBtn.defaultColor = Color.gray;
                break;

            case LanguageType.English:
                vietPaint.GrayAllWidgets();
                thaiPaint.GrayAllWidgets();
                engPaint.ResetAllWidget();
                cnPaint.GrayAllWidgets();
                cnBtn.defaultColor = Color.gray;
                vietBtn.defaultColor = Color.gray;
                thaiBtn.defaultColor = Color.gray;
                engBtn.defaultColor = Color.white;
                break;
        }
    }

    public void SetData(LanguageType lanType, OnSetLanguage onSetLanguage)
    {
        // Set before SetState because SetState reads the selection back from styleState. Example:
        // lanType Thai stores "Thai", so SetState resets thaiPaint and grays the other three.
        styleState = lanType.ToString();
        SetState();
        // Replaced on each call, so only the latest callback receives clicks.
        this.mOnSetLanguage = onSetLanguage;
        if (init == false)
        {
            // EventDelegate.Set replaces any existing click delegates on each button rather than
            // adding to them.
            EventDelegate.Set(cnBtn.onClick, OnCnButtonClick);
            EventDelegate.Set(vietBtn.onClick, OnVietButtonClick);
            EventDelegate.Set(thaiBtn.onClick, OnThaiButtonClick);
            EventDelegate.Set(engBtn.onClick, OnEngButtonClick);
            cnBtn.onStateChange += OnCnButtonStateChange;
            vietBtn.onStateChange += OnVietButtonStateChange;
            thaiBtn.onStateChange += OnThaiButtonStateChange;
            engBtn.onStateChange += OnEngButtonStateChange;
            init = true;
        }
    }

    /// <summary>
    /// On Normal, the Chinese button is reset and then grayed again unless Chinese is the selected
    /// language. Hover, Pressed and Disabled always gray it, even when it is the selected button.
    /// </summary>
    private void OnCnButtonStateChange(UIButtonColor.State state)
    {
        switch (state)
        {
            case UIButtonColor.State.Normal:
                cnPaint.ResetAllWidget();
                // styleState is parsed on every Normal transition, so the check always uses the
                // selection from the latest SetData.
                if ((LanguageType)Enum.Parse(typeof(LanguageType), this.styleState) != LanguageType.Chinese_Simplified)
                {
                    cnPaint.GrayAllWidgets();
                }
                break;

            case UIButtonColor.State.Hover:
            case UIButtonColor.State.Pressed:
            case UIButtonColor.State.Disabled:
                cnPaint.GrayAllWidgets();
                break;
        }
    }

    /// <summary>
    /// Same rule as the Chinese handler, applied to the Vietnamese button and its paint component.
    /// </summary>
    private void OnVietButtonStateChange(UIButtonColor.State state)
    {
        switch (state)
        {
            case UIButtonColor.State.Normal:
                vietPaint.ResetAllWidget();
                if ((LanguageType)Enum.Parse(typeof(LanguageType), this.styleState) != LanguageType.Vietnamese)
                {
                    vietPaint.GrayAllWidgets();
                }
                break;

            case UIButtonColor.State.Hover:
            case UIButtonColor.State.Pressed:
            case UIButtonColor.State.Disabled:
                vietPaint.GrayAllWidgets();
                break;
        }
    }

    /// <summary>
    /// Same rule, applied to the Thai button; it stays ungrayed on Normal only while Thai is
    /// selected.
    /// </summary>
    private void OnThaiButtonStateChange(UIButtonColor.State state)
    {
        switch (state)
        {
            case UIButtonColor.State.Normal:
                thaiPaint.ResetAllWidget();
                if ((LanguageType)Enum.Parse(typeof(LanguageType), this.styleState) != LanguageType.Thai)
                {
                    thaiPaint.GrayAllWidgets();
                }
                break;

            case UIButtonColor.State.Hover:
            case UIButtonColor.State.Pressed:
            case UIButtonColor.State.Disabled:
                thaiPaint.GrayAllWidgets();
                break;
        }
    }

    /// <summary>
    /// Same rule, applied to the English button; it stays ungrayed on Normal only while English is
    /// selected.
    /// </summary>
    private void OnEngButtonStateChange(UIButtonColor.State state)
    {
        switch (state)
        {
            case UIButtonColor.State.Normal:
                engPaint.ResetAllWidget();
                if ((LanguageType)Enum.Parse(typeof(LanguageType), this.styleState) != LanguageType.English)
                {
                    engPaint.GrayAllWidgets();
                }
                break;

            case UIButtonColor.State.Hover:
            case UIButtonColor.State.Pressed:
            case UIButtonColor.State.Disabled:
                engPaint.GrayAllWidgets();
                break;
        }
    }

    /// <summary>
    /// Does nothing when no callback is set. Otherwise it reports Chinese_Simplified, even when
    /// that language is already selected.
    /// </summary>
    private void OnCnButtonClick()
    {
        if (mOnSetLanguage != null)
        {
            mOnSetLanguage(LanguageType.Chinese_Simplified);
        }
    }

    private void OnVietButtonClick()
    {
        if (mOnSetLanguage != null)
        {
            mOnSetLanguage(LanguageType.Vietnamese);
        }
    }

    private void OnThaiButtonClick()
    {
        if (mOnSetLanguage != null)
        {
            mOnSetLanguage(LanguageType.Thai);
        }
    }

    private void OnEngButtonClick()
    {
        if (mOnSetLanguage != null)
        {
            mOnSetLanguage(LanguageType.English);
        }
    }

    /// <summary>
    /// Detaches every handler added in SetData and removes setLanguage from the callback. A
    /// delegate other than the one given to SetData leaves mOnSetLanguage unchanged. Resetting init
    /// lets the next SetData attach everything again.
    /// </summary>
    public void Dispose(OnSetLanguage setLanguage)
    {
        EventDelegate.Remove(cnBtn.onClick, OnCnButtonClick);
        EventDelegate.Remove(vietBtn.onClick, OnVietButtonClick);
        EventDelegate.Remove(thaiBtn.onClick, OnThaiButtonClick);
        EventDelegate.Remove(engBtn.onClick, OnEngButtonClick);
        cnBtn.onStateChange -= OnCnButtonStateChange;
        vietBtn.onStateChange -= OnVietButtonStateChange;
        thaiBtn.onStateChange -= OnThaiButtonStateChange;
        engBtn.onStateChange -= OnEngButtonStateChange;
        mOnSetLanguage -= setLanguage;
        init = false;
    }
}
