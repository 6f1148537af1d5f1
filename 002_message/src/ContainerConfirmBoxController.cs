/*
 * Drives a reusable confirmation dialog. ShowConfirmBox stores the texts, button options and
 * callbacks in fields. If the dialog is already visible, it pushes them straight into the
 * ContainerConfirmBoxWindow; otherwise it activates the view, and OnOpenView binds the three
 * buttons and pushes the same fields. The cancel and force-close buttons run their callback when
 * one was given and otherwise just hide the dialog, while the confirm button only runs its
 * callback. OnCloseView removes the button bindings and the cover mask set on open.
 */
using UnityEngine;
using System.Collections.Generic;

public class ContainerConfirmBoxController :GameUIController
{
    string mInnerTitle = null;
    string mContentStr = null;
    /// <summary>
    /// Callbacks run only from button clicks; OnCloseView clears the confirm and cancel ones but
    /// not the force-close one.
    /// </summary>
    ControllerVoidDelegate mOnconfirmHandler = null;
    ControllerVoidDelegate mOnCloseHandler = null;
    ControllerVoidDelegate mOnForceCloseHandler = null;
    bool mShowCancleButton = false;
    string mConfirmString = null;
    string mCancleString = null;
    bool mCancleUseWarnButtonStyle = true;
    bool mIsNormalDepth = true;
    bool mForceContentCenter = false;
    string mtopTitleString = null;
    UIRichText.Direction mInnerTitleLabelAlign;

    public void ShowConfirmBox( string innerTitle , string contentStr , ControllerVoidDelegate confirmHandler , bool showCancleButton = false , ControllerVoidDelegate cancleHandler = null , string confirmString = "" , string cancleString = "" , ControllerVoidDelegate forceCloseHandler = null , bool cancleUseWarnButtonStyle = true , bool isNormalDepth = true , UIRichText.Direction innerTitleLabelAlign = UIRichText.Direction.Center, bool forceContentCenter = false , string topTitleString = "")
    {
        mInnerTitle = innerTitle;
        mContentStr = contentStr;
        mOnconfirmHandler = confirmHandler;
        mOnCloseHandler = cancleHandler;
        mShowCancleButton = showCancleButton;
        // A null or empty label falls back to the localized OK or NO text, so from this path the
        // window always receives non-empty button labels.
        mConfirmString = !string.IsNullOrEmpty(confirmString) ? confirmString : LanguageMgr.languageData.global_prompt_OK;
        mCancleString = !string.IsNullOrEmpty(cancleString) ? cancleString : LanguageMgr.languageData.global_prompt_NO;
        mOnForceCloseHandler = forceCloseHandler;
        mCancleUseWarnButtonStyle = cancleUseWarnButtonStyle;
        mIsNormalDepth = isNormalDepth;
        mInnerTitleLabelAlign = innerTitleLabelAlign;
        mForceContentCenter = forceContentCenter;
        mtopTitleString = topTitleString;
        // A second call while the box is open reuses the visible window, so OnOpenView does not
        // run again and the bindings from the first open stay in place.
        if (IsActive())
        {
            ContainerConfirmBoxWindow proxy = GameView<ContainerConfirmBoxWindow>();
            // The force-close button is shown only when a force-close callback was supplied.
            proxy.SetData(mInnerTitle, mContentStr, mShowCancleButton, mConfirmString, mCancleString, mOnForceCloseHandler != null, mCancleUseWarnButtonStyle, mIsNormalDepth, mInnerTitleLabelAlign, mForceContentCenter, topTitleString);
        }
        else
        {
            SetViewActive(true);
        }
    }

    /// <summary>
    /// Changes only the body text of an open box; on a hidden box the call does nothing, not even
    /// storing the text. The top title is passed empty, so the window shows its default title.
    /// </summary>
    public void UpDateContentString(string contentStr)
    {
        if (IsActive())
        {
            mContentStr = contentStr;
            ContainerConfirmBoxWindow proxy = GameView<ContainerConfirmBoxWindow>();
            proxy.SetData(mInnerTitle, mContentStr, mShowCancleButton, mConfirmString, mCancleString, mOnForceCloseHandler != null, mCancleUseWarnButtonStyle, mIsNormalDepth, mInnerTitleLabelAlign, mForceContentCenter, string.Empty);
        }
    }
    protected override void OnCloseView()
    {
        CoverMask(false);
        ContainerConfirmBoxWindow proxy = GameView<ContainerConfirmBoxWindow>();

        EventDelegate.Remove(proxy.confirmBt.onClick, this.OnClickConfrimBt);
        EventDelegate.Remove(proxy.cancleBt.onClick, this.CloseThisView);
        EventDelegate.Remove(proxy.forceCloseBt.onClick, this.ForceOnCloseView);

        mOnconfirmHandler = null;
        mOnCloseHandler = null;

    }

    protected override void OnOpenView()
    {
        CoverMask(true);
        ContainerConfirmBoxWindow proxy = GameView<ContainerConfirmBoxWindow>();

        EventDelegate.Set(proxy.confirmBt.onClick, new EventDelegate.Callback(OnClickConfrimBt));
        EventDelegate.Set(proxy.cancleBt.onClick, new EventDelegate.Callback(CloseThisView));
        EventDelegate.Set(proxy.forceCloseBt.onClick, new EventDelegate.Callback(ForceOnCloseView));

        proxy.SetData(mInnerTitle, mContentStr, mShowCancleButton, mConfirmString, mCancleString, mOnForceCloseHandler != null, mCancleUseWarnButtonStyle, mIsNormalDepth, mInnerTitleLabelAlign, mForceContentCenter, mtopTitleString);
    }

    /// <summary>
    /// Confirm does not hide the dialog by itself; the supplied handler must close it when that is
    /// wanted.
    /// </summary>
    void OnClickConfrimBt()
    {
        if (mOnconfirmHandler != null)
        {
            mOnconfirmHandler();
        }
       
    }

    /// <summary>
    /// A supplied cancel handler replaces the default hide, so that handler decides whether the box
    /// closes.
    /// </summary>
    void CloseThisView()
    {
       
        if (mOnCloseHandler != null)
        {
            mOnCloseHandler(); 
        }
        else
        {
            this.SetViewActive(false);
        }
       
    }

    /// <summary>
    /// Same rule as cancel: a force-close handler replaces the default hide.
    /// </summary>
    void ForceOnCloseView()
    {
        
        if (mOnForceCloseHandler != null)
        {
            mOnForceCloseHandler();
        }
        else
        {
            this.SetViewActive(false);
        }
        
    }



}
