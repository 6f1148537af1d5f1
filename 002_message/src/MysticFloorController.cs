/*
 * Opens the mystic-floor panel, lists the tower module's mystic floors that can still be played,
 * and lets the player buy more floors or start a challenge on one. OnOpenView wires the window
 * buttons and subscribes to the tower module's buy and start-challenge callbacks, and OnCloseView
 * undoes each of those hooks, so the two must stay paired. A purchase goes through a confirmation
 * box to SendBuyMysticRequest, and a successful reply rebuilds the list through ResetData. A
 * challenge first checks energy, then sends the start request, and a successful reply switches the
 * game into the loading state with the returned match parameters.
 */
using Spark;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MysticFloorController : GameUIController
{
    protected override void OnOpenView()
    {
        CoverMask(true);
        MysticFloorWindow win = GameView<MysticFloorWindow>();
        EventDelegate.Set(win.btnClosed.onClick, OnClosedHander);
        EventDelegate.Set(win.btnBuyMysticFloor.onClick, OnBuyMysticFloorHandler);

        ITower tower = GetGameModule<ITower>();
        tower.mOnBuyMysticCb += OnBuyMysticHandler;
        tower.mOnStartChallengeMysticCb += OnStartChallengeHandler;

        ResetData();
    }

    /// <summary>
    /// Keeps only floors that are not passed, whose close time is still after now, and that have at
    /// least one challenge left. It sorts them with TowerMysticFloorComparer and hands them, with
    /// the daily buy limit and the bought count, to the window. It runs on open, after a successful
    /// purchase and when an item's countdown ends.
    /// </summary>
    void ResetData() 
    {
        ITower tower = GetGameModule<ITower>();
        List<TowerMysticFloor> mysticfloors = new List<TowerMysticFloor>();
        for (int i = 0; i < tower.mMysticTowerList.Count; i++)
        {
            if (tower.mMysticTowerList[i].mHasPass)
            { continue; }
            if (tower.mMysticTowerList[i].mCloseTime - TimeUtil.GetNowUnixTicks() <= 0)
            { continue; }
            if (tower.mMysticTowerList[i].mRemainChallengeCount < 1)
            { continue; }

            mysticfloors.Add(tower.mMysticTowerList[i]);
        }

        MysticFloorWindow win = GameView<MysticFloorWindow>();
        mysticfloors.Sort(new TowerMysticFloorComparer());
        win.SetData(mysticfloors, tower.GetTowerMysticFloorOneDayCanBuyCount(), tower.mMysticHasBuyCount, OnChallengeMysticFloor, OnTimeCountFinishHandler);
    }

    void OnClosedHander()
    {
        SetViewActive(false);
    }

    /// <summary>
    /// Runs when an item's countdown reaches zero: ResetData drops the expired floor from the list,
    /// and the tower view is told to refresh its own mystic floor state.
    /// </summary>
    void OnTimeCountFinishHandler()
    {
        ResetData();
        GetController<TowerController>(GameViewTag.tower).ResetMysticFloorState();
    }

    public void OnBuyMysticFloorHandler() 
    {
        IUser user = GetGameModule<IUser>();
        int needGold = GetGameModule<ITower>().GetMysticBuyNeedGold();
        int userVipLevel = (int)user.mUserInfo.mVipLevel;
        int canBuyCount = GetGameModule<ITower>().GetTowerMysticFloorOneDayCanBuyCount();
        // Purchases left today; for example, 3 allowed and 3 bought gives 0, so the request is
        // refused with a tip that depends on whether the player is already at the top VIP level.
        int remainBuyNum = canBuyCount - GetGameModule<ITower>().mMysticHasBuyCount;
        if (remainBuyNum < 1)
        {
            if (user.GetVipMaxLevel() == userVipLevel)
            { ShowMessageTip(LanguageMgr.languageData.tower_buyNumOver); }
            else
            { ShowMessageTip(LanguageMgr.languageData.tower_challengeVipOver); }
            return;
        }
        // The format string takes six arguments in this order: the gold icon, the gold cost, the
        // highlighted floor name, the VIP label, the remaining/allowed count such as "2/3", and
        // the number of floors one purchase gives.
        string confirmDes = string.Format(string.Empty + LanguageMgr.languageData.tower_buyMysteryFloorConfirm
            , ConfirmStrFormatUtil.GoldImg
            , needGold
            , ConfirmStrFormatUtil.GetImportantText(LanguageMgr.languageData.tower_mysteryFloor)
            , ConfirmStrFormatUtil.GetNormalCount("Vip" + userVipLevel, 22, "#ffea00")
            , ConfirmStrFormatUtil.GetNormalCount(remainBuyNum + "/" + canBuyCount, 20, "#72ff00")
            , ConfirmStrFormatUtil.GetNormalCount("1", 20, "#72ff00")
           );
        MessageBox(string.Empty, confirmDes, BuyMysticReq, true);
    }

    /// <summary>
    /// Confirm callback of the message box; it closes the box before sending, and the result
    /// arrives later through OnBuyMysticHandler.
    /// </summary>
    void BuyMysticReq() 
    {
        CloseMessageBox();
        GetGameModule<ITower>().SendBuyMysticRequest();
    }

    void OnBuyMysticHandler(int error_code)
    {
        if (error_code == 0)
        { ResetData(); }
        else
        { ProcessErrorCode(error_code); }
    }

    void OnChallengeMysticFloor(TowerMysticFloor towerMysticFloor)
    {
        int curEnergy = (int)GetGameModule<IUser>().mUserInfo.mEnergy;
        // Below 5 energy, the shop's energy purchase confirmation opens instead of the request; 5
        // is also the cost that each item displays.
        if (curEnergy < 5)
        {
            GetController<ShopLogicController>(GameViewTag.shopLogic).OpenBuySingleItemConfirmWindow(LobbyMenuController.QueryShopInfoState.buy_AddEnergy, true);
            return;
        }

        GetGameModule<ITower>().SendStartChallengeMysticRequest(towerMysticFloor.mId);
    }

    void OnStartChallengeHandler(int errCode, MatchStateParam param) 
    {
        if (errCode == 0)
        {
            GameApp.Inst.StateMgr.SwitchState(GameStateType.Loading, param);
        }
        else 
        {
            ProcessErrorCode(errCode);
        }
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        base.OnCloseView();
        MysticFloorWindow win = GameView<MysticFloorWindow>();
        // Dispose must receive the same callbacks that ResetData passed to the items so that they
        // can be removed from each row.
        win.Dispose(OnChallengeMysticFloor, OnTimeCountFinishHandler);
        EventDelegate.Remove(win.btnClosed.onClick, OnClosedHander);
        EventDelegate.Remove(win.btnBuyMysticFloor.onClick, OnBuyMysticFloorHandler);

        ITower tower = GetGameModule<ITower>();
        tower.mOnBuyMysticCb -= OnBuyMysticHandler;
        tower.mOnStartChallengeMysticCb -= OnStartChallengeHandler;
    }
}

/// <summary>
/// Orders floors by ascending close time, so the floor that expires soonest comes first; floors
/// that close at the same time fall back to comparing mType.
/// </summary>
class TowerMysticFloorComparer : IComparer<TowerMysticFloor>
{
    public int Compare(TowerMysticFloor x, TowerMysticFloor y)
    {
        if (x.mCloseTime == y.mCloseTime)
        { return x.mType.CompareTo(y.mType); }

        return x.mCloseTime.CompareTo(y.mCloseTime);
    }
}
