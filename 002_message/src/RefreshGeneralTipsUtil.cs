/*
 * Static helpers that write localized tip text into a rich-text label.
 */
using UnityEngine;

public class RefreshGeneralTipsUtil
{
    public static void RefreshPromptDesc(UIRichText rt, int nextHighGeneral)
    {
        // The count shown is nextHighGeneral minus one: a value of 4 shows 3, while a value of 1
        // or less switches to the other message.
        if (nextHighGeneral - 1 <= 0)
        {
            rt.text = string.Format(LanguageMgr.languageData.refreshGen_fiveStar);
        }
        else
        {
            rt.text = string.Format(LanguageMgr.languageData.refreshGen_nextFiveStar, nextHighGeneral - 1);
        }
    }

    public static void RefreshStarDesc(UIRichText rt, RefreshGeneralType type, string desc)
    {
        // Colors default to the first pair and change only for normal-level and high-level types.
        // Both colors and desc fill the format string.
        string color1 = "d8cb84";
        string color2 = "73e617";
        if (type == RefreshGeneralType.RGT_Normal_Level)
        {
            color1 = "cafbff";
            color2 = "25a5ff";
        }
        else if (type == RefreshGeneralType.RGT_High_Level)
        {
            color1 = "fc9fff";
            color2 = "ce25ff";
        }
        rt.text = string.Format(LanguageMgr.languageData.refreshGen_giveGen, desc, color1, color2);
    }
}
