/// <summary>
/// The lost treasure snatch: the rival who held, the silver and exp the fight still gave, and the
/// way back to the snatching.
/// </summary>
public class TreasurCarbonFaileWindow : UIBasePane
{
    public UILabel targetNameLabel;
    public UILabel addSliverLabel;
    public UILabel addExpLabel;
    public UIButton backBtn;

    public void SetData(SnatchTreasureTarget opp, MatchOnceAddInfo exp)
    {
        targetNameLabel.text = opp != null ? opp.mName : string.Empty;
        addSliverLabel.text = "+" + exp.mAddSilver;
        addExpLabel.text = "+" + exp.mAddExp;
    }
}
