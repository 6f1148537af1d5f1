/*
 * Shows a progress row with a localized name, a value such as "3/10", and an intro line built from
 * the localized collect text with the total inserted.
 */
using Spark;
using UnityEngine;


public class ProgressItem : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel valueLabel;
    public UILabel introLabel;

    public void SetData(int curCount, int totalCount, string equipName = "")
    {
        this.nameLabel.text = LanguageMgr.languageData.DailyQuest_Progress;
        this.valueLabel.text = string.Format("{0}/{1}", curCount, totalCount);

        this.introLabel.text = string.Format(LanguageMgr.languageData.equip_collect, totalCount);
    }
}
