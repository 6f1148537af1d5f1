/// <summary>
/// Builds the registry of controllers that every part of the UI can reach. Init creates a new
/// UIControllerRegistHandler and registers each global controller under its GameViewTag as
/// shareView or shareLogic. The class itself derives from UIControllerRegistHandler, but
/// registrations go to the separate instance exposed by regist. regist stays null until Init runs,
/// and calling Init again replaces it with a new registry.
/// </summary>
public class GlobalControllerMgr : UIControllerRegistHandler
{
    /// <summary>
    /// 全局界面控制器注册表
    /// </summary>
    private UIControllerRegistHandler mGlobalControllerRegister;

    public UIControllerRegistHandler regist
    {
        get { return mGlobalControllerRegister; }
    }

    /// <summary>
    /// Must run before regist is used. Each call builds and fills a new registry.
    /// </summary>
    public void Init()
    {
        mGlobalControllerRegister = new UIControllerRegistHandler();
        RegistGlobalController();
    }

    private void RegistGlobalController()
    {
        //全局界面（containerConfirmBox类界面特殊定制，需直接命'containerConfirmBox'命名，直接绑定需直接命名为类名）
        mGlobalControllerRegister.RegistControllerHandler(new ContainerConfirmBoxController(), GameViewTag.containerConfirmBox, GameBaseController.ControllerType.shareView);
        // The message tip, busy, cannot-load and guide controllers below are view controllers
        // shared across the UI.
        mGlobalControllerRegister.RegistControllerHandler(new MessageTipController(), GameViewTag.messageTip, GameBaseController.ControllerType.shareView);
        mGlobalControllerRegister.RegistControllerHandler(new GameBusyController(), GameViewTag.gameBusy, GameBaseController.ControllerType.shareView);
        mGlobalControllerRegister.RegistControllerHandler(new GameCanotLoadConfirmController(), GameViewTag.gameCanotLoadConfirm, GameBaseController.ControllerType.shareView);
        mGlobalControllerRegister.RegistControllerHandler(new GameGuideController(), GameViewTag.gameGuide, GameBaseController.ControllerType.shareView);
        // A second, separate ContainerConfirmBoxController instance, registered under gameExit. It
        // does not share state with the one under containerConfirmBox.
        mGlobalControllerRegister.RegistControllerHandler(new ContainerConfirmBoxController(), GameViewTag.gameExit, GameBaseController.ControllerType.shareView);

        // The bag, card and shop controllers are registered as shareLogic. The buy-single-item
        // controller after them is registered as shareView.
        mGlobalControllerRegister.RegistControllerHandler(new BagLogicController(), GameViewTag.bagLogic, GameBaseController.ControllerType.shareLogic);
        mGlobalControllerRegister.RegistControllerHandler(new CardLogicController(), GameViewTag.cardLogic, GameBaseController.ControllerType.shareLogic);
        mGlobalControllerRegister.RegistControllerHandler(new ShopLogicController(), GameViewTag.shopLogic, GameBaseController.ControllerType.shareLogic);
        mGlobalControllerRegister.RegistControllerHandler(new BuySingleItemController(), GameViewTag.buySingleItem, GameBaseController.ControllerType.shareView);
    }
}
