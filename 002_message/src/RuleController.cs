/*
 * Popup that shows a title and content set on its public fields before opening. Opening covers
 * with the mask and binds the close button; closing removes both.
 */
using System.Collections.Generic;

public class RuleController : GameUIController
{
	public string title;
	public string content;

    public RuleController()
    {
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false, null);
        RuleWindow tmpUI = this.GameView<RuleWindow>();
        EventDelegate.Remove(tmpUI.closeBt.onClick, new EventDelegate.Callback(this.CloseThisView));
    }

    protected override void OnOpenView()
    {
        CoverMask(true, null);
        base.OnOpenView();
        RuleWindow tmpUI = this.GameView<RuleWindow>();
        EventDelegate.Set(tmpUI.closeBt.onClick, new EventDelegate.Callback(this.CloseThisView));
        tmpUI.SetData(title,content);
    }

    private void CloseThisView()
    {
        SetViewActive(false);
    }
}
