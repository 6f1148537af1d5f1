/// <summary>
/// Shows the server buff page over a cover mask and lets the player spend diamonds to open a buff.
/// OnOpenView wires the close button, subscribes to the module's open-buff callback and fills the
/// window from the module's buff list. OnCloseView undoes each of these, so the two must stay
/// paired. A buff click asks for confirmation, checks diamonds and sends the request, and the
/// callback then redraws the window from the module list.
/// </summary>
public class ServerBuffController : GameUIController
{
    protected override void OnOpenView()
    { 
        base.OnOpenView();
        CoverMask(true);
        ServerBuffWindow window = GameView<ServerBuffWindow>();
        EventDelegate.Add(window.closeBtn.onClick, CloseThis);
        // Added with +=, so this controller is notified alongside any handler already assigned,
        // such as the one WeaponCarbonController sets with plain assignment.
        RegistCallback();
        IMagicWeaponDuplicate module = GetGameModule<IMagicWeaponDuplicate>();
        window.SetData(module.mServerBuffList, onClickItemBtnHander);
    }

    void RegistCallback() 
    {
        IMagicWeaponDuplicate module = GetGameModule<IMagicWeaponDuplicate>();
        module.mOnOpenServerBuffCB += OnOpenServerBuffCb;
    }

    void UnRegisCallback() 
    {
        IMagicWeaponDuplicate module = GetGameModule<IMagicWeaponDuplicate>();
        module.mOnOpenServerBuffCB -= OnOpenServerBuffCb;
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false);
        UnRegisCallback();
        ServerBuffWindow window = GameView<ServerBuffWindow>();
        EventDelegate.Remove(window.closeBtn.onClick, CloseThis);
        window.Dispose(onClickItemBtnHander);
    }

    void onClickItemBtnHander(ServerBuff serverBuff) 
    {
        IMagicWeaponDuplicate module = GetGameModule<IMagicWeaponDuplicate>();
        IUser userModule = GetGameModule<IUser>();
        MessageBox(string.Empty, string.Format(LanguageMgr.languageData.serverBuf_sureConsume, serverBuff.mCostGold, serverBuff.mName), delegate()
        {
            if (userModule.mUserInfo.mDiamond < serverBuff.mCostGold)
            {
                ShowMessageTip(LanguageMgr.languageData.activityPve_NoMoney);
                return;
            }
            // CloseMessageBox is reached only after the request is sent; with too few diamonds,
            // the tip shows and the handler returns first.
            module.SendOpenServerBuffRequest(serverBuff.mType);
            CloseMessageBox();
        });
    }

    void OnOpenServerBuffCb(int error_code, ServerBuffType t) 
    {
        // Code 2115 is handled like success apart from an extra tip, and both refresh the window;
        // any other code goes to the generic error display.
        if (error_code == 0 || error_code == 2115)
        {
            if (error_code == 2115)
            {
                ShowMessageTip(LanguageMgr.languageData.serverBuf_somebodyOpen);
            }
            GameView<ServerBuffWindow>().SetData(GetGameModule<IMagicWeaponDuplicate>().mServerBuffList, onClickItemBtnHander);
        }
        else 
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    void CloseThis()
    {
        SetViewActive(false);
    }
}
