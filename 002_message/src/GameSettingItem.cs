/*
 * Drives one row of the game settings list. The row's SettingItemType picks which localized title,
 * on/off text and tint it shows, and a click on its button reports that type back through a
 * handler the caller supplies. SetData stores the type and the audio flags, renders them through
 * SetState, and then wires the button events once, guarded by inited. The picture-quality and
 * language overloads set the title and pass their data to the embedded GameSettingPQ or
 * GameSettingLanguage child. Dispose removes the wiring and clears inited, so a later SetData
 * wires the row again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameSettingItem : UIStyleStateItem
{
    public UILabel tittleLabel;
    public UILabel musicLabel;
    public UIButton button;
    public UILabel btnLabel;

    public UIPaintAllWidgets paint;

    public UISprite onOffSprite;

    public GameSettingPQ picQuality;

    public GameSettingLanguage language;

    /// <summary>
    /// Row type. It chooses the SetState branch and is the value passed to mOnButtonHandler on each
    /// click.
    /// </summary>
    private SettingItemType mState;

    private bool mBgMusic;

    private bool mGameMusicEffect;

    /// <summary>
    /// Guards the one-time event hookup in the first SetData. Because onStateChange is attached
    /// with +=, wiring twice would run OnButtonStateChange twice per state change. Dispose sets it
    /// back to false.
    /// </summary>
    private bool inited = false;

    public OnButtonClickHandler mOnButtonHandler;

    public delegate void OnButtonClickHandler(SettingItemType itemType);

    /// <summary>
    /// Applies the row type to the labels and colors, then writes the type name into styleState.
    /// Example: BgMusic with mBgMusic false sets the Off text, shows onOffSprite, grays the widgets
    /// and gives the button a gray default color.
    /// </summary>
    protected void SetState()
    {
        switch (mState)
        {
            case SettingItemType.BgMusic:
                tittleLabel.text = LanguageMgr.languageData.gameSetting_BgMusic;
                musicLabel.text = mBgMusic ? LanguageMgr.languageData.gameSetting_BgMusicOn : LanguageMgr.languageData.gameSetting_BgMusicOff;
                NGUITools.SetActive(onOffSprite.gameObject, !mBgMusic);

                if (mBgMusic == false)
                {
                    paint.GrayAllWidgets();
                    // Set after GrayAllWidgets, so the on/off sprite ends up white whatever the
                    // gray pass did to it.
                    onOffSprite.color = Color.white;
                    button.defaultColor = Color.gray;
                }
                else
                {
                    button.defaultColor = Color.white;
                }
                break;

            case SettingItemType.GameMusicEffect:
                tittleLabel.text = LanguageMgr.languageData.gameSetting_GameMusicEffect;
                musicLabel.text = mGameMusicEffect ? LanguageMgr.languageData.gameSetting_GameMusicEffectOn : LanguageMgr.languageData.gameSetting_GameMusicEffectOff;
                NGUITools.SetActive(onOffSprite.gameObject, !mGameMusicEffect);

                if (mGameMusicEffect == false)
                {
                    paint.GrayAllWidgets();
                    onOffSprite.color = Color.white;
                    button.defaultColor = Color.gray;
                }
                else
                {
                    button.defaultColor = Color.white;
                }
                break;

            // Only the title is set here. The quality buttons are rendered by the GameSettingPQ
            // child in the SetData overload below.
            case SettingItemType.PictureQuality:
                tittleLabel.text = LanguageMgr.languageData.gameSetting_PQ;
                break;

            case SettingItemType.Announcement:
                tittleLabel.text = LanguageMgr.languageData.gameSetting_Announcement;
                btnLabel.text = LanguageMgr.languageData.gameSetting_AnnouncementBtnLabel;
                break;

            case SettingItemType.ExchangeCode:
                tittleLabel.text = LanguageMgr.languageData.gameSetting_ExchangeCode;
                btnLabel.text = LanguageMgr.languageData.gameSetting_ExchangeCodeBtnLabel;
                break;

            case SettingItemType.Language:
                tittleLabel.text = LanguageMgr.languageData.gameSetting_Language;
                break;
        }
        this.styleState = mState.ToString();
    }

    protected override Type stateType
    {
        get { return typeof(SettingItemType); }
    }

    /// <summary>
    /// Both flags default to true, so rows that are not audio rows can leave them out. SetState
    /// reads only the flag that matches itemType.
    /// </summary>
    public void SetData(SettingItemType itemType, OnButtonClickHandler onButtonHandler, bool bgMusic = true, bool gameMusicEffect = true)
    {
        this.mState = itemType;
        this.mBgMusic = bgMusic;
        this.mGameMusicEffect = gameMusicEffect;
        SetState();
        // Assigned with = rather than +=, so each call replaces the previous click handler.
        mOnButtonHandler = onButtonHandler;
        if (inited == false)
        {
            EventDelegate.Set(button.onClick, OnButtonClick);
            button.onStateChange += OnButtonStateChange;
            inited = true;
        }
    }

    /// <summary>
    /// Renders the row as a picture-quality row and forwards the mode and callback to picQuality.
    /// The row's own button events are not wired by this overload.
    /// </summary>
    public void SetData(ResolutionSetting.ResolutionMode mode, GameSettingPQ.OnSetResolution setResolution)
    {
        mState = SettingItemType.PictureQuality;
        SetState();
        picQuality.SetData(mode, setResolution);
    }

    /// <summary>
    /// Same pattern for the language row: set the title, then forward the language and callback to
    /// the language child.
    /// </summary>
    public void SetData(LanguageType lanType, GameSettingLanguage.OnSetLanguage setLanguage)
    {
        mState = SettingItemType.Language;
        SetState();
        language.SetData(lanType, setLanguage);
    }

    private void OnButtonClick()
    {
        if (mOnButtonHandler != null)
        {
            mOnButtonHandler(mState);
        }
    }

    /// <summary>
    /// On Normal, the widgets are restored and then grayed again when this is an audio row that is
    /// switched off, so the off look returns after hover or press. Every other state grays the
    /// whole row. After each Normal pass the on/off sprite is set back to white.
    /// </summary>
    private void OnButtonStateChange(UIButtonColor.State state)
    {
        switch (state)
        {
            case UIButtonColor.State.Normal:
                paint.ResetAllWidget();
                if (mState == SettingItemType.BgMusic && mBgMusic == false)
                {
                    paint.GrayAllWidgets();
                }
                if (mState == SettingItemType.GameMusicEffect && mGameMusicEffect == false)
                {
                    paint.GrayAllWidgets();
                }
                onOffSprite.color = Color.white;
                break;

            case UIButtonColor.State.Hover:
            case UIButtonColor.State.Pressed:
            case UIButtonColor.State.Disabled:
                paint.GrayAllWidgets();
                break;
        }
    }

    /// <summary>
    /// Removes the given click handler and this row's click hookup. For audio rows it also removes
    /// the state-change hookup. It then disposes both child selectors whatever the row type, so
    /// every row's picQuality and language references must be set. Clearing inited lets the next
    /// SetData wire the button again.
    /// </summary>
    public void Dispose(OnButtonClickHandler onButtonHandler, GameSettingPQ.OnSetResolution setResolution, GameSettingLanguage.OnSetLanguage setLanguage)
    {
        mOnButtonHandler -= onButtonHandler;
        EventDelegate.Remove(button.onClick, OnButtonClick);
        if (mState == SettingItemType.BgMusic || mState == SettingItemType.GameMusicEffect)
        {
            button.onStateChange -= OnButtonStateChange;
        }
        picQuality.Dispose(setResolution);
        language.Dispose(setLanguage);
        inited = false;
    }
}
