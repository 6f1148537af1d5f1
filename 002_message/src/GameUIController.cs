
/// <summary>
/// Base class for game UI controllers that offers shared helpers: the global UI lock, the shared
/// confirm box and message tip, mapping of server error codes to a recovery window or message, the
/// click mask under a view, and the lobby menu. Each helper finds the controller it needs through
/// GetController by GameViewTag at call time; only the confirm-box controller is cached, in
/// ccBxCtr. ProcessErrorCode is the main path. It tries the bag-capacity, energy, endurance, gold
/// and silver cases in turn, and otherwise shows a localized description.
/// </summary>
public class GameUIController : GameBaseController
{
    /// <summary>
    /// Chooses how ProcessErrorCode shows a generic error. It does not affect the special-case
    /// branches.
    /// </summary>
    public enum ShowMessageType
    {
        confirmBox,
        messageTip,
    };
    /// <summary>
    /// Cached by the first MessageBox call that finds the controller. While the lookup returns null
    /// it stays null, so later calls try again.
    /// </summary>
    private ContainerConfirmBoxController ccBxCtr;

    /// <summary>
    /// LockUI and UnLockUI act on the app-wide UILockMgr, not on this controller's own view.
    /// </summary>
    protected void LockUI()
    {
        GameApp.Inst.UILockMgr.Lock();
    }

    protected void UnLockUI()
    {
        GameApp.Inst.UILockMgr.UnLock();
    }

    #region 消息框
    protected void MessageBox(string innerTitle, string contentStr, ControllerVoidDelegate confirmHandler,
        bool showCancleButton = false, ControllerVoidDelegate cancleHandler = null,
        string confirmString = "", string cancleString = "", ControllerVoidDelegate forceCloseHandler = null,
        bool cancleUseWarnButtonStyle = true, UIRichText.Direction innerTitleLabelAlign = UIRichText.Direction.Center, bool forceContentCenter = false, string topTitleString = "")
    {
        if (ccBxCtr == null)
        {
            ccBxCtr = GetController<ContainerConfirmBoxController>(GameViewTag.containerConfirmBox);
        }

        if (ccBxCtr != null)
        {//没注册的话需要判断一下
            ccBxCtr.ShowConfirmBox(innerTitle, contentStr, confirmHandler, showCancleButton, cancleHandler, confirmString, cancleString, forceCloseHandler, cancleUseWarnButtonStyle, topTitleString: topTitleString, innerTitleLabelAlign: innerTitleLabelAlign, forceContentCenter: forceContentCenter);
        }
        else
        {
            LogWrapper.LogWarning("ContainerConfirmBoxController is not regist! ");
        }
    }

    /// <summary>
    /// Hides the confirm box only if one was found before. Before any successful MessageBox lookup
    /// it does nothing.
    /// </summary>
    protected void CloseMessageBox()
    {
        if (ccBxCtr != null)
        {
            ccBxCtr.SetViewActive(false);
        }
    }

    /// <summary>
    /// onFinish, when given, runs once the tip has finished showing.
    /// </summary>
    protected void ShowMessageTip(string tip, ControllerVoidDelegate onFinish = null)
    {
        // Looked up on every call rather than cached, unlike the confirm box.
        MessageTipController tipController = GetController<MessageTipController>(GameViewTag.messageTip);
        if (tipController != null)
        {
            tipController.ShowMessageTip(tip, onFinish);
        }
        else
        {
            LogWrapper.LogWarning("MessageTipController is not regist! ");
        }
    }
    #endregion

    /// <summary>
    /// 统一处理客户端容错提示
    /// </summary>
    protected void ProcessErrorCode(int errorCode, ShowMessageType messageType = ShowMessageType.messageTip)
    {
        //处理RPG背包满错误码
        PackageType packType = PackageCapacityUtil.GetResourceTypeByFullCode(errorCode);
        // PackageType.PackageCount means the code is not a bag-full code. Any match is handed to
        // the bag controller and ends processing, as does the max-capacity check below.
        if (packType != PackageType.PackageCount)
        {
            GetController<BagLogicController>(GameViewTag.bagLogic).HandleBagCapactity(packType);
            return;
        }
        //处理RPG最大容量
        packType = PackageCapacityUtil.GetResourceTypeByMaxFullCode(errorCode);
        if (packType != PackageType.PackageCount)
        {
            GetController<BagLogicController>(GameViewTag.bagLogic).HandleBagMaxCapactity(packType);
            return;
        }

        // The branches below are tried in order and at most one runs. None of them uses
        // messageType.
        if (ErrorCodeIsEnergyFull(errorCode))
        {

            GetController<ShopLogicController>(GameViewTag.shopLogic).OpenBuySingleItemConfirmWindow(LobbyMenuController.QueryShopInfoState.buy_AddEnergy);
        }
        else if(errorCode == (int)ErrorCodeType.ActivityV1Ret_TiliErr)
        {
            GetController<ShopLogicController>(GameViewTag.shopLogic).OpenBuySingleItemConfirmWindow(LobbyMenuController.QueryShopInfoState.buy_AddEndurance);
        }
        else if (ErrorCodeIsGoldNotEnough(errorCode))
        {
                // Shows a box with a cancel button and a confirm button labelled with the
                // first-charge text. Confirming closes the box, calls CloseAllView with lobbyMenu,
                // and opens the charge view.
                MessageBox(string.Empty, LanguageMgr.languageData.text_lackGold, () =>
                {
                    CloseMessageBox();
                    CloseAllView(GameViewTag.lobbyMenu);
                    GetController<ChargeController>(GameViewTag.charge).SetViewActive(true);
                }, true, confirmString: LanguageMgr.languageData.FansActi_FirstChargeBtnLabel);
        }
        else if (ErrorCodeIsSiLverNotEnough(errorCode))
        {// 元宝购买银币
            GetController<ShopLogicController>(GameViewTag.shopLogic).OpenBuySingleItemConfirmWindow(LobbyMenuController.QueryShopInfoState.buy_AddMoney);
        }
        else
        {
            // Fallback for any code not matched above. It uses the description from ICommon, or
            // the default error text when that is null or empty, and shows it as a box or a tip
            // according to messageType.
            string errorDesc = GetGameModule<ICommon>().GetErrorCodeDesc(errorCode);
            if (string.IsNullOrEmpty(errorDesc))
            {
                errorDesc = LanguageMgr.languageData.errorCode_Default;
            }
            switch (messageType)
            {
                case ShowMessageType.confirmBox:
                    // The confirm button of this box only closes it.
                    MessageBox(LanguageMgr.languageData.errorCode_Title, errorDesc, CloseMessageBox);
                    break;
                case ShowMessageType.messageTip:
                    ShowMessageTip(errorDesc);
                    break;
            }
        }
    }

    #region 界面管理
    /// <summary>
    /// 遮罩设置
    /// </summary>
    protected void CoverMask(bool active, ControllerVoidDelegate maskClickHandler = null)
    {
        // The mask is placed one depth below the view's minimum depth. For example, a minDepth of
        // 10 puts the mask at 9, just under the view.
        int minDepth = GetUILoader().gameView.minDepth;

        // A minDepth of -100 makes the method log a warning and leave the mask unchanged.
        if (minDepth == -100)
        {
            LogWrapper.LogWarning("You Must Correct Minimum Depth Of UI First!");
            return;
        }

        GameApp.Inst.maskPanel.MaskCover(active, minDepth - 1, viewTag, maskClickHandler);
    }

	/// <summary>
    /// 显示菜单
    /// </summary>
    /// <param name="active">菜单显示状态</param>
    /// <param name="menuVisible">菜单收缩方式和当前方式统一</param>
    /// <param name="showBackButton">是否显示</param>
	/// <param name="closeViewHandler">关闭当前界面回调方法</param>
	/// <param name="unfold">菜单是否展开</param>
	protected LobbyMenuController ShowMenu(bool active, bool menuVisible = true, bool showBackButton = true, UIVoidDelegate closeViewHandler = null, bool unfold = false, GameBaseController footstoneController = null)
    {
        // When active is true, every menu setting below is written before SetViewActive, so the
        // menu is shown with this view's configuration. When hiding, only the visibility changes.
        LobbyMenuController menuController = GetController<LobbyMenuController>(GameViewTag.lobbyMenu);
        if (active)
        {
            menuController.dependOnView = viewTag;
            menuController.isUnfold = unfold;
            menuController.showBackButton = showBackButton;
            menuController.menuVisible = menuVisible;
            menuController.lastRegisteView = viewTag;
			menuController.AddCloseHandler(viewTag, closeViewHandler);
            // A null footstoneController leaves the previously set one in place.
            if(footstoneController != null)
                menuController.footStoneController = footstoneController;
        }

        menuController.SetViewActive(active);

        return menuController;
    }

    /// <summary>
    /// Sets lastRegisteView without showing or hiding the menu.
    /// </summary>
    public void SetMenulastRegisteView(GameViewTag lastViewTag)
    {
        GetController<LobbyMenuController>(GameViewTag.lobbyMenu).lastRegisteView = lastViewTag;
    }

    /// <summary>
    /// Shorthand for ShowMenu with a visible menu, a back button, the menu folded and no footstone
    /// controller.
    /// </summary>
    protected LobbyMenuController ShowMenu(bool active, UIVoidDelegate closeViewHandler)
    {
        return ShowMenu(active, true, true, closeViewHandler);
    }
    /// <summary>
    /// 查询菜单展开状态
    /// </summary>
    protected bool MenuIsUnfold()
    {
        return GetController<LobbyMenuController>(GameViewTag.lobbyMenu).isUnfold;
    }
    #endregion

    #region 错误码处理
    /// <summary>
    /// Matches a fixed set of six raw numeric codes. Any other code returns false.
    /// </summary>
    private bool ErrorCodeIsEnergyFull(int errorCode)
    {
        switch (errorCode)
        {
            case 2000:
            case 3005:
            case 5615:
            case 6452:
            case 7213:
            case 7214:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// True for thirteen ErrorCodeType values, which ProcessErrorCode answers with the top-up box.
    /// </summary>
    private bool ErrorCodeIsGoldNotEnough(int errorCode)
    {
        switch (errorCode)
        {
            case (int)ErrorCodeType.ActivityV1Ret_GoldB:
            case (int)ErrorCodeType.ArenaV1Ret_GoldNeedLack:
            case (int)ErrorCodeType.BambooV1Ret_GoldLack:
            case (int)ErrorCodeType.GateV1Ret_BuyTimesGold:
            case (int)ErrorCodeType.InstanceV1Ret_GoldNotEnough:
            case (int)ErrorCodeType.MysteryV1Ret_PriceNotEnough:
            case (int)ErrorCodeType.PurchaseV1Ret_NotEnoughGold:
            case (int)ErrorCodeType.PurchaseV1Ret_NotEnoughPrice:
            case (int)ErrorCodeType.MallV1Ret_YuanbaoLack:
            case (int)ErrorCodeType.ShopV1Ret_NotEnoughGold:
            case (int)ErrorCodeType.RedenvelopeV1Ret_NewFreeTypeGold:
            case (int)ErrorCodeType.RedenvelopeV1Ret_CanGetNotEnoughGold:
            case (int)ErrorCodeType.RedenvelopeV1Ret_CanGetNotEnoughFreeGold:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// True for five ErrorCodeType values, which ProcessErrorCode answers with the buy-silver
    /// window.
    /// </summary>
    private bool ErrorCodeIsSiLverNotEnough(int errorCode)
    {
        switch (errorCode)
        {
            case (int)ErrorCodeType.ActivityV1Ret_SILb:
            case (int)ErrorCodeType.ArenaV1Ret_SilverNeedLack:
            case (int)ErrorCodeType.MysteryV1Ret_SPriceNotEnough:
            case (int)ErrorCodeType.ShopV1Ret_NotEnoughMoney:
            case (int)ErrorCodeType.HeroV1Ret_EvolveLackMoney:
                return true;
            default:
                return false;
        }
    }
    #endregion
}
