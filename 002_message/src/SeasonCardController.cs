/// <summary>
/// Runs the month card view. On open it binds the claim, buy and rule buttons plus the charge
/// module's take-reward and charge-info callbacks, then fills SeasonCardWindow from the module's
/// mMonthCard. Claiming sends a request whose success refreshes the activity menu and redraws the
/// window. Buying first fetches charge info and then opens the charge view. OnCloseView unbinds
/// each of these and drops the cached window reference.
/// </summary>
public class SeasonCardController : GameUIController
{
    /// <summary>
    /// Cached on open and set to null on close, so the handlers that reach ui rely on the view
    /// being open.
    /// </summary>
    SeasonCardWindow ui;
    #region open and close
    protected override void OnOpenView()
    {
        base.OnOpenView();
        this.ui = this.GameView<SeasonCardWindow>();


        EventDelegate.Set(this.ui.btClaim.onClick, this.OnClickMonthCardClaim);
        EventDelegate.Set(this.ui.btBuyMonthCard.onClick, this.OnClickMonthCardBuy);
        EventDelegate.Set(this.ui.btRule.onClick, OnClickRule);

        //数值绑定
        ICharge chargeModule = this.GetGameModule<ICharge>();
        chargeModule.mOnTakeMonthCardRewardCb += this.OnTakeMonthCardRewardCbHandle;

        ICharge cModule = this.GetGameModule<ICharge>();
        cModule.mOnGetChargeInfoCb += OnGetChargeInfoCbHandle;

        ui.SetData(this.GetGameModule<ICharge>().mMonthCard,
                    this.GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        EventDelegate.Remove(this.ui.btClaim.onClick, this.OnClickMonthCardClaim);
        EventDelegate.Remove(this.ui.btBuyMonthCard.onClick, this.OnClickMonthCardBuy);
        EventDelegate.Remove(ui.btRule.onClick, OnClickRule);

        //数值绑定
        ICharge chargeModule = this.GetGameModule<ICharge>();
        chargeModule.mOnTakeMonthCardRewardCb -= this.OnTakeMonthCardRewardCbHandle;

        
        ICharge cModule = this.GetGameModule<ICharge>();
        cModule.mOnGetChargeInfoCb -= OnGetChargeInfoCbHandle;

        // Cleared only after unbinding, since the removals above still read it.
        this.ui = null;
    }
    #endregion

    

    void OnClickRule()
    {
        // Fills the shared rule view with month card text before showing it.
        RuleController rController = GetController<RuleController>(GameViewTag.rule);
        rController.title = LanguageMgr.languageData.charge_monthCard_rule_title;
        rController.content = LanguageMgr.languageData.charge_monthCard_rule;
        rController.SetViewActive(true);
    }

    void OnClickMonthCardClaim()
    {
        this.GetGameModule<ICharge>().SendTakeMonthCardRewardRequest();
    }

    void OnClickMonthCardBuy()
    {
        GetGameModule<ICharge>().SendGetChargeInfoRequest();
    }

    void OnGetChargeInfoCbHandle(int error_code)
    {
        // Success closes views back to the lobby menu tag and opens the charge view; other codes
        // go to ProcessErrorCode.
        if (error_code == 0)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            ChargeController chargeController = GetController<ChargeController>(GameViewTag.charge);
            chargeController.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    void OnTakeMonthCardRewardCbHandle(int error_code)
    {
        // On success redraws from the module's current mMonthCard after the activity menu refresh.
        if (error_code == 0)
        {
            //刷新界面
            GetController<ActivityMainMenuController>(GameViewTag.activityMainMenu).RefreshData(true);
            ui.SetData(this.GetGameModule<ICharge>().mMonthCard,
                   this.GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);

            ShowMessageTip(LanguageMgr.languageData.seasoncard_claim_success);
            return;
        }
        ProcessErrorCode(error_code);
    }
}
