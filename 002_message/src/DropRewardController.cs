/*
 * Drives the reward-drop window. Callers set the atlas, top tip, reward list and close callback
 * before the view opens. On open it covers the screen with a mask, connects the close button and
 * item clicks, and fills the window. On close it undoes each of these steps.
 */
using System.Collections.Generic;
using UnityEngine;

public class DropRewardController : GameUIController
{
    private UIAtlas mAtlas;
    private string mTitle;
    private string mTopTip = string.Empty;
    private List<GameSmallHeadItemVO> mRewardList = null;

    public ControllerVoidDelegate onCloseHandler = null;

    public UIAtlas Atlas
    {
        set
        {
            mAtlas = value;
        }
    }

    public string Title
    {
        set
        {
            mTitle = value;
        }
    }

    public string TopTip
    {
        set
        {
            mTopTip = value;
        }
    }

    public List<GameSmallHeadItemVO> rewardList
    {
        set
        {
            mRewardList = value;
        }
    }

    protected override void OnCloseView()
    {
        CoverMask(false);

        DropRewardWindow win = GameView<DropRewardWindow>();
        win.Destory();
        EventDelegate.Remove(win.mCloseBtn.onClick, CloseThisView);
    }

    protected override void OnOpenView()
    {
        CoverMask(true);

        // Any value set through Title is replaced here by the localized text, so the setter has no
        // effect on what is shown.
        mTitle = LanguageMgr.languageData.boss_reward;

        DropRewardWindow win = GameView<DropRewardWindow>();
        EventDelegate.Set(win.mCloseBtn.onClick, CloseThisView);
        win.onGameSmallHeadItemClickHandler = GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem;
        win.SetData(mTitle, mRewardList, false, true);
        // The tip, and with it the atlas, is applied only when a non-empty tip was set.
        if (!string.IsNullOrEmpty(mTopTip))
        {
            win.SetTipLabelAtlas(mTopTip, mAtlas);
        }
    }

    public void ShowBtnEffect(bool showBtnEffect)
    {
        DropRewardWindow _dropRewardWindow = GameView<DropRewardWindow>();
        _dropRewardWindow.ShowBtnEffect(showBtnEffect);
    }

    private void CloseThisView()
    {
        SetViewActive(false);
        // The callback runs once and is then cleared, so a later close will not call it again
        // unless it is set anew.
        if (onCloseHandler != null)
        {
            onCloseHandler();
            onCloseHandler = null;
        }
    }
}
