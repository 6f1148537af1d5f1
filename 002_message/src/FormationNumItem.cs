/*
 * Shows one tip row: the level after Lv. and the count inside localized text, both wrapped in
 * Arial font tags.
 */
using UnityEngine;

public class FormationNumItem : MonoBehaviour {
	public UIRichText levelLabel;
	public UIRichText unLockRichText;

	public void SetData(int level,int num) {

		levelLabel.text = "Lv.<font name='Arial'>"+level+"</font>";
		unLockRichText.text = string.Format(LanguageMgr.languageData.formation_formationNumItem,"<font name='Arial'>"+num+"</font>");
	}
}
