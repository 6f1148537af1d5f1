/*
 * Shows a challenge result: a win or fail effect, then either the normal gains or an error panel.
 * The gain values default to 0, so an error call needs only win and isError.
 */
using UnityEngine;

public class FactionPveSumWnd : UIBasePane
{
    public UIButton btStats;
    public UIButton btExit;

    public GameObject ojContentNormal;
    public GameObject ojError;

    public GameObject ojScore;
    public UILabel labelScore;

    public UILabel lablePrestige;

    public UILabel lableSoul;

    public UILabel lableContribute;

    public GameObject winEffectObj;

    public GameObject failEffectObj;

    public void SetData(bool win, bool isError, int score = 0, int prestige = 0,int contribute = 0,int add_god_soul = 0)
    {
        NGUITools.SetActive(winEffectObj, win);

        NGUITools.SetActive(failEffectObj, !win);

        NGUITools.SetActive(ojContentNormal, !isError);

        NGUITools.SetActive(ojError, isError);

        // Gains get a plus sign, e.g. prestige 15 reads +15; the score shows without a sign, with
        // its block at the origin.
        if (!isError)
        {
            labelScore.text = score.ToString();
            lablePrestige.text = "+" + prestige;
            lableContribute.text = "+" + contribute;
            lableSoul.text = "+" + add_god_soul;
            ojScore.transform.localPosition = Vector3.zero;
        }
        else
        {
            // In the error state the score block drops 25 units and reads 0.
            ojScore.transform.localPosition = new Vector3(0, -25, 0);
            labelScore.text = "0";
        }
    }
}
