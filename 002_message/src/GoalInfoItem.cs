/*
 * Shows one goal row with its description and a "+score" rich text. Both are dark brown while the
 * goal is unfinished; once it is finished the text turns light, the score turns green and the icon
 * appears.
 */
using UnityEngine;

public class GoalInfoItem : MonoBehaviour {

	public UILabel goalDescLable;
	public UIRichText scoreNumberLable;
	public UISprite iconSrpite;

	public void SetData(string desc,int mScore,bool mFinsh){

		if (mFinsh == false) {
			NGUITools.SetActive (iconSrpite.gameObject, false);
			goalDescLable.text = "[56443b]" + desc;
			scoreNumberLable.text = string.Format("<font name='Arial' size='20' color='#56443b'>{0}</font>","+" +mScore.ToString ());
		} else {
			NGUITools.SetActive (iconSrpite.gameObject, true);
			goalDescLable.text = "[ffe4b4]" + desc;
			scoreNumberLable.text = string.Format("<font name='Arial' size='20' color='#aeff00'>{0}</font>","+" +mScore.ToString ());
		}
	}
}
