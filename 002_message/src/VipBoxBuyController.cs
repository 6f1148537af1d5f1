/*
 * Confirmation dialog for buying one VIP box. Callers set Box and OnBuySuccessCB before opening
 * it. On open it fills the window with the required and current VIP level, the rewards, the price
 * and the diamonds, then wires its buttons and registers for the purchase result with IVip. A
 * result of 0 shows a tip, closes the dialog and fires the success callback; other codes go to
 * ProcessErrorCode.
 */
using System.Collections.Generic;
using UnityEngine;
using Spark;
using ArtSharedDll;
public class VipBoxBuyController : GameUIController
{
    VipBoxReward box;
    public UIVoidDelegate OnBuySuccessCB;
    public VipBoxReward Box
    {
        set
        {
            box = value;
        }
    }
    protected override void OnOpenView()
    {
        base.OnOpenView();
        CoverMask(true);

        VipBoxBuyWindow window = GameView<VipBoxBuyWindow>();
        EventDelegate.Set(window.cancelBtn.onClick, CloseThis);
        EventDelegate.Set(window.buyBtn.onClick, OnBuyBtnClickHandler);

        window.SetData(box.mVipLevel, GetGameModule<IUser>().mUserInfo.mVipLevel,
            DailyQuestResourceRewardToVo(box.mRewards), GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem,
            box.mNeedGold,GetGameModule<IUser>().mUserInfo.mDiamond);


        // Plain assignment replaces any handler already on the module; close takes it off with -=.
        GetGameModule<IVip>().mOnBuyVipBoxRewardCb = BuyVipBoxRewardCb;

    }


    protected override void OnCloseView()
    {
        VipBoxBuyWindow window = GameView<VipBoxBuyWindow>();
        EventDelegate.Remove(window.cancelBtn.onClick, CloseThis);
        EventDelegate.Remove(window.buyBtn.onClick, OnBuyBtnClickHandler);

        GetGameModule<IVip>().mOnBuyVipBoxRewardCb -= BuyVipBoxRewardCb;
        CoverMask(false);
        base.OnCloseView();
    }

    private void CloseThis()
    {
        SetViewActive(false);
    }

    private void OnBuyBtnClickHandler()
    {
        // The box is identified to the server by its VIP level.
        GetGameModule<IVip>().SendBuyVipBoxRewardRequest(box.mVipLevel);
    }

    void BuyVipBoxRewardCb(int error_code)
    {
        if (error_code == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.VipBoxBuy_BuySuccess);
            // The dialog closes, unhooking this callback, before the success callback runs.
            CloseThis();
            if (OnBuySuccessCB != null)
                OnBuySuccessCB();
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }
    /// <summary>
    /// Builds one view object for each reward, passing each reward's own count.
    /// </summary>
    private List<GameSmallHeadItemVO> DailyQuestResourceRewardToVo(List<DailyQuestResourceReward> mRewards)
    {
        List<GameSmallHeadItemVO> voList = new List<GameSmallHeadItemVO>();
        for (int i = 0; i < mRewards.Count; i++)
        {
            GameSmallHeadItemVO vo = GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(mRewards[i], mRewards[i].mRewardCount);
            voList.Add(vo);
        }
        return voList;
    }


}
