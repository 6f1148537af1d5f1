/*
 * Drives a modal text editor for creating a faction, renaming it or editing its enounce text.
 * Opening binds the buttons and change handlers, loads the illegal word list, runs the matching
 * change handler once and then fills the window; closing unbinds them and empties both inputs.
 * Each change masks listed words with asterisks and enables confirm only for non-empty, unmasked
 * text the user can afford. Confirm passes the input to the caller's onConfirmHandler and always
 * closes the view.
 */
using System.Collections.Generic;
using UnityEngine;


public class FactionInfoEditorController : GameUIController
{
    public delegate void OnConfirmHandler(string intputValue);

    public FactionInfoEditorWindow.State mEditorState;
    /// <summary>
    /// Starting text for the editor; confirm skips the callback when the input still equals it,
    /// unless it is null or empty.
    /// </summary>
    public string mCurUseString;
    public OnConfirmHandler onConfirmHandler;
    /// <summary>
    /// Assigned from the illegal word module on each open; both change handlers loop over it, so it
    /// must be loaded before they run.
    /// </summary>
    List<string> illegalityWords;
    /// <summary>
    /// Indices into illegalityWords found in the current input; the list is reused and cleared on
    /// every change.
    /// </summary>
    List<int> illeWordIndex = new List<int>();

    protected override void OnCloseView()
    {
        base.OnCloseView();

        CoverMask(false);
        var view = GameView<FactionInfoEditorWindow>();

        // Detaches the handlers bound in OnOpenView so the closed view's buttons and inputs stop
        // calling into this controller.
        EventDelegate.Remove(view.btnClosed.onClick, CloseThisView);
        EventDelegate.Remove(view.btnCancel.onClick, CloseThisView);
        EventDelegate.Remove(view.btnConfirm.onClick, OnClickConfirmHandler);
        EventDelegate.Remove(view.nameInput.onChange, NameInputOnChange);
        EventDelegate.Remove(view.enounceInput.onChange, EnounceInputOnChange);

        // Clears both inputs so the next opening does not start from the previous text.
        view.nameInput.value = string.Empty;
        view.enounceInput.value = string.Empty;
    }

    private void CloseThisView()
    {
        this.SetViewActive(false);
    }

    protected override void OnOpenView()
    {
        base.OnOpenView();
        CoverMask(true);
        var view = GameView<FactionInfoEditorWindow>();

        EventDelegate.Set(view.btnClosed.onClick, CloseThisView);
        EventDelegate.Set(view.btnCancel.onClick, CloseThisView);
        EventDelegate.Set(view.btnConfirm.onClick, OnClickConfirmHandler);
        EventDelegate.Set(view.nameInput.onChange, NameInputOnChange);
        EventDelegate.Set(view.enounceInput.onChange, EnounceInputOnChange);

        view.nameInputWarn.text = LanguageMgr.languageData.chat_illegalityWordWarningLabel;
        illegalityWords = GetGameModule<IIllegalityWords>().KeyWords;

        // Runs the handler for the field in use once so the counter, warning and confirm state
        // match the starting text.
        if (mEditorState == FactionInfoEditorWindow.State.editorFactionEnounce)
        {
            EnounceInputOnChange();
        }
        else
        {
            NameInputOnChange();
        }

        // The caller must set mCurUseString and mEditorState before opening, since both are read
        // here.
        view.SetData(mCurUseString, GetNeedCoinNum(), GetUserCoinNum(), mEditorState);
    }

    private int GetUserCoinNum()
    {
        return GetGameModule<IUser>().mUserInfo.mDiamond;
    }

    /// <summary>
    /// Create and rename costs come from the faction module; enounce edits cost 0, so the coin
    /// check then passes whenever the diamond count is at least 0.
    /// </summary>
    private int GetNeedCoinNum()
    {
        if (mEditorState == FactionInfoEditorWindow.State.createFaction)
        {
            return GetGameModule<IFaction>().GetCreateFactionNeedGold();
        }
        else if (mEditorState == FactionInfoEditorWindow.State.modifyFactionName)
        {
            return GetGameModule<IFaction>().GetChangeFactionNameNeedGold();
        }
        else
        {
            return 0;
        }
    }

    private void OnClickConfirmHandler()
    {
        if (onConfirmHandler != null)
        {
            // The callback fires when there was no starting text or the input differs from it;
            // starting text Alpha left unchanged just closes the view.
            if (string.IsNullOrEmpty(mCurUseString) || mCurUseString != GetInputValue())
            {
                onConfirmHandler(GetInputValue());
            }
        }

        CloseThisView();
    }

    /// <summary>
    /// Reads the enounce input in enounce mode and the name input in both name modes.
    /// </summary>
    private string GetInputValue()
    {
        var view = GameView<FactionInfoEditorWindow>();
        if (this.mEditorState == FactionInfoEditorWindow.State.editorFactionEnounce)
        {
            return view.enounceInput.value;
        }

        return view.nameInput.value;
    }

    private void NameInputOnChange()
    {
        var view = GameView<FactionInfoEditorWindow>();
        // The name limit is 14 characters for th_TH and 12 otherwise; the same expression is
        // used for the counter and the check below.
        view.nameWordNumLabel.text = "(" + view.nameInput.value.Length + "/" + (GameApp.Inst.LocaleType == ArtSharedDll.ELocaleType.th_TH ? 14 : 12) + ")";
        // Over the limit, the length warning shows, confirm is disabled and masking is skipped; 13
        // characters outside th_TH gives 13 > 12.
        if (view.nameInput.value.Length > (GameApp.Inst.LocaleType == ArtSharedDll.ELocaleType.th_TH ? 14 : 12))
        {
            NGUITools.SetActive(view.nameInputWarn.gameObject, true);
            view.nameInputWarn.text = LanguageMgr.languageData.login_inputValueExceedSix;
            view.btnConfirm.isEnabled = false;
        }
        else
        {
            view.btnConfirm.isEnabled = !string.IsNullOrEmpty(view.nameInput.value);

            // Matches are collected first and replaced after, each by asterisks of its own length;
            // with keyword bad, abadc becomes a***c.
            illeWordIndex.Clear();
            for (int i = 0; i < illegalityWords.Count; i++)
            {
                if (view.nameInput.value.Contains(illegalityWords[i]))
                {
                    illeWordIndex.Add(i);
                }
            }

            for (int i = 0; i < illeWordIndex.Count; i++)
            {
                string str = new string('*', illegalityWords[illeWordIndex[i]].Length);
                view.nameInput.value = view.nameInput.value.Replace(illegalityWords[illeWordIndex[i]], str);
            }

            // Each check runs only while confirm is still enabled, giving the order non-empty, no
            // asterisk, enough diamonds; any asterisk, masked or typed, disables confirm.
            if (view.btnConfirm.isEnabled)
            {
                view.btnConfirm.isEnabled = !view.nameInput.value.Contains("*");
            }

            if (view.btnConfirm.isEnabled)
            {
                view.btnConfirm.isEnabled = GetUserCoinNum() >= GetNeedCoinNum();
            }

            NGUITools.SetActive(view.nameInputWarn.gameObject, view.nameInput.value.Contains("*"));
        }
    }

    private void EnounceInputOnChange()
    {
        var view = GameView<FactionInfoEditorWindow>();
        // The counter shows the length against 25 and this method applies no length check; the
        // masking and confirm steps follow the name handler.
        view.wordNumLabel.text = "(" + view.enounceInput.value.Length + "/25)";
        view.btnConfirm.isEnabled = !string.IsNullOrEmpty(view.enounceInput.value);

        illeWordIndex.Clear();
        for (int i = 0; i < illegalityWords.Count; i++)
        {
            if (view.enounceInput.value.Contains(illegalityWords[i]))
            {
                illeWordIndex.Add(i);
            }
        }

        for (int i = 0; i < illeWordIndex.Count; i++)
        {
            string str = new string('*', illegalityWords[illeWordIndex[i]].Length);
            view.enounceInput.value = view.enounceInput.value.Replace(illegalityWords[illeWordIndex[i]], str);
        }

        if (view.btnConfirm.isEnabled)
        {
            view.btnConfirm.isEnabled = !view.enounceInput.value.Contains("*");
        }

        if (view.btnConfirm.isEnabled)
        {
            view.btnConfirm.isEnabled = GetUserCoinNum() >= GetNeedCoinNum();
        }

        NGUITools.SetActive(view.enounceInputWarn.gameObject, view.enounceInput.value.Contains("*"));
    }
}
