/*
 * Chooses the font name lists used by three Unity Font assets according to the locale. Init
 * overwrites fontNames on fzFont, fzyFont and arialFont with one of the private arrays:
 * Vietnamese, English and Thai each get their own lists, and any other locale gets the default
 * lists. The three Font fields must be assigned before Init runs, and Init logs the first name now
 * set on arialFont.
 */
using ArtSharedDll;
using UnityEngine;

public class GameFontSetting : MonoBehaviour
{
	public UnityEngine.Font fzFont;
	public UnityEngine.Font fzyFont;
	public UnityEngine.Font arialFont;
	private string[] fzFontNames    = {"MOCC", "NormalArial"};
	private string[] fzyFontNames   = {"MOCC2", "NormalArial"};
	private string[] enFont         = {"MOCCSEN"};
	private string[] thFont         = {"MOCCDS", "thArial"};
	private string[] thArialFont    = {"thArial"};
	private string[] viFont         = {"MOCCTA", "viArial"};
	private string[] viArialFont    = {"viArial"};
	private string[] normalArialFont = {"NormalArial"};

	public void Init(ELocaleType et)
	{
		switch (et)
		{
		case ELocaleType.vi_VN:
			// fzFont and fzyFont are given the same array instance here, and likewise under en and
			// TH.
			fzFont.fontNames = viFont;
			fzyFont.fontNames = viFont;
			arialFont.fontNames = viArialFont;
			LogWrapper.LogCritical("VIarialFont" + arialFont.fontNames[0]);
			break;
		case ELocaleType.en:
			fzFont.fontNames = enFont;
			fzyFont.fontNames = enFont;
			arialFont.fontNames = enFont;
			LogWrapper.LogCritical("ENarialFont" + arialFont.fontNames[0]);
			break;
		case ELocaleType.th_TH:
			fzFont.fontNames = thFont;
			fzyFont.fontNames = thFont;
			arialFont.fontNames = thArialFont;
			LogWrapper.LogCritical("THarialFont" + arialFont.fontNames[0]);
			break;
		// This branch covers every ELocaleType value not named above, and here fzFont and fzyFont
		// get separate arrays that both end in NormalArial.
		default:
			fzFont.fontNames = fzFontNames;
			fzyFont.fontNames = fzyFontNames;
			arialFont.fontNames = normalArialFont;
			LogWrapper.LogCritical("NORarialFont" + arialFont.fontNames[0]);
			break;
		}

	}
}
