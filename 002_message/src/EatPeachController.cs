/*
 * Runs a timed eating activity: it caches whether a claim is available, passes three fixed
 * two-value zones and that flag to the window, and sends an eat request on the button. On success
 * it clears the flag here, on the activity menu controller and on the module, refreshes the menu,
 * stores the granted energy and starts the window's eat effect. The window is given
 * OnRefreshPeachPanel as a callback, which shows the energy message and redraws. A game-flag query
 * result redraws only when the module's flag differs from the cached one.
 */
using UnityEngine;
using System.Collections.Generic;

public class EatPeachController : GameUIController
{

    private bool mCanReciveChicken;

    /// <summary>
    /// Held from the eat result until OnRefreshPeachPanel formats it into the success message.
    /// </summary>
    private int mAddEnergy;

    /// <summary>
    /// These zone arrays are passed to the window unchanged on every refresh.
    /// </summary>
    private int[] peachZone_1 = new int[] { 12, 14 };
    private int[] peachZone_2 = new int[] { 18, 20 };
    private int[] peachZone_3 = new int[] { 21, 23 };

    protected override void OnCloseView()
    {
        IRegisterReward rewardModule = GetGameModule<IRegisterReward>();
        rewardModule.mOnQueryGameFlagCB -= new OnQueryGameFlagCB(OnCanReciveChicken);

        IAmazingActivity mAGame = GetGameModule<IAmazingActivity>();
        mAGame.mOnEatChickenCB -= new OnEatChickenCB(OnEatChickenCallBack);

        EatPeachWindow window = GameView<EatPeachWindow>();
        EventDelegate.Remove(window.eatButton.onClick, OnEatPeachHandler);
    }

    protected override void OnOpenView()
    {
        IRegisterReward rewardModule = GetGameModule<IRegisterReward>();
        rewardModule.mOnQueryGameFlagCB += new OnQueryGameFlagCB(OnCanReciveChicken);

        IAmazingActivity mAGame = GetGameModule<IAmazingActivity>();
        // The flag is cached on open so OnCanReciveChicken can redraw only when it actually
        // changes.
        mCanReciveChicken = mAGame.mCanReciveChicken;
        mAGame.mOnEatChickenCB += new OnEatChickenCB(OnEatChickenCallBack);
        EatPeachWindow window = GameView<EatPeachWindow>();

        EventDelegate.Set(window.eatButton.onClick, OnEatPeachHandler);
        RefreshData();
    }

    private void OnCanReciveChicken(int errCode)
    {
        if (errCode == (int)ErrorCode.OperateSucess)
        {
            IAmazingActivity mAGame = GetGameModule<IAmazingActivity>();
            // Comparing with the cached value avoids redrawing the window on every successful flag
            // query.
            if (mCanReciveChicken != mAGame.mCanReciveChicken)
            {
                mCanReciveChicken = mAGame.mCanReciveChicken;
                RefreshData();
            }
        }
    }

    private void RefreshData()
    {
        EatPeachWindow window = GameView<EatPeachWindow>();

        window.SetData(peachZone_1, peachZone_2, peachZone_3, mCanReciveChicken, OnRefreshPeachPanel);
    }

    private void OnEatPeachHandler()
    {
        GetGameModule<IAmazingActivity>().SendEatChickenRequest();
    }

    private void OnEatChickenCallBack(int ret, int addEnergy)
    {
        if (ret == (int)ErrorCode.OperateSucess)
        {
            // The flag is cleared in all three places so the menu, the module and this page agree
            // that the claim was used.
            mCanReciveChicken = false;
            GetController<ActivityMainMenuController>(GameViewTag.activityMainMenu).mCanReciveChicken = mCanReciveChicken;
            GetGameModule<IAmazingActivity>().mCanReciveChicken = mCanReciveChicken;

            GetController<ActivityMainMenuController>(GameViewTag.activityMainMenu).RefreshData(true);
            mAddEnergy = addEnergy;

            EatPeachWindow window = GameView<EatPeachWindow>();
            window.PlayEatPeachEffect();
        }
        else
        {
            ProcessErrorCode(ret, ShowMessageType.messageTip);
        }
    }

    private void OnRefreshPeachPanel()
    {
        ShowMessageTip(string.Format(LanguageMgr.languageData.activity_EatPeachSuccess, mAddEnergy));
        RefreshData();
    }

    private void OnCloseHandler()
    {
        SetViewActive(false);
    }
}
