/*
 * Shows the result of a single draw: the first drawn general, the silver reward, and the cost of
 * drawing again against the player's diamonds. From here the player can open the general's detail,
 * draw again, or return to the activity menu tab. Draw replies go to
 * LimitRefreshGeneralController.OnRefreshGeneralCb, which is attached on open and removed on
 * close.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LimitRefreshGeneralResultController : GameUIController
{
    /// <summary>
    /// LimitRefreshGeneralController sets these before activating the view, and OnOpenView reads
    /// them.
    /// </summary>
    public List<ResourceRewardInfo> draws;
    public int rewar_silver;
    public int reawr_score;

    LimitRefreshGeneral mRefreshGeneral;

    GeneralsTemplate mGeneralsTemplate;

    protected override void OnOpenView()
    {
        base.ShowMenu(false, CloseHandler);

        RefreshGeneralResultWindow window = GameView<RefreshGeneralResultWindow>();

        ILimitRefresh limitRefreshMoudle = GetGameModule<ILimitRefresh>();
        limitRefreshMoudle.mOnRefreshGeneralCb += GetController<LimitRefreshGeneralController>(GameViewTag.limitRefreshGeneral).OnRefreshGeneralCb;

        EventDelegate.Set(window.closeBtn.onClick, CloseHandler);
        EventDelegate.Set(window.generalDetailBtn.onClick, GeneralDetailHandler);
        EventDelegate.Set(window.refreshGeneralBtn.onClick, RefreshGeneralHandler);

        // Replaces any charge-info handler by plain assignment, so this view receives the reply
        // while it was the last to set it.
        GetGameModule<ICharge>().mOnGetChargeInfoCb = OnGetChargeInfoCbHandle;

        mRefreshGeneral = GetGameModule<ILimitRefresh>().mCurRefreshGeneral;
        // Only the first draw is shown, and an empty list leaves the template null.
        mGeneralsTemplate = draws.Count <= 0 ? null : GetGameModule<IGenerals>().GetGeneralsTemplate(draws[0].mTemplateId);

        window.SetData(mGeneralsTemplate, mRefreshGeneral, rewar_silver, GetGameModule<IUser>().mUserInfo.mDiamond); 
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        RefreshGeneralResultWindow window = GameView<RefreshGeneralResultWindow>();

        EventDelegate.Remove(window.closeBtn.onClick, CloseHandler);
        EventDelegate.Remove(window.generalDetailBtn.onClick, GeneralDetailHandler);
        EventDelegate.Remove(window.refreshGeneralBtn.onClick, RefreshGeneralHandler);

        GetGameModule<ICharge>().mOnGetChargeInfoCb -= OnGetChargeInfoCbHandle;

        ILimitRefresh limitRefreshMoudle = GetGameModule<ILimitRefresh>();
        limitRefreshMoudle.mOnRefreshGeneralCb -= GetController<LimitRefreshGeneralController>(GameViewTag.limitRefreshGeneral).OnRefreshGeneralCb;
    }

    /// <summary>
    /// Switches the activity menu to the limited draw tab. This view hides only after the menu's
    /// pre-send request succeeds.
    /// </summary>
    void CloseHandler()
    {
        ActivityMainMenuController rgpCtrl = GetController<ActivityMainMenuController>(GameViewTag.activityMainMenu);
        rgpCtrl.checkTabItemState = false;

        rgpCtrl.onSelectPreSendRequestHanlder = (bool reqSuc) =>
        {
            if (reqSuc)
            {
                rgpCtrl.SetViewActive(true);
                SetViewActive(false);
            }
        };

        rgpCtrl.tabSelectIndexType = ActivityTabType.limitRefreshGeneral;
    }

    void GeneralDetailHandler()
    {
        GeneralNormalInfoController generalNormalInfoController =
            GetController<GeneralNormalInfoController>(GameViewTag.generalNormalInfo);

        generalNormalInfoController.SetShowList(mGeneralsTemplate, GeneralNormalInfoState.unHaveGeneral);
        generalNormalInfoController.SetViewActive(true);
    }

    /// <summary>
    /// Prompts for a top-up only when diamonds fall short and score cannot pay. A cost of 280 with
    /// 100 diamonds prompts if mCanScoreRefresh is false, but sends LRT_GoldAndScore if it is true.
    /// </summary>
    void RefreshGeneralHandler()
    {
        if (mRefreshGeneral.mGoldCost > GetGameModule<IUser>().mUserInfo.mDiamond && !mRefreshGeneral.mCanScoreRefresh)
            MessageBox(LanguageMgr.languageData.confirmBox_title, LanguageMgr.languageData.text_lackGold,
                () =>
                {
                    CloseMessageBox();
                    OnClickMonthCardBuy();
                },
                true,
                () =>
                {
                    CloseMessageBox();
                },
                LanguageMgr.languageData.FansActi_FirstChargeBtnLabel, string.Empty);
        else
            GetGameModule<ILimitRefresh>().SendRefreshGeneralRequest(LimitRefreshType.LRT_GoldAndScore);

    }

    private void OnClickMonthCardBuy()
    {
        GetGameModule<ICharge>().SendGetChargeInfoRequest();
    }

    /// <summary>
    /// On success, closes views with the lobby menu tag and opens the charge view. Errors go to
    /// ProcessErrorCode.
    /// </summary>
    void OnGetChargeInfoCbHandle(int error_code)
    {
        if (error_code == 0)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            ChargeController chargeCtrl = GetController<ChargeController>(GameViewTag.charge);
            chargeCtrl.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }
}
