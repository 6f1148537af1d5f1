/*
 * Runs a cutscene view that goes straight to loading a match. Opening the view wires the skip
 * button and prepares the game guide, then ShowSpineCut runs the same path as pressing skip. That
 * path hides the view and switches the state machine to Loading, with MatchEndCallBack as the
 * match's end callback. When the match ends, the callback shows the current state's spine
 * controller if one is registered, and returns to the lobby main view when it closes; without it,
 * the lobby opens at once.
 */
using UnityEngine;
using System.Collections.Generic;
using message;

public class ChooseAvatarCutsceneController : GameUIController
{
    ChooseAvatarCutsceneWindow mPanel;

    protected override void OnOpenView()
    {
        mPanel = GameView<ChooseAvatarCutsceneWindow>();
        // EventDelegate.Set replaces any handlers already on the button, so reopening the view
        // leaves exactly one skip handler; OnCloseView removes it again.
        EventDelegate.Set(mPanel._skipBtn.onClick, OnClickSkipBtn);

        base.OnOpenView();

        CheckGameGuide();

        ShowSpineCut();
    }

    protected override void OnCloseView()
    {
        mPanel.mFinishCB = null;
        EventDelegate.Remove(mPanel._skipBtn.onClick, OnClickSkipBtn);
        base.OnCloseView();
    }


    void CheckGameGuide()
    {
        // With a pending guide, the guide view is shown between LockUI and UnLockUI; otherwise
        // only its groupIndex is set to -1.
        if (GameLocalSetting.haveNewGuide)
        {
            LockUI();
            GameGuideController gameGuideCtrl = GetController<GameGuideController>(GameViewTag.gameGuide);
            gameGuideCtrl.SetViewActive(true);
            UnLockUI();
        }
        else
        {
            GameGuideController gameGuideCtrl = GetController<GameGuideController>(GameViewTag.gameGuide);
            gameGuideCtrl.groupIndex = -1;
        }


    }

    void OnClickSkipBtn()
    {
        // The view is hidden before the state switch, so Loading starts without it.
        SetViewActive(false);

        MatchStateParam param = ShowMatchData.CreateGuildMatchParam(MatchEndCallBack);
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Loading, param);
    }

    public void DirectToPlaying()
    {

        CheckGameGuide();
        // Same match start as the skip button, but this view is not hidden first.
        MatchStateParam param = ShowMatchData.CreateGuildMatchParam(MatchEndCallBack);
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Loading, param);
    }

    void ShowSpineCut()
    {
        OnClickSkipBtn();
    }

    void MatchEndCallBack(MatchReturnResult res, Match_Result result, object otherParam)
    {
        // The spine controller is looked up in whichever state is current when the match ends, not
        // in the state that started it.
        SpinePanelController spineCtrl = GameApp.Inst.StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.spine) as SpinePanelController;
        if (spineCtrl != null)
        {
            CloseAllView();
            spineCtrl.spineIndex = 0;
            spineCtrl.SetViewActive(true);
            // The lobby switch waits until the spine view closes.
            spineCtrl.onCloseHandler = () =>
            {

                GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby,
                    new LobbyStateParam()
                    {
                        ViewTag = GameViewTag.lobbyMain
                    });
            };
        }
        else
        {
            GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby,
                    new LobbyStateParam()
                    {
                        ViewTag = GameViewTag.lobbyMain
                    });
            Debug.LogError("spineCtrl is null");
        }
    }
}
