/// <summary>
/// Fills the best-record text with the ranking and shows the reward amount in the resource item.
/// </summary>
public class TheBestRecordWindow:UIBasePane
{
    public UILabel theBestInfoLabel;
    public GameResourceItem item;
    public UIButton closeButton;
    public void SetData(int ranking,int randAward)
    {
        theBestInfoLabel.text = string.Format(LanguageMgr.languageData.arena_theBestRecord, ranking);
       
        item.SetData(randAward,-1);
    }
}
