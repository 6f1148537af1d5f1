/*
 * Handles the dialog's actions. Confirm sends a rename request only for a legal name when at least
 * one rename item is held. The server reply either refreshes the lobby name (and the prop bag when
 * opened from there) and closes the dialog, or shows the error. The end of the random-name
 * animation fills the input with a generated name.
 */
using ArtSharedDll;
using System.Collections.Generic;
public partial class ChangeNameController
{
    void SendChangeNameRequest()
    {
        ChangeNameWindow mWindow = GameView<ChangeNameWindow>();
        // An illegal name matches neither branch and sends nothing; the input handler has already
        // shown the warning and disabled confirm.
        if (CheckNameIsLegal(mWindow.nameInput.value) == CheckState.legal)
        {
            IItem itemModule = GetGameModule<IItem>();
            List<Item> changeNames = itemModule.GetItemListByType(ItemType.IT_ChangeName);
            if (GetChangeNameCount() > 0)
            {
                LogWrapper.LogInfo("change name :" + mWindow.nameInput.value);
                // A positive total means the item list has at least one entry, so index 0 exists;
                // its mId identifies the item spent on the rename.
                GetGameModule<UserModule>().SendChangeNameRequest(mWindow.nameInput.value, changeNames[0].mId);
            }
            else
            {
                ShowMessageTip(LanguageMgr.languageData.userInfo_noChangeNameItem);
                mWindow.confirmButton.isEnabled = true;
            }
        }
        else if (CheckNameIsLegal(mWindow.nameInput.value) == CheckState.empty)
        {
            ShowMessageTip(LanguageMgr.languageData.userInfo_inputName_null);
        }
    }

    void mOnChangeNameCb(int retCode)
    {
        if (retCode == (int)message.ErrorCode.Success)
        {
            ChangeNameWindow mWindow = GameView<ChangeNameWindow>();
            // Only the random-name button is unhooked here; the other window events are removed in
            // OnCloseView, which CloseThisView triggers by deactivating the view.
            UIEventListener.Get(mWindow.randomNameBtn).onClick -= mWindow.RandName;
            GetController<LobbyUserInfoController>(GameViewTag.lobbyUserInfo).OnFreshLobbyUserName();
            ShowMessageTip(LanguageMgr.languageData.userInfo_changeNameSuccess);
            if (mInWay == InWay.propBag)
            {
                GetController<PropItemBagController>(GameViewTag.propItemBag).FreshView();
            }
            CloseThisView();
        }
        else
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }

    void RandomNameAniOverHandler()
    {
        IUser user = GetGameModule<IUser>();
        ChangeNameWindow mWindow = GameView<ChangeNameWindow>();
        NGUITools.SetActive(mWindow.logIllegality.gameObject, false);
        // The generated name follows the sex of the user's main generals card: male if GS_Male,
        // otherwise the other pool.
        mWindow.nameInput.value = GetGameModule<ICreatePlayer>().GetRandName(user.mUserInfo.mMainGeneralsCard.mSex == GeneralsSex.GS_Male);
    }

    void CloseThisView()
    {
        SetViewActive(false);
    }
}
