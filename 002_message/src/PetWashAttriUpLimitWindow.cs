/*
 * Fills the up-limit confirmation dialog: cost and remaining-times labels, and two grids of
 * attribute caps for the current and next tier. SetData writes the left grid, then the right one.
 * Each right-grid label gets a colour-blink component, and all four blinks play once the grid is
 * filled. Stored values are divided by 10000 for display.
 */
using UnityEngine;

public class PetWashAttriUpLimitWindow : UIBasePane
{
    public UIButton confirmBt;
    public UIButton cancleBt;
    public UIButton forceCloseBt;
    public UIRichText needCoinLabel;
    public UIRichText remainTimesLabel;
    public UIGridPlusComp leftGrid;
    public UIRichText[] leftTexts;
    public UIGridPlusComp rightGrid;
    public UIRichText[] rightTexts;
    public AnimationCurve curve;
    public Color normalColor;
    public Color blickColor;
    public float duration = 1f;
    /// <summary>
    /// One blink component per attribute row, indexed 0 to 3 in the same order as SetAttri.
    /// </summary>
    private LabelBlickItem[] blickItems = new LabelBlickItem[4];

    public void SetData(Pet pet, PetWashUpLimitTemplate leftUpLimit, PetWashUpLimitTemplate rightUpLimit, int maxTimes)
    {
        // The displayed cost is the next tier's cost, matching what the upgrade will charge.
        int needCoin = rightUpLimit.mCost;
        // Example: maxTimes 5 and mLimitNum 5 give 0, shown as "0" of 5.
        int remainTimes = Mathf.Max(0, maxTimes - pet.mLimitNum);

        needCoinLabel.text = string.Format(LanguageMgr.languageData.petWash_coinDesc, needCoin);
        remainTimesLabel.text = string.Format(LanguageMgr.languageData.petWash_timeDesc, remainTimes, maxTimes);

        SetAttri(leftGrid, leftUpLimit);
        SetAttri(rightGrid, rightUpLimit);

    }

    private void SetAttri(UIGridPlusComp grid, PetWashUpLimitTemplate upLimitData)
    {
        // The labels are found among the grid's children, inactive ones included, and their index
        // picks the attribute.
        UIRichText[] texts = grid.GetComponentsInChildren<UIRichText>(true);
        int num = 0;
        for (int i = 0; i < texts.Length; i++)
        {
            if (upLimitData != null)
            {
                // Index 0 to 3 maps to attack, physical defence, magic defence and HP. The value
                // is divided by 10000, so an mAttact of 250000 shows as 25.
                if (i == 0) { num = upLimitData.mAttact / 10000; }
                if (i == 1) { num = upLimitData.mPhyDef / 10000; }
                if (i == 2) { num = upLimitData.mMagicDef / 10000; }
                if (i == 3) { num = upLimitData.mHp / 10000; }
                texts[i].text = string.Format(LanguageMgr.languageData.petWash_upLimit + " <font name='Arial'>{0}</font>", num);
                // Only the next-tier grid blinks, drawing attention to the values that will
                // change.
                if (grid == rightGrid)
                {
                    AddBlickItem(texts[i], i);
                }
            }

        }
        // Repositions the grid after the label texts change, so the layout follows their new
        // sizes.
        grid.Reposition();

        if (grid == rightGrid)
        {
            PalyBlickLabel();
        }
    }

    /// <summary>
    /// Plays all four entries directly, so AddBlickItem must have filled each index first.
    /// </summary>
    public void PalyBlickLabel()
    {
        blickItems[0].Play();
        blickItems[1].Play();
        blickItems[2].Play();
        blickItems[3].Play();
    }

    private void AddBlickItem(UIRichText rt, int i)
    {
        // Takes the second UILabel under the rich text, counting inactive ones.
        UILabel label = rt.GetComponentsInChildren<UILabel>(true)[1];
        if (label != null)
        {
            // AddMissingComponent reuses a blink component that already exists, so reopening the
            // dialog does not add more components.
            blickItems[i] = NGUITools.AddMissingComponent<LabelBlickItem>(label.gameObject);
            blickItems[i].curve = curve;
            blickItems[i].duration = duration;
            blickItems[i].blickColor = blickColor;
            blickItems[i].Reset(normalColor, 0, 0);
        }
    }
}
