/*
 * Runs the single-draw result screen. OnOpenView looks up the draw settings for draw_type and the
 * template of the first reward, then passes them to the window. It borrows the main draw
 * controller's consume-item lookup and result handler. The repeat button sends another draw of the
 * same type after the cost checks, and closing returns to the main draw view. OnCloseView removes
 * the handlers added on open.
 */
using System.Collections.Generic;

public class RefreshGeneralResultController : GameUIController
{
    public RefreshGeneralType draw_type;
    public List<ResourceRewardInfo> draws;
    public int rewar_silver;

    private RefreshGeneral mRefreshGeneral;
    private GeneralsTemplate mGeneralsTemplate;

    protected override void OnOpenView()
    {
        ShowMenu(false, CloseHandler);
        var window = GameView<RefreshGeneralResultWindow>();
        window.getConsumeItemInfo = GetController<RefreshGeneralController>(GameViewTag.refreshGeneral).GetConsumeItemInfo;
        var refreshGeneralModule = GetGameModule<IRefreshGeneral>();
        refreshGeneralModule.mOnRefreshGeneralCB += GetController<RefreshGeneralController>(GameViewTag.refreshGeneral).OnRefreshGeneralResult;
        EventDelegate.Set(window.closeBtn.onClick, CloseHandler);
        EventDelegate.Set(window.generalDetailBtn.onClick, GeneralDetailHandler);
        EventDelegate.Set(window.refreshGeneralBtn.onClick, RefreshGeneralHandler);

        mRefreshGeneral = GetGameModule<IRefreshGeneral>().GetRefreshGeneral(draw_type);
        // With no rewards the template is null, and both the window and the detail button then
        // receive that null.
        mGeneralsTemplate = draws.Count <= 0 ? null : GetGameModule<IGenerals>().GetGeneralsTemplate(draws[0].mTemplateId);
        window.SetData(mGeneralsTemplate, mRefreshGeneral, rewar_silver, GetGameModule<IUser>().mUserInfo.mDiamond);
    }


    protected override void OnCloseView()
    {
        base.OnCloseView();
        var window = GameView<RefreshGeneralResultWindow>();
        window.getConsumeItemInfo -= GetController<RefreshGeneralController>(GameViewTag.refreshGeneral).GetConsumeItemInfo;
        EventDelegate.Remove(window.closeBtn.onClick, CloseHandler);
        EventDelegate.Remove(window.generalDetailBtn.onClick, GeneralDetailHandler);
        EventDelegate.Remove(window.refreshGeneralBtn.onClick, RefreshGeneralHandler);
        var refreshGeneralModule = GetGameModule<IRefreshGeneral>();
        refreshGeneralModule.mOnRefreshGeneralCB -= GetController<RefreshGeneralController>(GameViewTag.refreshGeneral).OnRefreshGeneralResult;
    }


    private void CloseHandler()
    {
        //关闭自己
        var refreshGeneralController = GetController<RefreshGeneralController>(GameViewTag.refreshGeneral);
        refreshGeneralController.SetViewActive(true);
        SetViewActive(false);
    }

    private void GeneralDetailHandler()
    {
        var generalNormalInfoController = GetController<GeneralNormalInfoController>(GameViewTag.generalNormalInfo);
        generalNormalInfoController.SetShowList(mGeneralsTemplate, GeneralNormalInfoState.unHaveGeneral);
        generalNormalInfoController.SetViewActive(true);
    }

    private void RefreshGeneralHandler()
    {
        // Low-level draws spend an item: an id above 0 sends the request with no gold, otherwise
        // the no-item tip is shown.
        if (mRefreshGeneral.mType == RefreshGeneralType.RGT_Low_Level)
        {
            int itemId = GetController<RefreshGeneralController>(GameViewTag.refreshGeneral).GetConsumeItemId();
            if (itemId > 0)
            {
                GetGameModule<IRefreshGeneral>().SendRefreshGeneralRequest(mRefreshGeneral.mType, itemId, 0);
            }
            else
            {
                ShowMessageTip(LanguageMgr.languageData.refreshGeneral_noItem);
            }
        }
        else if (mRefreshGeneral.mType == RefreshGeneralType.RGT_Normal_Level || mRefreshGeneral.mType == RefreshGeneralType.RGT_High_Level)
        {
            // Normal and high draws are free once the free time has passed. Otherwise the cost is
            // sent only if the user's diamonds cover it; for example, a cost of 280 with 200
            // diamonds shows the lack-gold tip.
            if (mRefreshGeneral.mFreeTime <= TimeUtil.GetNowUnixTicks())
            {
                GetGameModule<IRefreshGeneral>().SendRefreshGeneralRequest(mRefreshGeneral.mType, -1, 0);
            }
            else
            {
                if (GetUserCoin() >= mRefreshGeneral.mCostGold)
                {
                    GetGameModule<IRefreshGeneral>().SendRefreshGeneralRequest(mRefreshGeneral.mType, -1, mRefreshGeneral.mCostGold);
                }
                else
                {
                    ShowMessageTip(LanguageMgr.languageData.text_lackGold);
                }
            }
        }
    }

    private int GetUserCoin()
    {
        return GetGameModule<IUser>().mUserInfo.mDiamond;
    }

    /// <summary>
    /// Indirect closes go through CloseHandler, so the main draw view is shown again.
    /// </summary>
    public override void IndirectCloseView()
    {
        CloseHandler();
    }
}
