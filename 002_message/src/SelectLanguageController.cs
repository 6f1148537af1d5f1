/// <summary>
/// Drives the language picker window. Opening the view wires the confirm button and starts the list
/// at index 0; closing unwires it and disposes the window. On confirm, the chosen locale is read,
/// the view is hidden, and any registered callback receives the locale after a 0.05 second delay
/// run on GameApp.Inst. With no callback set, confirming only hides the view and logs nothing.
/// </summary>
public class SelectLanguageController : GameUIController
{
    public delegate void OnSelectLangCallHander(ArtSharedDll.ELocaleType localeType);
    public OnSelectLangCallHander onSelectLangCallHander;

    protected override void OnOpenView()
    {
        SelectLanguageWindow selectLanguageWindow = this.GameView<SelectLanguageWindow>();
        // Set rather than add, so reopening the view leaves one confirm listener. OnCloseView
        // removes that same handler.
        EventDelegate.Set(selectLanguageWindow.confirmBt.onClick, OnConfirmSelectHandler);

        // The first entry in the window's list is the initial choice, and its tips are shown at
        // once.
        int defaultSelectIndex = 0;
        selectLanguageWindow.SetData(defaultSelectIndex);
    }

    protected override void OnCloseView()
    {
        SelectLanguageWindow selectLanguageWindow = this.GameView<SelectLanguageWindow>();
        EventDelegate.Remove(selectLanguageWindow.confirmBt.onClick, OnConfirmSelectHandler);
        selectLanguageWindow.Dispose();
    }

    private void OnConfirmSelectHandler()
    {
        SelectLanguageWindow selectLanguageWindow = this.GameView<SelectLanguageWindow>();
        // The locale is read before the view is hidden and is captured by the delayed lambda
        // below, so later changes to the window cannot alter what the callback gets.
        ArtSharedDll.ELocaleType selectLocaleType = selectLanguageWindow.GetSelectLocaleType();
        SetViewActive(false);
        if (onSelectLangCallHander != null)
        {
            LogWrapper.LogCritical("select Language: " + selectLocaleType);
            // The callback runs a short while after the view is hidden, not in the same frame as
            // the click.
            UnityExtension.RuntimeExtension.DelayAction(GameApp.Inst, 0.05f, () =>
            {
                onSelectLangCallHander(selectLocaleType);
            });
        }
    }
}
