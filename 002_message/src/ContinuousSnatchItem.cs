/*
 * One row of a continuous-snatch result: run number, level, experience bar and gains, plus silver.
 * When a chip name is passed, the run-number label is swapped for the chip name, coloured by
 * quality.
 */
using UnityEngine;

public class ContinuousSnatchItem : MonoBehaviour 
{
    public UILabel timesLabel;
    public UILabel levelValueLabel;
    public UIProgressBar progressBar;
    public UILabel expLabel;
    public UILabel expAddValueLabel;
    public UILabel addSliverLabel;
    public UILabel snatchedChipLabel;
    
    public void SetData(int times, int levelValue, float progressValue, int curExp, int upgradeExp, int expAddValue, int addSliver, string snatchedChipName = null, int qua = -1)
    {
        // Spaces pad the number inside the localized format, so 3 becomes " 3 ".
        timesLabel.text = string.Format(LanguageMgr.languageData.timesLabel, " " + times.ToString() + " ");
        levelValueLabel.text = "Lv." + levelValue.ToString();
        progressBar.value = progressValue;
        // NGUI colour codes: [88d52c] tints the required experience and [-] ends the tint, e.g.
        // "40/[88d52c]100[-]".
        expLabel.text = curExp.ToString() + "/[88d52c]" + upgradeExp.ToString() + "[-]";
        expAddValueLabel.text = "+" + expAddValue.ToString();
        addSliverLabel.text = "+" + addSliver.ToString();

        // A null name means no chip came from this run; qua is read only in this branch, so its -1
        // default matters only when a name is given.
        if (snatchedChipName != null)
        {
            NGUITools.SetActive(timesLabel.gameObject, false);
            NGUITools.SetActive(snatchedChipLabel.gameObject, true);
            snatchedChipLabel.text = snatchedChipName + LanguageMgr.languageData.chipStr;
            // English puts the chip word before the name; other locales keep it after.
            if(GameApp.Inst.LocaleType == ArtSharedDll.ELocaleType.en)
            {
                snatchedChipLabel.text = LanguageMgr.languageData.chipStr + snatchedChipName;
            }
            snatchedChipLabel.color = CardUtil.GetEquipTreasureCardTextColor(qua);

        }
        else
        {
            NGUITools.SetActive(timesLabel.gameObject, true);
            NGUITools.SetActive(snatchedChipLabel.gameObject, false);

        }

    }

    public void Dispose()
    {

    }
}
