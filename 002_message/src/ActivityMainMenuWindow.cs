/// <summary>
/// The activities screen's tab bar: one select item a tab, its name in the item's label.
/// </summary>
public class ActivityMainMenuWindow : UIBasePane
{
    public UISelectOneComp menuComp;
}
