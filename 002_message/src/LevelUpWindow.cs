/// <summary>
/// Level-up popup view. SetData writes the before and after levels and in-battle general counts,
/// fills the endurance and gold reward items, and sets each of three feature buttons from the
/// user's level and that feature's open level; the after count and its arrow appear only when the
/// count rose.
/// </summary>
public class LevelUpWindow : UIBasePane
{
    public UIButton closeBtn;

    public UILabel preLevelLabel;
    public UILabel afterlevelLabel;
    public UILabel preGeneCountLabel;
    public UILabel afterGeneCountLabel;

    public GameResourceItem soulResItem;
    public GameResourceItem moneyResItem;
    public UIButton arenaBt;
    public UIButton pvpfightBt;
    public UIButton pvpTreaBt;

    public UILabel arenaOpenLabel;
    public UILabel fightOpenLabel;
    public UILabel treaOpenLabel;

    public UILabel unOpenArenaLabel;
    public UILabel unOpenfightLabel;
    public UILabel unOpenTreaLabel;

    public UnityEngine.GameObject arrowSpr;

    public void SetData(LevelUpShowInfo info, int level, int arenaOpenLev, int fightOpenLev, int treaOpenLev)
    {
        this.preLevelLabel.text = info.mPreLev.ToString();
        this.afterlevelLabel.text = info.mAfterLev.ToString();
        this.preGeneCountLabel.text = info.mPreInBattleGeneralCont.ToString();
        this.afterGeneCountLabel.text = info.mAfterInBattleGeneralCont.ToString();

        this.soulResItem.SetData(info.mAddEndurance, -1);
        this.moneyResItem.SetData(info.mAddGold, -1);

        HandlerBtState(this.arenaBt, this.arenaOpenLabel, this.unOpenArenaLabel, level, arenaOpenLev);
        HandlerBtState(this.pvpfightBt, this.fightOpenLabel, this.unOpenfightLabel, level, fightOpenLev);
        HandlerBtState(this.pvpTreaBt, this.treaOpenLabel, this.unOpenTreaLabel, level, treaOpenLev);
        SetGeneCountLabelState(info.mAfterInBattleGeneralCont, info.mPreInBattleGeneralCont);
    }

    /// <summary>
    /// Only a rise keeps the after label and shows the arrow; e.g. 3 to 3 hides the arrow and
    /// blanks the after label.
    /// </summary>
    private void SetGeneCountLabelState(int afterCont, int preCont)
    {
        NGUITools.SetActive(this.arrowSpr.gameObject, afterCont > preCont);
        if(afterCont <= preCont)
        {
            this.afterGeneCountLabel.text = string.Empty;
        }
    }

    /// <summary>
    /// openLevel -1 means the feature is unavailable, so the button is disabled and only the
    /// not-open label shows. Otherwise the button enables at level &gt;= openLevel, and "Lv.N"
    /// shows only while it is still locked, e.g. level 12 with open level 15 gives a disabled
    /// button and "Lv.15".
    /// </summary>
    private void HandlerBtState(UIButton bt, UILabel btLabel, UILabel unOpenLabel, int level, int openLevel)
    {
        if(openLevel != -1)
        {
            bt.isEnabled = openLevel <= level;
            btLabel.text = "Lv." + openLevel.ToString();
            NGUITools.SetActive(btLabel.gameObject, !bt.isEnabled);            
            NGUITools.SetActive(unOpenLabel.gameObject, false);
        }
        else
        {
            bt.isEnabled = false;            
            NGUITools.SetActive(btLabel.gameObject, false);
            NGUITools.SetActive(unOpenLabel.gameObject, true);
        }
    }

}
