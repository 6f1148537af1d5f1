/*
 * Drives the half-price shop window. On open it subscribes to diamond changes and to the shop
 * module's query and purchase results, wires the window's reward-conversion and buy callbacks, and
 * shows the commodities sorted with sold-out entries last; on close it removes the same handlers.
 * A buy click passes a VIP check and a confirmation box before the module request is sent. A
 * successful query or purchase reply rebuilds the sorted list and pushes it to the window again.
 */
using System;
using System.Collections.Generic;
using UnityExtension;

public class LimitShopController : GameUIController 
{
    /// <summary>
    /// Reused working copy of the module's commodity list, cleared and refilled before every sort
    /// so sorting does not reorder the module's own list.
    /// </summary>
    private List<HalfShopCommodity> sortList = new List<HalfShopCommodity>();
    protected override void OnOpenView()
    {
        base.OnOpenView();
        var commonCostController = this.GetGameModule<IUser>();
        commonCostController.mOnDiamondChangeUICb += OnResChange;

        var limit = this.GetGameModule<IHalfShop>();
        limit.mOnQueryAllCommodity += OnQueryAllCommodityHandler;
        // The buy callback is assigned, which replaces any earlier one, while the query callback
        // is added; OnCloseView removes both with -=.
        limit.mOnBuyCommodityCb = OnBuyHalfShopHandler;

        LimitShopWindow window = GameView<LimitShopWindow>();
        // Set before window.SetData, which calls onGetRewardsVoListHandler for every commodity.
        window.onGetRewardsVoListHandler = OnGetRewardsVoListHandler;
        window.mOnBuyHalfShopBtnHandler = OnBuyHalfShopBtnHandler;


        EventDelegate.Set(window.roleBt.onClick, OnRoleClickHandler);

        sortList.Clear();
        sortList.AddRange(limit.mHalfShopCommoditys);
        sortList.Sort(new LimitShopCommdityProcessComparer());

        window.SetData(sortList, limit.mBeginTime, limit.mEndTime, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem, GetGameModule<IUser>().mUserInfo.mDiamond);
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        var commonCostController = this.GetGameModule<IUser>();
        commonCostController.mOnDiamondChangeUICb -= OnResChange;

        var limit = this.GetGameModule<IHalfShop>();
        limit.mOnQueryAllCommodity -= OnQueryAllCommodityHandler;
        limit.mOnBuyCommodityCb -= OnBuyHalfShopHandler;

        LimitShopWindow window = GameView<LimitShopWindow>();
        window.onGetRewardsVoListHandler -= OnGetRewardsVoListHandler;
        window.mOnBuyHalfShopBtnHandler -= OnBuyHalfShopBtnHandler;
        EventDelegate.Remove(window.roleBt.onClick, OnRoleClickHandler);
    }

    private void OnResChange(int value = 0)
    {
    }
    private void OnQueryAllCommodityHandler(int error_code)
    {
        // Zero means success; any other code goes to the shared error handling.
        if (error_code == 0)
        {
            FreshData();
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }
    // 购买半价商铺商品反馈
    private void OnBuyHalfShopHandler(int error_code)
    {
        if (error_code == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.VipBoxBuy_BuySuccess);
            FreshData();
        }
        else
        {
            ProcessErrorCode(error_code);

            // When both package-capacity lookups of the error code give PackageCount, OnResChange
            // runs after a 2 second delay, and only if this view is still active by then.
            if (PackageCapacityUtil.GetResourceTypeByFullCode(error_code) == PackageType.PackageCount && PackageCapacityUtil.GetResourceTypeByMaxFullCode(error_code) == PackageType.PackageCount)
            {
                RuntimeExtension.DelayAction(GameApp.Inst, 2f, () =>
                {
                    if (IsActive())
                    {
                        OnResChange();
                    }
                });
            }
        }
    }

    private void FreshData()
    {
        // The activity main menu is refreshed first, then the window is rebuilt from the module's
        // current commodities using the same sort as on open.
        GetController<ActivityMainMenuController>(GameViewTag.activityMainMenu).RefreshData(true);

        LimitShopWindow window = GameView<LimitShopWindow>();
        var limit = this.GetGameModule<IHalfShop>();
        sortList.Clear();
        sortList.AddRange(limit.mHalfShopCommoditys);
        sortList.Sort(new LimitShopCommdityProcessComparer());
        window.SetData(sortList, limit.mBeginTime, limit.mEndTime, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem, GetGameModule<IUser>().mUserInfo.mDiamond);
    }
    // 点击了规则按钮
    void OnRoleClickHandler()
    {
        RuleController ruleCtrl = GetController<RuleController>(GameViewTag.rule);
        ruleCtrl.title = LanguageMgr.languageData.activityLimitShop_ruleTitle;
        ruleCtrl.content = LanguageMgr.languageData.activityLimitShop_ruleDesc;
        ruleCtrl.SetViewActive(true);
    }

    private List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<DailyQuestResourceReward> rInfos)
    {
        return CreateVOList(rInfos);
    }

    private void OnBuyHalfShopBtnHandler(HalfShopCommodity commodity)
    {
        int vipLevel = this.GetGameModule<IUser>().mUserInfo.mVipLevel;
        int needVipLevel = commodity.mNeedVipLevel;
        // A player below the commodity's VIP requirement gets only a tip. Otherwise a confirmation
        // shows the price and the goods name plus id, and the buy request is sent only after
        // confirming; its reply arrives in OnBuyHalfShopHandler.
        if (vipLevel >= needVipLevel)
        {
            string str = string.Format(LanguageMgr.languageData.activityLimitShop_confirm, ConfirmStrFormatUtil.GoldImg, ConfirmStrFormatUtil.GetNormalCount(commodity.mPrice.ToString(), 22), ConfirmStrFormatUtil.GetImportantText(LanguageMgr.languageData.activityLimitShop_goodsName + commodity.mId));
            MessageBox(string.Empty, str, () =>
            {
                CloseMessageBox();
                GetGameModule<IHalfShop>().SendBuyCommodityRequest(commodity.mId);
            });
        }
        else
        {
            ShowMessageTip(LanguageMgr.languageData.activityLimitShop_vipLevelLimitDesc);
        }
    }

    private List<GameSmallHeadItemVO> CreateVOList(List<DailyQuestResourceReward> rewardList)
    {
        List<GameSmallHeadItemVO> voList = new List<GameSmallHeadItemVO>();

        foreach (var reward in rewardList)
        {
            voList.Add(CreateVO(reward));
        }

        return voList;
    }

    private GameSmallHeadItemVO CreateVO(DailyQuestResourceReward reward)
    {
        return GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(reward, reward.mRewardCount);
    }
}

/// <summary>
/// HalfShopCommodity 排序规则
/// </summary>
internal class LimitShopCommdityProcessComparer : IComparer<HalfShopCommodity>
{
    /// <summary>
    /// Unsold entries come before sold-out ones, since false compares below true, and ties are
    /// broken by ascending mId. Example: id 3 sold out with ids 1 and 5 unsold sorts as 1, 5, 3.
    /// </summary>
    public int Compare(HalfShopCommodity x, HalfShopCommodity y)
    {
        if (IsSellOut(x) != IsSellOut(y))
        {
            return IsSellOut(x).CompareTo(IsSellOut(y));
        }
        else
        {
            return x.mId.CompareTo(y.mId);
        }
    }

    private bool IsSellOut(HalfShopCommodity commodity)
    {
        // An entry is sold out once the bought count reaches the maximum; a count above the
        // maximum also counts as sold out.
        return (commodity.mHasBuyCount >= commodity.mMaxCanBuyCount);
    }
}
