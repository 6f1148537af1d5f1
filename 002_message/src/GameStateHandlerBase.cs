/// <summary>
/// Base for one game state: subclasses override Init, EnterState, LeaveState and the parameter
/// hooks, while the public Will methods fix the order in which they run. PreEnterState hands this
/// handler to the state manager, which later calls WillEnterState (Init, then EnterState) on it and
/// WillLeaveState (LeaveState, then clearing this state's registered controllers) on the outgoing
/// state. GetRegistController looks a view tag up in the global register first, then in the
/// manager's current state, and logs an error and returns null if neither has it.
/// </summary>
public class GameStateHandlerBase
{
    private UIControllerRegistHandler mControllerRegister = new UIControllerRegistHandler();
    public UIControllerRegistHandler controllerRegister { get { return mControllerRegister; } }

    public GameStateType StateType = GameStateType.InValid;

    public GameStateHandlerBase()
    {

    }

    virtual public void Init()
    {

    }

    public void WillEnterState()
    {

        Init();
        EnterState();
    }

    virtual public void PreEnterState()
    {
        GameApp.Inst.StateMgr.DoSwitchState(this);
    }

    virtual public void SetParam(object param)
    {

    }

    virtual public object GetParam()
    {
        return null;
    }

    virtual public void EnterState()
    {
    }

    protected void RegistControllerHandler(GameBaseController c, GameViewTag tag)
    {
        mControllerRegister.RegistControllerHandler(c, tag, GameBaseController.ControllerType.normalView);

    }

    protected GameBaseController GetRegistController(GameViewTag tag)
    {
        GameBaseController controller = GameApp.Inst.globalControllerRegister.GetRegistController(tag);
        if (controller == null)
        {
            controller = GameApp.Inst.StateMgr.GetCurrentState().controllerRegister.GetRegistController(tag);
            if (controller == null)
            {
                LogWrapper.LogError("controller is not found！maybe you must regist it！or check your controller's GameViewTag! " + tag);
                return null;
            }
        }
        return controller;
    }

    public void WillLeaveState()
    {
        LeaveState();
        mControllerRegister.ClearRegistControllerHandler();
        LogWrapper.LogInfo("leave");
    }


    virtual public void LeaveState() { }
}
