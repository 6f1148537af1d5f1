/*
 * Drives the popup for one magic weapon. On open it wires the go-to and close buttons and shows
 * the weapon's duplicate if one exists for magTmp, otherwise the bare template, so magTmp must be
 * set before the view opens. The go-to button checks the player's level, then queries duplicate
 * info and, on success, switches to the duplicate list view.
 */
using System.Collections.Generic;
using UnityEngine;

public class WeaponCarbonItemController : GameUIController
{
    public MagicWeaponTemplate magTmp;

    protected override void OnOpenView()
    {
        CoverMask(true);
        IMagicWeaponDuplicate mComp = this.GetGameModule<IMagicWeaponDuplicate>();

        WeaponCarbonItemWindow whdow = this.GameView<WeaponCarbonItemWindow>();
        // Set replaces any earlier callbacks on each button, so reopening does not stack them;
        // OnCloseView removes the same methods.
        EventDelegate.Set(whdow.goToBtn.onClick, new EventDelegate.Callback(GoToBtnOnClick));
        EventDelegate.Set(whdow.closeBtn.onClick, new EventDelegate.Callback(OnClose));

        if (mComp.GetMagicWeaponDuplicateByMagicWeaponId(magTmp.mTemplateId) != null)
        {
            whdow.SetData(mComp.GetMagicWeaponDuplicateByMagicWeaponId(magTmp.mTemplateId));
        }
        else
        {
            whdow.SetData(magTmp);
        }
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        WeaponCarbonItemWindow window = this.GameView<WeaponCarbonItemWindow>();

        EventDelegate.Remove(window.goToBtn.onClick, new EventDelegate.Callback(GoToBtnOnClick));
        EventDelegate.Remove(window.closeBtn.onClick, new EventDelegate.Callback(OnClose));
    }

    /// <summary>
    /// Below the open level it shows a tip; otherwise it subscribes the response handler before
    /// sending the request, so the handler is attached when the reply arrives.
    /// </summary>
    private void GoToBtnOnClick()
    {
        int openLevel = this.GetGameModule<IMagicWeaponDuplicate>().GetOpenLevel();
        if (this.GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
        {
            ShowLevelLimitTips(LanguageMgr.languageData.lobby_magicWeapon, openLevel);
        }
        else
        {
            IMagicWeaponDuplicate duplicateComp = this.GetGameModule<IMagicWeaponDuplicate>();
            duplicateComp.mOnQueryMagicWeaponDuipicateInfoCb += OnQueryMagicWeaponDuipicateInfoHandler;
            duplicateComp.SendQueryMagicWeaponDuipicateInfoRequest();
        }
    }

    /// <summary>
    /// Unsubscribes first so one reply runs it once; retCode 0 closes views under the lobbyMenu tag
    /// and activates the duplicate list controller, and any other code goes to ProcessErrorCode.
    /// </summary>
    private void OnQueryMagicWeaponDuipicateInfoHandler(int retCode)
    {
        IMagicWeaponDuplicate duplicateComp = this.GetGameModule<IMagicWeaponDuplicate>();
        duplicateComp.mOnQueryMagicWeaponDuipicateInfoCb -= OnQueryMagicWeaponDuipicateInfoHandler;
        if (retCode == 0)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            GetController<WeaponCarbonController>(GameViewTag.weaponCarbon).SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    /// <summary>
    /// Placeholders are {0} module name, {2} localized description, then {1} the level followed by
    /// {3} the level word; e.g. openLevel 30 puts 30 directly before that word.
    /// </summary>
    private void ShowLevelLimitTips(string moduleName, int openLevel)
    {
        MessageBox(LanguageMgr.languageData.lmtAct_level_unenough, string.Format("<font name='UI/Font/FZDHTJW' size='22' color='#ea8d1a'>{0}</font> {2}<font size='24'>{1}{3}</font>",
            moduleName, openLevel, LanguageMgr.languageData.lmtAct_open_level_desc, LanguageMgr.languageData.lmtAct_level), CloseMessageBox,false,null,LanguageMgr.languageData.pveRewardBox_known,string.Empty);
    }

    private void OnClose()
    {
        SetViewActive(false);
    }
}
