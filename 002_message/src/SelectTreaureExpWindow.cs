
/// <summary>
/// The treasure material picker view: the treasures that may be fed, and the confirm button.
/// </summary>
public class SelectTreaureExpWindow : UIBasePane
{
    public SelectEquipBagExpContainer container;
    public UIButton confirmBt;
}
