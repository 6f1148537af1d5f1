/*
 * Opens the lobby entrance list. SetLobbyEntraceData must be called first to store the entries,
 * the window type and a click callback. OnOpenView passes the entries to the window and routes
 * item clicks by index to that callback. Closing removes the mask and the close-button hook.
 */
using System.Collections.Generic;
using UnityEngine;

public class LobbyEntraceController : GameUIController
{
    private List<LobbyEntraceVO> mVos;
    private LobbyEntraceItem.WindowType mWindowType;

    public delegate void OnClickEntraceItemHandler(int index);

    private OnClickEntraceItemHandler mOnClickEntraceItemHandler; 


    protected override void OnOpenView()
    {
        base.OnOpenView();
        CoverMask(true);
        LobbyEntraceWindow lew = GameView<LobbyEntraceWindow>();
        // Must be set before lew.SetData, because the window copies this handler onto each item as
        // it fills them.
        lew.onClickEntraceItemHandler = OnClickItemCallHandler;
        lew.SetData(mVos , mWindowType);
        EventDelegate.Set(lew.closeButton.onClick , CloseThis);
    }

    void CloseThis()
    {
        SetViewActive(false);
    }
    
    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false);
        LobbyEntraceWindow lew = GameView<LobbyEntraceWindow>();
        EventDelegate.Remove(lew.closeButton.onClick, CloseThis);
    }
    private void OnClickItemCallHandler(int index)
    {
        // A null callback is allowed, and the click is then dropped.
        if(mOnClickEntraceItemHandler != null)
        {
            mOnClickEntraceItemHandler(index);
        }
    }
    public void SetLobbyEntraceData(List<LobbyEntraceVO> vos, LobbyEntraceItem.WindowType windowType , OnClickEntraceItemHandler onClickEntraceItemHandler)
    {
        mVos = vos;
        mWindowType = windowType;
        mOnClickEntraceItemHandler = onClickEntraceItemHandler;
    }
}
