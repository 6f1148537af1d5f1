/*
 * Drives the top-up window. On open it hooks the purchase plugin callback and the charge module's
 * query event, then fills in the first-charge reward, a platform-filtered gold box list and the
 * VIP progress. On close it removes those hooks again. Clicking a box starts a native purchase
 * through PluginMgr and locks the UI behind the busy view, with a timed unlock coroutine. A
 * successful plugin result starts the window's request cycle, and its onTimeRequest callback
 * queries the server for the remembered chargeId. The hasPurchaseSeverCb flag, shared by these
 * handlers, makes a plugin callback do nothing once the server result has arrived.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// 充值UI交互控制
/// </summary>
public class ChargeController : GameUIController
{
    /// <summary>
    /// 1RMB兑换金币数
    /// </summary>
    private const int RMBRate = 10;

	/// <summary>
	/// Set in OnOpenView and set to null in OnCloseView; OnPurcasePluginCb checks it before it
	/// starts coroutines or requests.
	/// </summary>
	private ChargeWindow ui;
    /// <summary>
    /// Supplies the gold boxes and first-charge reward and sends the result queries; it is only
    /// valid between OnOpenView and OnCloseView.
    /// </summary>
    private ICharge chargeModule;

    /// <summary>
    /// 关闭页面后的回调
    /// </summary>
	public ControllerVoidDelegate closeCallback;

    /// <summary>
    /// 已选择购买的id
    /// </summary>
    private int chargeId;
    /// <summary>
    /// Becomes true when a successful server query result arrives, and StartPurchase clears it;
    /// while it is set, OnPurcasePluginCb returns early, so a later plugin callback neither locks
    /// the UI nor restarts requests.
    /// </summary>
    private bool hasPurchaseSeverCb;

    /// <summary>
    /// 是否添加月卡
    /// </summary>
    private bool isAddMonthCard = false;

    /// <summary>
    /// Every += subscription and EventDelegate.Set binding here is undone in OnCloseView, so any
    /// hook added here needs a matching removal there.
    /// </summary>
    protected override void OnOpenView()
    {
		ShowMenu(true, OnWndCloseHandle);

		ui = GameView<ChargeWindow>();
        chargeModule = GetGameModule<ICharge>();

        PluginMgr.purchaseCb += OnPurcasePluginCb;

        chargeModule.mOnQueryChargeInfoCb += OnQueryChargeInfoCbHandle;

		EventDelegate.Set(ui.sliderVip.onChange, OnSliderValueChangeHandler);
		EventDelegate.Set(ui.btVip.onClick, OnClickVip);

        //初始化
		ui.SetFirstChargeData(chargeModule.mFirstChargeReward, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
        // Only boxes for the current platform are shown, but OnClickChargeItem looks ids up in the
        // full mGoldBox list.
        ui.SetChargeList(chargeModule, FilterGoldBoxList(chargeModule.mGoldBox), OnClickChargeItem);

        IUser user = GetGameModule<IUser>();
        IVip vip = GetGameModule<IVip>();
        // Progress is experience over the experience needed for the next level, e.g. 30 of 120
        // gives 0.25; the 1.0f factors make this a float division, so a required exp of 0 yields
        // infinity or NaN instead of throwing.
        float progressValues = user.mUserInfo.mVipExp * 1.0f/ (user.GetVipLevelUpgradeExp() * 1.0f);
		ui.SetVipData(user.mUserInfo.mVipLevel, user.GetVipMaxLevel(), progressValues, vip.GetCurVipLevelUpgradeNeedGold());

        // Assigned rather than added, so it replaces any handler already set; replies to the query
        // sent by GoRewardSeasonCard arrive here.
        GetGameModule<ILimitRefresh>().mOnQueryTimeActivityCb = OnQueryTimeActivityCb;

        ui.onTimeRequest = OnTimeToRequest;

        // Stops any request cycle left over from an earlier open and resets the selection and the
        // month card flag before the user can click.
        ui.StopRequest();
        chargeId = -1;
        isAddMonthCard = false;
    }

    protected override void OnCloseView()
    {
        PluginMgr.purchaseCb -= OnPurcasePluginCb;

        chargeModule.mOnQueryChargeInfoCb -= OnQueryChargeInfoCbHandle;

		EventDelegate.Remove(ui.sliderVip.onChange, OnSliderValueChangeHandler);
		EventDelegate.Remove(ui.btVip.onClick, OnClickVip);

        ILimitRefresh limitRefresh = GetGameModule<ILimitRefresh>();
        limitRefresh.mOnQueryTimeActivityCb -= OnQueryTimeActivityCb;
        ui = null;
        chargeModule = null;
    }

	/// <summary>
	/// A closeCallback, when present, takes over closing: it runs once and is cleared, and this
	/// window does not hide itself; without one the window hides and the lobby is shown.
	/// </summary>
	void OnWndCloseHandle()
	{
        if (closeCallback != null)
        {
            closeCallback();
            closeCallback = null;
        }
        else
        {
			SetViewActive(false);
            GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
        }
	}

	/// <summary>
	/// Makes the thumb sprite follow the filled part of the VIP bar, whose width is foreground
	/// width times slider value, e.g. 300 x 0.05 = 15. The thumb is hidden at 2 pixels or less,
	/// shrunk to the filled width while that is below its atlas width, and otherwise reset to
	/// native size by MakePixelPerfect.
	/// </summary>
	void OnSliderValueChangeHandler()
	{
		UISlider slider = ui.sliderVip;
		UISprite foreSprite = ui.sliderForeSprite;
		UISprite thumbSprite = ui.sliderThumbSprite;
		float thumSpriteWidth = thumbSprite.GetAtlasSprite().width;
		NGUITools.SetActive(thumbSprite.gameObject, ((foreSprite.width * slider.value) > 2)
		                  );
		if ((foreSprite.width*slider.value) < thumSpriteWidth)            // 条的宽度小于原始宽度
		{
			thumbSprite.width = Mathf.RoundToInt(foreSprite.width*slider.value);
		}                        // 当条的宽度大于原始宽度时
		else
		{
			thumbSprite.MakePixelPerfect();
		}
	}

	void OnClickVip()
	{
		SetViewActive(false);
		GetController<VipController>(GameViewTag.vip).SetViewActive(true);
	}

    /// <summary>
    /// 筛选宝箱
    /// </summary>
    /// <returns></returns>
    List<GoldBox> FilterGoldBoxList(List<GoldBox> srcGoldBoxList)
    {
        // Every platform that is not Android, the editor included, takes the CPT_Ios branch and
        // keeps iOS or all-platform boxes; Android keeps CPT_Andriod or CPT_All boxes. Source
        // order is kept, and an empty source gives an empty list.
        bool isNotAndroid = Application.platform != RuntimePlatform.Android;
        List<GoldBox> filterGoldBoxList = new List<GoldBox>();
        foreach (var goldBox in srcGoldBoxList)
        {
            if (isNotAndroid)
            {
                if (goldBox.mPlatformType == ChargePlatformType.CPT_Ios ||
                    goldBox.mPlatformType == ChargePlatformType.CPT_All)
                {
                    filterGoldBoxList.Add(goldBox);
                }
            }
            else
            {
                if (goldBox.mPlatformType == ChargePlatformType.CPT_Andriod ||
                    goldBox.mPlatformType == ChargePlatformType.CPT_All)
                {
                    filterGoldBoxList.Add(goldBox);
                }
            }
        }

        return filterGoldBoxList;
    }

    /// <summary>
    /// 调用内购
    /// </summary>
    private void CallPurchase(string name, int needRmb, string id,string commodityId)
    {
        LogWrapper.LogInfo("commodityId:" + commodityId);

		// The order id is the box id and the user id joined by an underscore, e.g. box 5 and user
		// 1234 give "5_1234".
		id = string.Format ("{0}_{1}", id, this.GetGameModule<IUser>().mUserInfo.mId);

        // The price goes out in hundredths of an RMB, e.g. 6 becomes 600, followed by RMBRate, the
        // composed order id and the commodity id.
        PluginMgr.CallPluginMethod(PluginMethod.Purchase, name, needRmb * 100, RMBRate, id, commodityId);
    }

    /// <summary>
    /// On platform code 3099 a click is only logged. Otherwise the first box with a matching id
    /// starts the plugin purchase, locks the UI and is remembered in chargeId; an id with no match
    /// is only logged.
    /// </summary>
    void OnClickChargeItem(int id)
    {
        if (PluginMgr.GetPlatformCode() == 3099)
        {
            LogWrapper.LogCritical("click charge item at sea id:" + id);
            return;
        }

       
        for (int i = 0; i < chargeModule.mGoldBox.Count; i++)
        {
            GoldBox box = chargeModule.mGoldBox[i];
            if (box.mId == id)
            {
                LogWrapper.LogCritical(id + " OnClickChargeItem:" + chargeModule.mGoldBox[i].mName);
                CallPurchase(box.mName, box.mNeedRmb, id.ToString(), box.mAndroidCommodityId);
                StartPurchase();
                // Read by OnTimeToRequest when the request cycle queries the server for this
                // purchase.
                chargeId = id;
                return;
            }
        }

        LogWrapper.LogCritical("no this item id:" + id);
    }

    /// <summary>
    /// Locks the UI and schedules an automatic unlock after 15 seconds for the listed platform
    /// codes and 120 seconds for others, so the lock ends even if no result comes. The coroutine
    /// runs on the window, so StopAllCoroutines on ui cancels it.
    /// </summary>
    void StartPurchase()
    {
        LockChargeUI();

        switch (PluginMgr.GetPlatformCode())
        {
            case 3:
            case 19:
            case 29:
            case 30:
            case 33:
            case 34:
                ui.StartCoroutine(DelayUnLockUI(15));
                break;
            default:
                ui.StartCoroutine(DelayUnLockUI(120));
                break;
        }

        hasPurchaseSeverCb = false; 
    }
    /// <summary>
    /// isEnd true ends the cycle by unlocking the UI; every other call asks the server for the
    /// result of chargeId.
    /// </summary>
    private void OnTimeToRequest(bool isEnd)
    {
        LogWrapper.LogCritical("OnTimeToRequest " + isEnd);
        if (isEnd) {
            UnlockChargeUI();
        } else {
            chargeModule.SendQueryChargeInfoRequest(chargeId);
        }
    }

    /// <summary>
    /// Reply to SendQueryChargeInfoRequest. When get is false nothing happens and the request cycle
    /// keeps running. On success it stops the cycle, records that the server answered, unlocks and
    /// cancels pending unlock coroutines, then redraws the list and VIP bar from the updated module
    /// data and shows the result dialog.
    /// </summary>
    private void OnQueryChargeInfoCbHandle(bool get, bool first, int type, int add_gold, bool add_month_card)
    {
        if (get)//查询成功
        {
            ui.StopRequest();

            hasPurchaseSeverCb = true;
            UnlockChargeUI();
            ui.StopAllCoroutines();

            //update shoplist ui
            ui.SetChargeList(chargeModule, FilterGoldBoxList(chargeModule.mGoldBox), OnClickChargeItem);

            //update vip ui
			IUser user = GetGameModule<IUser>();
            IVip vip = GetGameModule<IVip>();
			float progressValues = user.mUserInfo.mVipExp * 1.0f / (user.GetVipLevelUpgradeExp() * 1.0f);
			ui.SetVipData(user.mUserInfo.mVipLevel, user.GetVipMaxLevel(), progressValues, vip.GetCurVipLevelUpgradeNeedGold());

            // first picks the first-charge text, and add_month_card decides whether the month card
            // dialog follows when this one closes.
            ShowBuyGoldHintDialog(first, add_gold, add_month_card);
        }
    }

	/// <summary>
	/// Detaches itself first so each GoRewardCenter request is handled once; code 0 closes the
	/// message box and opens the award center, and other codes go to the shared error display.
	/// </summary>
	void OnReciveRewardCBHandler(int ret_code)
	{
		IRewardCenter rgpModule = GetGameModule<IRewardCenter>();
		rgpModule.mOnQueryRewardInfoCB -= OnReciveRewardCBHandler;
		if (ret_code == 0)
		{
			CloseMessageBox();
			AwardCenterController awardCenterController = GetController<AwardCenterController>(GameViewTag.awardCenter);
			awardCenterController.SetViewActive(true);
		}
		else
		{
			ProcessErrorCode(ret_code, GameUIController.ShowMessageType.messageTip);
		}
	}

	/// <summary>
	/// Sends the reward query only when the module reports a new reward, installing
	/// OnReciveRewardCBHandler by assignment in place of any earlier handler.
	/// </summary>
	void GoRewardCenter()
	{
		UnityEngine.Debug.Log("GoRewardCenter");
		IRewardCenter rgpModule = GetGameModule<IRewardCenter>();
		if (rgpModule.mHasNewReward)
		{
			rgpModule.mOnQueryRewardInfoCB = OnReciveRewardCBHandler;
			rgpModule.SendQueryRewardInfo();
		}
		else
		{
			UnityEngine.Debug.Log("no reward");
		}
	}
	
    /// <summary>
    /// Confirm action of the season card dialog; the reply is handled by OnQueryTimeActivityCb,
    /// registered in OnOpenView.
    /// </summary>
    void GoRewardSeasonCard()
    {
        ILimitRefresh limitRefresh = GetGameModule<ILimitRefresh>();
        limitRefresh.SendQueryTimeActivityInfoRequest();
    }

    /// <summary>
    /// Code 0 prepares the activity menu to open on the season card tab; this window is hidden and
    /// the menu shown only when the menu's pre-select request later succeeds. Non-zero codes go to
    /// the shared error display.
    /// </summary>
    private void OnQueryTimeActivityCb(int error_code)
    {
        if (error_code == 0)
        {
            ActivityMainMenuController rgpCtrl = GetController<ActivityMainMenuController>(GameViewTag.activityMainMenu);
            rgpCtrl.onSelectPreSendRequestHanlder = (sucReq) =>
            {
                if (sucReq) {
                    SetViewActive(false);
                    rgpCtrl.SetViewActive(true);
                }
            };
            rgpCtrl.checkTabItemState = true;
            rgpCtrl.tabSelectIndexType = ActivityTabType.seasonCard;
        }
        else
        {
            ProcessErrorCode(error_code, GameUIController.ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// Integer days left until a Unix-seconds end time, plus one: 90000 seconds left gives 1 + 1 =
    /// 2, and exactly 86400 also gives 2. An end time at or before now gives -1.
    /// </summary>
    private int GetRemainDay(int endTime)
    {
        int nowTime = TimeUtil.GetNowUnixTicks();
        if (endTime <= nowTime) {
            return -1;
        }
        int remainDay = (endTime - nowTime) / 24 / 3600;
        remainDay++;
        return remainDay;
    }

    /// <summary>
    /// More than 29 days left counts as a renewal and puts the renew text and day count on the line
    /// before the daily reward label; -1 for an ended card never qualifies. Dismissing the box just
    /// closes it.
    /// </summary>
    private void ShowMonthCardDialog(int monthCarEndTime, int dailyCoins = 0, int purchaseCoins = 0)
    {
        string msg = string.Empty;
        string title = string.Empty;
        int remainDay = GetRemainDay(monthCarEndTime);
        bool isRenew = remainDay > 29;
        title = LanguageMgr.languageData.charge_buy_monthcard_success;
        msg = string.Format(
            "{0}{1}\n{4}<font name='UI/Font/FZY3JW' size='20' color='#fdf522'><effect style='outline' color='#4b300a' x='2' y='2'>{2}</effect></font>{3}",
            LanguageMgr.languageData.charge_get, GenRichTxtCoinStr(purchaseCoins),
            LanguageMgr.languageData.charge_recieve_reward, 
            string.Format("<img name='cash' basewidth = '28'></img><font name='Arial' size='20' color='#fdf522'><effect style='outline' color='#4b300a' x='2' y='2'>{0}</effect></font>", dailyCoins),
            isRenew ? string.Format("<font name='UI/Font/FZY3JW' size='20' color='#fffdbe'><effect style='shadow' color='#000000' x='1' y='1'>{0}</effect></font> <font name='Arial' size='25' color='#fdf522'><effect style='outline' color='#4b300a' x='2' y='2'>{1}</effect></font><font name='UI/Font/FZY3JW' size='20' color='#fdf522'><effect style='outline' color='#4b300a' x='2' y='2'>{2}</effect></font>\n"
                        , LanguageMgr.languageData.charge_monthCard_renew_desc, remainDay, LanguageMgr.languageData.limRG_day) : string.Empty);
        
        MessageBox(title, msg, CloseMessageBox, false, null, LanguageMgr.languageData.pveRewardBox_known, string.Empty, null, true, UIRichText.Direction.Center, true, string.Empty);
    }

    /// <summary>
    /// Cash icon followed by the amount as rich text, used by both card dialogs.
    /// </summary>
    private string GenRichTxtCoinStr(int coins)
    {
        return string.Format("<img name='cash' basewidth = '28'></img><font name='Arial' size='20' color='#ffe4b4'>{0}</font>", coins);
    }

    /// <summary>
    /// Same layout as the month card dialog, but renewal needs more than 90 days left and no daily
    /// coin amount is shown; the confirm button runs GoRewardSeasonCard, which leads to the
    /// activity menu.
    /// </summary>
    private void ShowSeasonCardDialog(int endTime, int purchaseCoins = 0)
    {
        string msg = string.Empty;
        string title = string.Empty;
        int remainDay = GetRemainDay(endTime);
        bool isRenew = remainDay > 90;
        title = LanguageMgr.languageData.charge_buy_seasoncard_success;
        msg = string.Format(
            "{0}{1}\n{3}<font name='UI/Font/FZY3JW' size='20' color='#fdf522'><effect style='outline' color='#4b300a' x='2' y='2'>{2}</effect></font>",
            LanguageMgr.languageData.charge_get, GenRichTxtCoinStr(purchaseCoins),
            LanguageMgr.languageData.charge_daily_seasoncard_reaward,
            isRenew ? string.Format("<font name='UI/Font/FZY3JW' size='20' color='#fffdbe'><effect style='shadow' color='#000000' x='1' y='1'>{0}</effect></font> <font name='Arial' size='25' color='#fdf522'><effect style='outline' color='#4b300a' x='2' y='2'>{1}</effect></font><font name='UI/Font/FZY3JW' size='20' color='#fdf522'><effect style='outline' color='#4b300a' x='2' y='2'>{2}</effect></font>\n"
                      , LanguageMgr.languageData.charge_seasonCard_renew_desc, remainDay, LanguageMgr.languageData.limRG_day) : string.Empty);
            
        MessageBox(title, msg, GoRewardSeasonCard, true, null, LanguageMgr.languageData.charge_go_reward, LanguageMgr.languageData.pveRewardBox_known, null, true, UIRichText.Direction.Center, true, string.Empty);
    }

    void ShowBuyGoldHintDialog(bool isFirstCharge, int goldAdd, bool add_month_card)
    {
        // Stored before either box is shown, so the shared close handler can read it after the
        // user dismisses the box.
        isAddMonthCard = add_month_card;
        if (isFirstCharge)
        {
            MessageBox(LanguageMgr.languageData.charge_first_charge_success, 
                        string.Format("{1}<img name='cash' basewidth = '28'></img><font name='Arial' size='20' color='#ffe4b4'>{0}</font> {2}", goldAdd, LanguageMgr.languageData.charge_get, LanguageMgr.languageData.charge_first_charge_reward_hint)
                        , CloseGoldHintDialogAddCheckAddMonthCard,
                false, null, LanguageMgr.languageData.pveRewardBox_known, string.Empty, null, true, UIRichText.Direction.Center, false, string.Empty);
        }
        else
        {
            MessageBox(LanguageMgr.languageData.charge_success, 
                        string.Format("{1}<img name='cash' basewidth = '28'></img><font name='Arial' size='20' color='#ffe4b4'>{0}</font>", goldAdd, LanguageMgr.languageData.charge_get)
                        , CloseGoldHintDialogAddCheckAddMonthCard,
                false, null, LanguageMgr.languageData.pveRewardBox_known, string.Empty, null, true, UIRichText.Direction.Center, false, string.Empty);
        }    
    }

	/// <summary>
	/// Closes the gold message first, then opens the add-month-card dialog only when the last
	/// charge result flagged it.
	/// </summary>
	void CloseGoldHintDialogAddCheckAddMonthCard()
	{
		CloseMessageBox();
        //月卡
        if (isAddMonthCard) {
            GetController<ChargeAddMonthCardDialogCtrl>(GameViewTag.chargeAddMonthCardDialog).SetViewActive(true);
        }
	}

	/// <summary>
	/// Native purchase result. Pending unlock coroutines are cancelled first, and nothing more is
	/// done once the server result has come in. Code 0 relocks and starts the server request cycle,
	/// adding a 10-second unlock only for platform codes 1000, 1001 and 3001; with no window it
	/// just unlocks. Other codes unlock and show a failure tip, except on platform code 27.
	/// </summary>
	private void OnPurcasePluginCb(int retCode, string retMsg)
    {
        LogWrapper.LogCritical("purchase callback retCode: " + retCode + " retMsg: " + retMsg);
        if (null != ui)
        {
            ui.StopAllCoroutines();
        }

        if (hasPurchaseSeverCb)
        {
            return;
        }

        //内购成功
        if (retCode == 0)
        {
            if (null != ui)
            {
                LockChargeUI();
                
                //海外版本的内购回调很慢，开始查询后锁住界面
                if (PluginMgr.GetPlatformCode() == 1000 ||
                    PluginMgr.GetPlatformCode() == 1001 ||
                    PluginMgr.GetPlatformCode() == 3001)
                {
                    ui.StartCoroutine(DelayUnLockUI(10));
                }

                LogWrapper.LogCritical("start request purchase result from game server");
                ui.StartRequest();
            }
            else
            {
                UnlockChargeUI();
            }
        }
        //内购失败
        else
        {
            if (PluginMgr.GetPlatformCode() != 27)
            {
                ShowMessageTip(LanguageMgr.languageData.charge_fail);
            }
            UnlockChargeUI();
        }
    }

    /// <summary>
    /// Unlocks after the delay unless stopped earlier by StopAllCoroutines on ui, which both result
    /// handlers call.
    /// </summary>
    IEnumerator DelayUnLockUI(float delay)
    {
        yield return new WaitForSeconds(delay);
        UnlockChargeUI();
    }

    /// <summary>
    /// The UI lock and the busy view are always switched together, here and in UnlockChargeUI.
    /// </summary>
    void LockChargeUI()
    {
        LockUI();
        GameBusyController gameBusyController = GetController<GameBusyController>(GameViewTag.gameBusy);
        gameBusyController.SetViewActive(true);
    }

    void UnlockChargeUI()
    {
        UnLockUI();
        GameBusyController gameBusyController = GetController<GameBusyController>(GameViewTag.gameBusy);
        gameBusyController.SetViewActive(false);
    }
}
