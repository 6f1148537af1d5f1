/*
 * Sets one progress marker's value text and shows or hides its gap sprite.
 */
using UnityEngine;

public class ProgressValueItem : MonoBehaviour {

	public UILabel valueLabel;
	public GameObject gapSpr;

	public void SetData(string str,bool showGapSpr)
	{
		valueLabel.text = str;
		NGUITools.SetActive(gapSpr,showGapSpr);
	}

}
