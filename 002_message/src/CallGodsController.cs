/*
 * Opens and closes the call window and sends call requests. OnOpenView hooks the close button, the
 * window's call handler and the cultivation module callback, then fills the window with per-call
 * costs and current holdings; OnCloseView removes those hooks. DoCallGods scales the per-call
 * costs by the chosen count and sends a request only after the gold check passes.
 * OnCallCultivationCb sends a ten-call result to the result view and shows a tip for a single
 * call.
 */
using UnityEngine;
using System.Collections.Generic;

public class CallGodsController : GameUIController
{
    protected override void OnCloseView()
    {
        base.OnCloseView();

        CoverMask(false);

        CallGodsWindow window = GameView<CallGodsWindow>();
        // Removes the handlers attached in OnOpenView.
        window.onCallDragonHandler -= DoCallGods;
        EventDelegate.Remove(window.closeBt.onClick, CloseThisView);

        ICultivation cultivationModule = GetGameModule<ICultivation>();
        cultivationModule.mOnCallCultivationCb -= OnCallCultivationCb;
    }

    protected override void OnOpenView()
    {
        CoverMask(true);

        base.OnOpenView();

        CallGodsWindow window = GameView<CallGodsWindow>();
        EventDelegate.Add(window.closeBt.onClick, CloseThisView);

        ICultivation cultivation = GetGameModule<ICultivation>();

        window.onCallDragonHandler = DoCallGods;
        window.SetData(cultivation.GetCallCultivateNeedGold(),
             GetGameModule<IUser>().mUserInfo.mDiamond,
            cultivation.GetCallCultivateNeedDragon(), ItemLogicUtil.GetItemsCountByType(ItemType.IT_Dragon),
            cultivation.mCultivationList);
        // Added with += here and removed with -= in OnCloseView, so opens and closes must pair up
        // or the callback runs more than once per result.
        cultivation.mOnCallCultivationCb += OnCallCultivationCb;
    }

    void DoCallGods(int count)
    {
        LogWrapper.LogInfo("Do Call" + count);
        ICultivation module = GetGameModule<ICultivation>();
        // The count is 1 or 10 from the select items; e.g. count 10 with a per-call gold cost of
        // 30 needs 300.
        int needGold = count * module.GetCallCultivateNeedGold();
        int needDragon = count * module.GetCallCultivateNeedDragon();

        // No request is sent when this gold check fails.
        if (GetController<ShopLogicController>(GameViewTag.shopLogic).GoldEnoughOrNot(needGold))
        {
            if (ItemLogicUtil.GetItemsCountByType(ItemType.IT_Dragon) >= needDragon)
            {
                module.SendCallCultivationRequest(count, ItemLogicUtil.GetUseItemIdByType(ItemType.IT_Dragon));
            }
            else
            {
                if (GetController<ShopLogicController>(GameViewTag.shopLogic).GoldEnoughOrNot(
                    needGold))
                {
                    module.SendCallCultivationRequest(count, ItemLogicUtil.GetUseItemIdByType(ItemType.IT_Dragon));
                }

            }
        }
    }

    void OnCallCultivationCb(int retCode, int count, List<CallCultivationInfo> mRewards)
    {
        if (retCode == 0)
        {
            // On a ten-call, the result controller reopens this hidden view when it closes.
            SetViewActive(false);
            if (count == 10)
            {
                CallGodsResultController controller = GetController<CallGodsResultController>(GameViewTag.CallGodsResult);
                controller.Rewards = mRewards;
                controller.SetViewActive(true);
            }
            else
            {
                // A single call shows only a tip naming the first entry's extra reward, so the
                // list must hold at least one entry.
                ShowMessageTip(string.Format(LanguageMgr.languageData.callgods_ex_get, mRewards[0].mExteraReward.mName));
            }
        }
        else
        {
            // A nonzero code leaves the view open and passes the code on.
            ProcessErrorCode(retCode);
        }
    }

    void CloseThisView()
    {
        SetViewActive(false);
    }
}
