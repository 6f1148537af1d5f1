/*
 * Shows a modal, masked confirmation for raising the wash cap of mPet, comparing the current tier
 * with the next. Confirm sends the upgrade request. On success the dialog closes, a tip is shown
 * and PetWashAttriController redraws its counts and cost. mPet must be set before the view is
 * activated.
 */
using UnityEngine;

public class PetWashAttriUpLimitController : GameUIController
{
    protected override void OnCloseView()
    {
        // Removes the mask that OnOpenView put up.
        CoverMask(false);

        IPet module = GetGameModule<IPet>();
        // The reply handler is added with += on each open, so it must come off here. Otherwise a
        // reopened dialog would handle each reply twice.
        module.mPetUpgradeWashLimit -= OnPetUpgradeWashLimitHandler;
        PetWashAttriUpLimitWindow window = this.GameView<PetWashAttriUpLimitWindow>();
        EventDelegate.Remove(window.cancleBt.onClick, CloseThisView);
        EventDelegate.Remove(window.confirmBt.onClick, ConfirmHandler);
    }

    protected override void OnOpenView()
    {
        CoverMask(true);

        PetWashAttriUpLimitWindow window = this.GameView<PetWashAttriUpLimitWindow>();
        // EventDelegate.Set replaces the click lists, so reopening does not stack handlers.
        EventDelegate.Set(window.cancleBt.onClick, CloseThisView);
        EventDelegate.Set(window.confirmBt.onClick, ConfirmHandler);

        IPet module = GetGameModule<IPet>();
        module.mPetUpgradeWashLimit += OnPetUpgradeWashLimitHandler;
        // Tier mLimitNum is shown as current and mLimitNum + 1 as next. The window takes the cost
        // from the next tier.
        PetWashUpLimitTemplate curUpLimit = module.GetPetWashUpLimitByNum(mPet.mLimitNum);
        PetWashUpLimitTemplate nextUpLimit = module.GetPetWashUpLimitByNum(mPet.mLimitNum + 1);
        window.SetData(mPet, curUpLimit, nextUpLimit, module.mMaxUpLimitTimes);
    }

    /// <summary>
    /// Run once by CloseThisView and then cleared. Nothing in this class assigns it.
    /// </summary>
    private ControllerVoidDelegate mOnCloseHandler;

    public Pet mPet;

    /// <summary>
    /// Only the pet id is sent; the result comes back through OnPetUpgradeWashLimitHandler.
    /// </summary>
    private void ConfirmHandler()
    {
        GetGameModule<IPet>().SendUpgradeWashLimit(mPet.mId);
    }

    private void OnPetUpgradeWashLimitHandler(int retCode)
    {
        if (retCode == ErrorCode.OperateSucess)
        {
            // The dialog closes before the main wash screen refreshes. RereshData then reads the
            // new mLimitNum, so the remaining count and cost move on by one tier.
            CloseThisView();
            ShowMessageTip(LanguageMgr.languageData.petWash_uplimitSucc);
            GetController<PetWashAttriController>(GameViewTag.petWashAttri).RereshData();
        }
        else
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }

    private void CloseThisView()
    {
        this.SetViewActive(false);

        if (null != mOnCloseHandler)
        {
            mOnCloseHandler();
            mOnCloseHandler = null;
        }
    }
}
