/// <summary>
/// Shows the effect for one drawn general, which is set through the write-only generalsTemplate
/// property before activation. When the window reports closing, the view deactivates and then calls
/// mOnOpenWindowHandler, which the result screen uses to activate itself again at that card.
/// </summary>
public class RefreshGeneralResultEffectController : GameUIController
{
    public delegate void OnOpenWindowHandler();

    private GeneralsTemplate mGeneralsTemplate;
    public OnOpenWindowHandler mOnOpenWindowHandler;

    public GeneralsTemplate generalsTemplate
    {
        set
        {
            mGeneralsTemplate = value;
        }
    }


    protected override void OnOpenView()
    {
        ShowMenu(false, true, true, null, false);
        var window = GameView<RefreshGeneralResultEffectWindow>();
        window.SetData(mGeneralsTemplate, CloseHandler);
    }


    protected override void OnCloseView()
    {
        base.OnCloseView();
        var window = GameView<RefreshGeneralResultEffectWindow>();
        window.Dispose(CloseHandler);
    }

    private void CloseHandler()
    {
        SetViewActive(false);
        if (mOnOpenWindowHandler != null)
        {
            mOnOpenWindowHandler();
        }
    }
}
