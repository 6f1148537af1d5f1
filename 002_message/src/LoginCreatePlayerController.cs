/*
 * Runs character creation. Opening registers the module's create-player callback, wires the
 * return, start and name-change events, caches the module's forbidden-word list and gives the
 * window a handler that fills the name field with a random name; closing reverses each step. Every
 * edit to the name is checked against a locale length limit and the word list, which masks
 * forbidden words and toggles the start button. Starting sends the gender and name to the module,
 * and a success code starts the game-server login.
 */
using System;
using System.Collections.Generic;
using System.Security.AccessControl;
using ArtSharedDll;
using UnityEngine;

public class LoginCreatePlayerController : GameUIController
{
    /// <summary>
    /// Copied at open and used only for masking; CheckNameIsLegal reads the module's list again on
    /// each call.
    /// </summary>
    private List<string> illegalityWords;

    /// <summary>
    /// Reused buffer of positions in illegalityWords found in the current name; it is cleared
    /// before each scan.
    /// </summary>
    private List<int> illeWordIndex = new List<int>();

    protected override void OnOpenView()
    {
        base.OnOpenView();

        // Assignment replaces any callback the module already holds; OnCloseView removes this one
        // with -=.
        GetGameModule<ICreatePlayer>().mOnCreatePlayerCb = CreatePlayerCb;

        var loginCreatePlayerWindow = GameView<LoginCreatePlayerWindow>();

        EventDelegate.Set(loginCreatePlayerWindow.returnLoginBtn.onClick, ReturnToLoginWnd);
        EventDelegate.Set(loginCreatePlayerWindow.startGameBtn.onClick, StartGame);
        EventDelegate.Set(loginCreatePlayerWindow.nameInput.onChange, OnNameInputChange);
        illegalityWords = GetGameModule<IIllegalityWords>().KeyWords;

        loginCreatePlayerWindow.SetData(RandomNameAniOverHandler);
    }

    protected override void OnCloseView()
    {
        GetGameModule<ICreatePlayer>().mOnCreatePlayerCb -= CreatePlayerCb;

        var loginCreatePlayerWindow = GameView<LoginCreatePlayerWindow>();

        EventDelegate.Remove(loginCreatePlayerWindow.returnLoginBtn.onClick, ReturnToLoginWnd);
        EventDelegate.Remove(loginCreatePlayerWindow.startGameBtn.onClick, StartGame);
        EventDelegate.Remove(loginCreatePlayerWindow.nameInput.onChange, OnNameInputChange);
        loginCreatePlayerWindow.Dispose(RandomNameAniOverHandler);

        base.OnCloseView();
    }

    void CreatePlayerCb(int retCode)
    {
        if (ErrorCode.OperateSucess == retCode)
        {
            LogWrapper.LogInfo("创建角色成功，调用游戏服登录接口");
            GameApp.Inst.StartLoginSDK(true);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    private void StartGame()
    {
        var loginCreatePlayerWindow = GameView<LoginCreatePlayerWindow>();

        // Only emptiness is checked here; the length and word rules rely on OnNameInputChange
        // having disabled the start button.
        if (string.IsNullOrEmpty(loginCreatePlayerWindow.nameInput.value))
        {
            loginCreatePlayerWindow.logIllegality.text = LanguageMgr.languageData.login_nickgameNull;
            loginCreatePlayerWindow.logIllegality.color = Color.white;
            NGUITools.SetActive(loginCreatePlayerWindow.logIllegality.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(loginCreatePlayerWindow.logIllegality.gameObject, false);
            GetGameModule<ICreatePlayer>().SendCreatePlayerRequest(loginCreatePlayerWindow.IsMale, loginCreatePlayerWindow.nameInput.value);
        }
    }

    void OnNameInputChange()
    {
        var loginCreatePlayerWindow = GameView<LoginCreatePlayerWindow>();
        // The length limit is 14 characters for the th_TH locale and 12 otherwise; longer input
        // disables the start button before any word check.
        if (loginCreatePlayerWindow.nameInput.value.Length > (GameApp.Inst.LocaleType == ELocaleType.th_TH ? 14 : 12))
        {
            NGUITools.SetActive(loginCreatePlayerWindow.logIllegality.gameObject, true);
            loginCreatePlayerWindow.logIllegality.text = LanguageMgr.languageData.login_inputValueExceedSix;
            loginCreatePlayerWindow.logIllegality.color = Color.white;
            loginCreatePlayerWindow.startGameBtn.isEnabled = false;
            return;
        }
        var nameState = CheckNameIsLegal(loginCreatePlayerWindow.nameInput.value);
        switch (nameState)
        {
            // Empty input enables the button, and StartGame then shows the empty-name hint instead
            // of sending.
            case CheckState.empty:
                NGUITools.SetActive(loginCreatePlayerWindow.logIllegality.gameObject, false);
                loginCreatePlayerWindow.startGameBtn.isEnabled = true;
                break;
            case CheckState.illegal:
                loginCreatePlayerWindow.logIllegality.text = LanguageMgr.languageData.login_illegalityLabel;
				loginCreatePlayerWindow.logIllegality.color= Color.red;
                NGUITools.SetActive(loginCreatePlayerWindow.logIllegality.gameObject, true);
                loginCreatePlayerWindow.startGameBtn.isEnabled = false;
                // All matching indices are gathered before any replacement, so a word that
                // overlaps one already masked may no longer be found. With forbidden words ab and
                // bc, abc becomes **c and bc is left unmatched.
                illeWordIndex.Clear();
                for (int i = 0; i < illegalityWords.Count; i++)
                {
                    if (loginCreatePlayerWindow.nameInput.value.Contains(illegalityWords[i]))
                    {
                        illeWordIndex.Add(i);
                    }
                }
                for (int i = 0; i < illeWordIndex.Count; i++)
                {
                    // Each occurrence becomes asterisks of equal length, so the name length does
                    // not change: with ab forbidden, xaby becomes x**y.
                    string replaceText = new string('*', illegalityWords[illeWordIndex[i]].Length);
                    LogWrapper.LogError("erro" + loginCreatePlayerWindow.nameInput.value);
                    loginCreatePlayerWindow.nameInput.value = loginCreatePlayerWindow.nameInput.value.Replace(illegalityWords[illeWordIndex[i]], replaceText);
                }
                break;
            case CheckState.legal:
                NGUITools.SetActive(loginCreatePlayerWindow.logIllegality.gameObject, false);
                loginCreatePlayerWindow.startGameBtn.isEnabled = true;
                break;
        }
    }

    private void ReturnToLoginWnd()
    {
        // On this one platform code the dedicated select-server view opens; otherwise the standard
        // one opens, with logIn cleared first.
        if (PluginMgr.GetPlatformCode() == WsdkPlatform.Pf_Dalderex_YYB)
        {
            LoginSelectServerYYBController selectServerYYBController = GetController<LoginSelectServerYYBController>(GameViewTag.logInSelectServerYYB);
            selectServerYYBController.SetViewActive(true);
            SetViewActive(false);
            return;
        }

        LoginSelectServerController selectServerController =
        GetController<LoginSelectServerController>(GameViewTag.logInSelectServer);
        selectServerController.logIn = false;
        selectServerController.SetViewActive(true);
        SetViewActive(false);
    }

    public override void IndirectCloseView()
    {
        // An indirect close returns to server selection rather than just hiding this view.
        ReturnToLoginWnd();
    }

    private void RandomNameAniOverHandler()
    {
        var loginCreatePlayerWindow = GameView<LoginCreatePlayerWindow>();
        NGUITools.SetActive(loginCreatePlayerWindow.logIllegality.gameObject, false);
        // The random name depends on the window's current gender choice. The hint is hidden first
        // because the generated name replaces whatever was flagged.
        loginCreatePlayerWindow.nameInput.value = GetGameModule<ICreatePlayer>().GetRandName(loginCreatePlayerWindow.IsMale);
    }

    private CheckState CheckNameIsLegal(string nickname)
    {
        if (string.IsNullOrEmpty(nickname))
        {
            return CheckState.empty;
        }

        string pattern = "^[\\u4e00-\\u9fa5_a-zA-Z0-9]+$";

        var illegal = GetGameModule<IIllegalityWords>().KeyWords;

        for (int i = 0; i < illegal.Count; i++)
        {
            // string.Contains is ordinal and case-sensitive, so a forbidden word matches only with
            // the same letters and case.
            if (nickname.Contains(illegal[i]))
            {
                return CheckState.illegal;
            }
        }
        return CheckState.legal;
    }

    private enum CheckState
    {
        empty,
        legal,
        illegal,
    }
}
