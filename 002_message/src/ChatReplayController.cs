/*
 * Shows the result window after an arena replay shared in chat finishes, and wires that window's
 * two buttons. RegistCallback points the chat module's replay callback at
 * OnFinishArenaReplayHandler. On success, the handler stores the away quality, passes the outcome
 * to the chatReplay controller through SetShowData and activates its view. OnOpenView then pushes
 * the stored fields into ArenaReplayResultWindow, so SetShowData has to run before the view opens.
 * Button handlers are set on open and removed on close.
 */
using System.Collections.Generic;
using UnityEngine;



public class ChatReplayController : GameUIController
{
    #region 邀请数据
    bool mWin = false;
    string mSelfName;
    int mSelfPower = 0;
    string mTargetName;
    int mTargetPower = 0;
    int targetQua;
    #endregion

    protected override void OnOpenView()
    {
        CoverMask(true, null);

        IUser userModule = GetGameModule<IUser>();
        ArenaReplayResultWindow win = GameView<ArenaReplayResultWindow>();

        //初始化回调函数
        EventDelegate.Set(win.backBt.onClick, OnGoBackToArenaHandler);
        EventDelegate.Set(win.replayBt.onClick,OnReplayHandler);
        // The self quality is read live from the user's main general card; the target quality is
        // the targetQua stored by the replay callback.
        win.SetData(mWin,mSelfName, mSelfPower, mTargetName, mTargetPower,GetGameModule<IUser>().mUserInfo.mMainGeneralsCard.mQua,targetQua);
    }


    protected override void OnCloseView()
    {
        CoverMask(false, null);
        base.OnCloseView();
        IUser userModule = GetGameModule<IUser>();
        ArenaReplayResultWindow win = GameView<ArenaReplayResultWindow>();
        //回调反初始化
        EventDelegate.Remove(win.backBt.onClick, OnGoBackToArenaHandler);
        EventDelegate.Remove(win.replayBt.onClick, OnReplayHandler);
    }

    public void RegistCallback()
    {
        // Assigns rather than adds, so any handler already on mOnReplayCb is replaced;
        // UnRegistCallback removes only this one.
        GetGameModule<IChat>().mOnReplayCb = OnFinishArenaReplayHandler;
    }


    public void UnRegistCallback()
    {
        GetGameModule<IChat>().mOnReplayCb -= OnFinishArenaReplayHandler;
    }

    #region 邀请的回调函数
    void OnFinishArenaReplayHandler(int ret_code,bool win,int homeQua,string homeName,int homePower,int awayQua,string awayName,int awayPower)
    {
        // A ret_code of 0 is success; any other code goes to ProcessErrorCode as a message tip and
        // no result view is shown.
        if(ret_code == 0)
        {
            LogWrapper.LogInfo("弹出重播竞技场结算！");
            this.targetQua = awayQua;
            ChatReplayController controller = GetController<ChatReplayController>(GameViewTag.chatReplay);
            controller.SetShowData(win,homeName,homePower,awayName,awayPower);
            controller.SetViewActive(true);
        }else
        {
           ProcessErrorCode(ret_code, ShowMessageType.messageTip);
        }

        
    }
    #endregion


    public void SetShowData(bool win,string selfName,int selfPower,string targetName,int targetPower)
    {
        this.mWin = win;
        this.mSelfName = selfName;
        this.mSelfPower = selfPower;
        this.mTargetName = targetName;
        this.mTargetPower = targetPower;
    }

    #region Buttons' callbacks
    void OnGoBackToArenaHandler()
    {
        LobbyStateParam param=new LobbyStateParam();
        param.ViewTag=GameViewTag.chat;
        // Returns to the lobby state with the chat view tag in its parameters.
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby,param);
    }

    void OnReplayHandler()
    {
        IReplay replay = GetGameModule<IReplay>();
        replay.PlayAgain();
    }

    #endregion
}
