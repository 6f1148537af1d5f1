/*
 * Wires the two buttons of FansCorpsWindow while the view is open. OnOpenView binds each button to
 * a handler that opens a URL read from the language data. OnCloseView removes the same handlers,
 * so they stay bound only while the view is open.
 */
using System.Collections.Generic;

using UnityEngine;
using Spark;

public class FansCorpsController : GameUIController
{
    protected override void OnCloseView()
    {
        FansCorpsWindow window = GameView<FansCorpsWindow>();
        EventDelegate.Remove(window.leftBtn.onClick, OnLeftBtnHandler);
        EventDelegate.Remove(window.rightBtn.onClick, OnRightBtnHandler);
    }

    protected override void OnOpenView()
    {
        FansCorpsWindow window = GameView<FansCorpsWindow>();
        EventDelegate.Set(window.leftBtn.onClick, OnLeftBtnHandler);
        EventDelegate.Set(window.rightBtn.onClick, OnRightBtnHandler);
    }

    void OnLeftBtnHandler()
    {
        Application.OpenURL(LanguageMgr.languageData.activityFans_leftUrl);
    }

    void OnRightBtnHandler()
    {
        Application.OpenURL(LanguageMgr.languageData.activityFans_rightUrl);
    }
}
