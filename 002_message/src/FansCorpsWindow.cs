/// <summary>
/// Holds the two buttons the controller binds; SetData does nothing.
/// </summary>
public class FansCorpsWindow : UIBasePane
{
    public UIButton leftBtn;
    public UIButton rightBtn;

    public void SetData()
    {

    }
}
