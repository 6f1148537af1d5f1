/*
 * Runs a debug login view. Opening covers the screen with a mask and hands the window a click
 * handler, which checks that the typed user ID is present and made of numeric characters, parses
 * it to an int and passes it to ChooseAvatarDebugLogin. The password argument is not read. A
 * successful login, or an indirect close, hides the view and fires onCloseHandler once.
 */
using System.Collections.Generic;
using ArtSharedDll;
using System;

internal class TestUserInfo {
    public int mUserId;
    public string mPassword;
}

public class LoginController : GameUIController {
    /// <summary>
    /// Invoked once by CloseThisView and then cleared, so a caller must set it again before every
    /// close it wants to hear about.
    /// </summary>
    public ControllerVoidDelegate onCloseHandler;
    public const bool mCheckVirsion = false;

    protected override void OnCloseView() {
        base.OnCloseView();
        CoverMask(false);

        // The mask is removed and the window disposed after the base close runs, reversing what
        // OnOpenView set up.
        LoginWindow loginWindow = GameView<LoginWindow>();
        loginWindow.Dispose();
    }

    protected override void OnOpenView() {
        CoverMask(true);
        LoginWindow loginWindow = GameView<LoginWindow>();
        loginWindow.onLoginBtnClickHandler = OnSelectItemHandler;
        loginWindow.SetData();
    }

    /// <summary>
    /// A failed check shows a message box and keeps the view open; only a parsed ID reaches the
    /// login call and closes the view.
    /// </summary>
    private void OnSelectItemHandler(string userId, string password) {
        if (string.IsNullOrEmpty(userId)) {
            MessageBox(string.Empty, "请输入用户ID", CloseMessageBox);
            return;
        }

        if (!IsNum(userId)) {
            MessageBox(string.Empty, "请输入数字账号", CloseMessageBox);
            return;
        }

        int avatarId = int.Parse(userId);
        GameApp.Inst.ChooseAvatarDebugLogin(avatarId);
        CloseThisView();
    }

    /// <summary>
    /// Returns true for an empty string, which is why the caller tests for empty input first.
    /// char.IsNumber accepts any Unicode numeric character, not only ASCII 0-9.
    /// </summary>
    private bool IsNum(string str) {
        for (int i = 0; i < str.Length; i++) {
            if (!System.Char.IsNumber(str, i))
                return false;
        }
        return true;
    }

    private void CloseThisView() {
        SetViewActive(false);
        if (onCloseHandler != null) {
            onCloseHandler();
            // The field is cleared after the call, so any new onCloseHandler the handler assigns
            // during the call is overwritten with null.
            onCloseHandler = null;
        }
    }

    /// <summary>
    /// A close from outside goes through the same path, so onCloseHandler still fires.
    /// </summary>
    public override void IndirectCloseView() {
        CloseThisView();
    }

    #region TestWork

    static Dictionary<string, TestUserInfo> mTestUser = new Dictionary<string, TestUserInfo>
        {
            {"banshu001", new TestUserInfo{mUserId = 1001, mPassword = "banshu"}},
            {"banshu002", new TestUserInfo{mUserId = 1002, mPassword = "banshu"}},
            {"banshu003", new TestUserInfo{mUserId = 1003, mPassword = "banshu"}},
            {"banshu004", new TestUserInfo{mUserId = 1004, mPassword = "banshu"}},
            {"banshu005", new TestUserInfo{mUserId = 1005, mPassword = "banshu"}},
            {"banshu006", new TestUserInfo{mUserId = 1006, mPassword = "banshu"}},
            {"test1", new TestUserInfo{mUserId = 10001, mPassword = "test"}},
            {"test2", new TestUserInfo{mUserId = 10002, mPassword = "test"}},
            {"test3", new TestUserInfo{mUserId = 10003, mPassword = "test"}},
            {"test4", new TestUserInfo{mUserId = 10004, mPassword = "test"}},
            {"test5", new TestUserInfo{mUserId = 10005, mPassword = "test"}},
            {"test6", new TestUserInfo{mUserId = 10006, mPassword = "test"}},
            {"test7", new TestUserInfo{mUserId = 10007, mPassword = "test"}},
            {"test8", new TestUserInfo{mUserId = 10008, mPassword = "test"}},
            {"test9", new TestUserInfo{mUserId = 10009, mPassword = "test"}},
            {"test10", new TestUserInfo{mUserId = 100010, mPassword = "test"}},
            {"test11", new TestUserInfo{mUserId = 100011, mPassword = "test"}},
            {"test12", new TestUserInfo{mUserId = 100012, mPassword = "test"}},
            {"test13", new TestUserInfo{mUserId = 100013, mPassword = "test"}},
            {"test14", new TestUserInfo{mUserId = 100014, mPassword = "test"}},
            {"test15", new TestUserInfo{mUserId = 100015, mPassword = "test"}},
            {"test16", new TestUserInfo{mUserId = 100016, mPassword = "test"}},
            {"test17", new TestUserInfo{mUserId = 100017, mPassword = "test"}},
            {"test18", new TestUserInfo{mUserId = 100018, mPassword = "test"}},
            {"test19", new TestUserInfo{mUserId = 100019, mPassword = "test"}},
            {"test20", new TestUserInfo{mUserId = 100020, mPassword = "test"}}
        };
    #endregion
}
