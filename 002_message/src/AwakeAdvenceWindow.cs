/// <summary>
/// The awake stage screen: the general, the awake stage and level reached, and the talents the
/// stage unlocks.
/// </summary>
public class AwakeAdvenceWindow : UIBasePane
{
    public UILabel nameLabel;
    public UIRichText levelLabel;
    public UIRichText talentLabel;

    public void SetData(GeneralsCard card)
    {
        GeneralAwakeInfo awake = card.mAwakeInfo;
        nameLabel.text = card.mName;
        levelLabel.text = string.Format(LanguageMgr.languageData.cardAwake_advenceResult, awake.mAwakeAdvancedLevel, awake.mAwakeLevel);
        string talents = string.Empty;
        foreach (GeneralAwakeTalent talent in awake.mAwakeTalents)
        {
            if (talent.mTalentTemplate.mNeedAwakeLevel == awake.mAwakeAdvancedLevel)
            {
                talents += string.Format(LanguageMgr.languageData.cardAwake_talentUnlock, talent.mTalentTemplate.mName) + "\n";
            }
        }
        talentLabel.text = talents.TrimEnd('\n');
    }
}
