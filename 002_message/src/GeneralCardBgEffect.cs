/*
 * Switches on the background effects for a general: one race effect picked from GeneralsRace and
 * one star-tier effect picked from a quality value. Every other entry in both arrays is turned
 * off.
 */
using UnityEngine;

/// <summary>
/// 武将背景光效
/// </summary>
public class GeneralCardBgEffect : MonoBehaviour
{
    public GameObject[] generalBgEffectsByRace;

    public GameObject[] generalBgEffectsByStar;

    public UIRenderQueue mUIRenderQueue;

    public bool useScaleShader = true;

    public void SetEffect(GeneralsRace mRace, int mQua)
    {
        int raceIndex = 0;
        int starIndex = 0;

        #region 数组下标获取

        // Races not listed here keep index 0, the same slot as GR_God.
        switch (mRace)
        {
            case GeneralsRace.GR_God:
                raceIndex = 0;
                break;
            case GeneralsRace.GR_Monster:
                raceIndex = 1;
                break;
            case GeneralsRace.GR_Buddha:
                raceIndex = 2;
                break;
            case GeneralsRace.GR_Neutral:
                raceIndex = 3;
                break;
            default:
                break;
        }

        // For example, quality 5 or 6 gives tier 1 and 13 gives tier 4. Unlisted values such as 4
        // or 7 stay at tier 0, like 2 and 3.
        switch (mQua)
        {
            case 2:
            case 3:
                starIndex = 0;
                break;
            case 5:
            case 6:
                starIndex = 1;
                break;
            case 8:
            case 10:
                starIndex = 2;
                break;
            case 12:
                starIndex = 3;
                break;
            case 13:
                starIndex = 4;
                break;
        }

        #endregion

        for (int i = 0; i < generalBgEffectsByRace.Length; i++)
        {
            // Tier 4 hides every race effect, so only the star effect shows. Indices past the end
            // of an array match no entry, which leaves it fully off.
            NGUITools.SetActive(generalBgEffectsByRace[i],i == raceIndex && starIndex != 4);
        }

        for (int i = 0; i < generalBgEffectsByStar.Length; i++)
        {
            NGUITools.SetActive(generalBgEffectsByStar[i], i == starIndex);
        }
    }
}
