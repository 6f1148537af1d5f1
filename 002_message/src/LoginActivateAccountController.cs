/*
 * Drives a shared code-entry dialog in one of two modes chosen by mWindowType: account activation
 * or exchange-code redemption. Opening wires the window's close, submit and text-change events,
 * fills the texts and input limits for the mode, and registers the matching module callback;
 * closing undoes each of these. Submitting sends the typed code to the module for that mode. The
 * callback that answers then moves on to character creation, login or a reward view, or reports
 * the error code.
 */
using System.Collections.Generic;
using ArtSharedDll;

public class LoginActivateAccountController : GameUIController
{
    private LoginActivateAccountWindow acUI;

    /// <summary>
    /// Must be set before the view opens and left unchanged while it is open. RefreshData,
    /// RegisterCb, UnRegisterCb and the submit handler all switch on it, so changing it midway
    /// would unregister the wrong callback.
    /// </summary>
    public InputWindowType mWindowType;

    string tittleText;

    string contentText;

    /// <summary>
    /// Minimum input length that enables the submit button. It is 8 for activation, equal to that
    /// mode's character limit, and 1 for exchange codes, whose character limit is 12.
    /// </summary>
    int numberOfInput;

    string btnText;

    protected override void OnOpenView()
    {
        base.OnOpenView();
        CoverMask(true);
        // acUI must be fetched before the event wiring and RefreshData, which dereference it;
        // OnCloseView unhooks the same three handlers before clearing it.
        acUI = GameView<LoginActivateAccountWindow>();

        EventDelegate.Set(acUI.closeBtn.onClick, CloseThis);
        EventDelegate.Set(acUI.activateBtn.onClick, OnActivateBtnHandler);
        EventDelegate.Set(acUI.activateNumInput.onChange, ActivateNumInputChange);

        RefreshData();
        RegisterCb();
    }

    protected override void OnCloseView()
    {
        EventDelegate.Remove(acUI.closeBtn.onClick, CloseThis);
        EventDelegate.Remove(acUI.activateBtn.onClick, OnActivateBtnHandler);
        EventDelegate.Remove(acUI.activateNumInput.onChange, ActivateNumInputChange);
        UnRegisterCb();
        acUI = null;
        CoverMask(false);
        base.OnCloseView();
    }

    private void RefreshData()
    {
        // A value other than the two handled cases leaves the texts, numberOfInput and character
        // limit as they were, and SetData is still called with them.
        switch (mWindowType)
        {
            case InputWindowType.ActivateAccount:
                tittleText = LanguageMgr.languageData.actAccount_tittleLabel;
                contentText = string.Format(LanguageMgr.languageData.actAccount_clickInputStr, "<font name='UI/Font/FZDHTJW' size='22' color='#ffffff'><effect style='outline' color='#773f0b' x='2' y='2'><gradient topColor='#fffce1' bottomColor='#eabc85'> " + LanguageMgr.languageData.actAccount_twelveActivateCode + " </gradient></effect></font>");
                numberOfInput = 8;
                btnText = LanguageMgr.languageData.confirmBox_activate;
                acUI.activateNumInput.characterLimit = numberOfInput;
                break;
            case InputWindowType.ExchangeCode:
                tittleText = LanguageMgr.languageData.gameSetting_ExchangeCode;
                contentText = LanguageMgr.languageData.gameSetting_ExchangeCodeInput;
                numberOfInput = 1;
                btnText = LanguageMgr.languageData.confirmBox_exchange;
                acUI.activateNumInput.characterLimit = 12;
                break;
        }
        acUI.SetData(tittleText, contentText, btnText);
    }

    private void RegisterCb()
    {
        switch (mWindowType)
        {
            case InputWindowType.ActivateAccount:
                // Plain assignment replaces any callback already stored on the module, while
                // UnRegisterCb removes only this one with -=.
                GetGameModule<ICreatePlayer>().mOnActivityAccountCb = ActivityAccountCb;
                break;
            case InputWindowType.ExchangeCode:
                GetGameModule<IGameSetting>().mOnExchangeCodeCb = ExchangeCodeCb;
                break;
        }
    }

    private void UnRegisterCb()
    {
        switch (mWindowType)
        {
            case InputWindowType.ActivateAccount:
                GetGameModule<ICreatePlayer>().mOnActivityAccountCb -= ActivityAccountCb;
                break;
            case InputWindowType.ExchangeCode:
                GetGameModule<IGameSetting>().mOnExchangeCodeCb -= ExchangeCodeCb;
                break;
        }
    }

    private void CloseThis()
    {
        SetViewActive(false);
    }

    private void OnActivateBtnHandler()
    {
        string value = acUI.activateNumInput.value;
        switch (mWindowType)
        {
            case InputWindowType.ActivateAccount:
                GetGameModule<ICreatePlayer>().SendActivityAccountRequest(value);
                break;
            case InputWindowType.ExchangeCode:
                // Exchange codes containing the letter o in either case are rejected here with a
                // tip and the field is cleared. Activation codes are sent as typed, with no check.
                if (value.Contains("o") || value.Contains("O"))
                {
                    ShowMessageTip(LanguageMgr.languageData.actAccount_notHaveO);
                    acUI.activateNumInput.value = string.Empty;
                }
                else
                    GetGameModule<IGameSetting>().SendExchangeCodeRequest(value);
                break;
        }
    }

    private void ActivateNumInputChange()
    {
        string value = acUI.activateNumInput.value;
        // In activation mode, seven characters leave the button disabled and the eighth enables
        // it; in exchange mode, one character is enough.
        acUI.activateBtn.isEnabled = value != null && value.Length >= numberOfInput;
    }

    private void ActivityAccountCb(int retCode, bool newPlayer)
    {
        if (ErrorCode.OperateSucess == retCode)
        {
            // New accounts play a video first, and only its completion callback shows the success
            // tip, opens character creation and hides this dialog. Existing accounts go straight
            // to StartLoginSDK with false, while LoginCreatePlayerController passes true after
            // creating a character.
            if (newPlayer == true)
            {
                //添加视频新手引导，点击开始按钮，退出视频也可以直接开始游戏
                GameApp.PlayVideo("http://cdn.example/SouthEastAsia/video1.mp4", () =>
                {
                    ShowMessageTip(LanguageMgr.languageData.actAccount_actiSuccess);
                    LoginCreatePlayerController playerController = GetController<LoginCreatePlayerController>(GameViewTag.logInCreatePlayer);
                    playerController.SetViewActive(true);
                    SetViewActive(false);
                });
            }
            else
            {
                LogWrapper.LogInfo("老用户直接调用游戏服登录接口");
                GameApp.Inst.StartLoginSDK(false);
            }
        }
        else
            ProcessErrorCode(retCode);
    }

    private void ExchangeCodeCb(int retCode, List<ResourceRewardInfo> infos)
    {
        if (ErrorCode.OperateSucess == retCode)
        {
            // This dialog hides before the reward view gets its title, content and reward list and
            // is then shown.
            SetViewActive(false);
            TreasureRewardController treasureRewardController = GetController<TreasureRewardController>(GameViewTag.treasureReward);
            treasureRewardController.Tittle = LanguageMgr.languageData.gameSetting_ExchangeReward;
            treasureRewardController.Content = LanguageMgr.languageData.gameSetting_CongraAchieve;
            treasureRewardController.rewardList = infos;
            treasureRewardController.SetViewActive(true);
        }
        else
            ProcessErrorCode(retCode);
    }
}
