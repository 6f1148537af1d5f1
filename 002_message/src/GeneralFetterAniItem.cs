/*
 * Builds one rich-text line for a fetter change: an optional awake image tag, followed by the open
 * or close localized template filled with the card's quality color, name and fetter name.
 */
using UnityEngine;

public class GeneralFetterAniItem : MonoBehaviour {

	public UIRichText richText;

	public void SetData(GeneralsCard c,string fetterName,bool open = true) {
		if (open) {
			richText.text = GetAwakePrefix(c) + string.Format(LanguageMgr.languageData.general_fetter_open,NGUIText.EncodeColor32(CardUtil.GetGeneralCardTextColor(c.mQua)),c.mName,fetterName);
		}else {
			richText.text = GetAwakePrefix(c) + string.Format(LanguageMgr.languageData.general_fetter_close,NGUIText.EncodeColor32(CardUtil.GetGeneralCardTextColor(c.mQua)),c.mName,fetterName);
		}
	}

	private string GetAwakePrefix(GeneralsCard card) {
		var awakeLevel = card.mAwakeInfo.mAwakeAdvancedLevel;

		var spriteName = CardUtil.GetWakeLevelSignSprName(card.mQua, awakeLevel);

		// An empty sprite name gives no image tag.
		return string.IsNullOrEmpty(spriteName) ? string.Empty : string.Format("<img name='{0}'></img>", spriteName);
	}
}
