using System;
using UnityEngine;

/// <summary>
/// Builds one bond entry: a quality-colored name, a description assembled from the bond's text and
/// first effect value, and a head of the related general.
/// </summary>
public class FetterItem : MonoBehaviour
{
	public UILabel nameLabel;

	public UIRichText descLabel;

	public UIRichText attrLabel;

	public GameObject headContainer;

	public GameObject head_prefab;

	public void SetData(FetterInfo fetter, int qua, GeneralsTemplate generalTemplate)
	{
		this.nameLabel.text = fetter.mName;
		this.nameLabel.color = CardUtil.GetEquipTreasureCardTextColor(qua);
		// mDesc must contain a comma (full-width or ASCII) and, after it, a brace. For "A，B{0}"
		// the part before the comma goes to text2 ("A"), the part between comma and brace to text3
		// ("B"), and the rest from the brace to text4 ("{0}").
		string text = fetter.mDesc;
		int num = text.IndexOfAny(new char[]
		{
			'，',
			'，',
			','
		});
		string text2 = text.Substring(0, num);
		int num2 = text.IndexOfAny(new char[]
		{
			'{',
			'｛'
		});
		string text3 = text.Substring(num + 1, num2 - num - 1);
		string text4 = text.Substring(num2, text.Length - num2);
		// Only the first entry of mEffects is used, and its value is formatted into the brace
		// placeholder of text4.
		string text5 = string.Format(text4, "<font name='Arial' size='20' color='#AEFF00'>" + ModuleUtility.GetGeneralEffectValueShowStr(fetter.mEffects[0].mType, (int)fetter.mEffects[0].mParam, false) + "</font>");
		string str = text3 + text5;
		this.descLabel.text = generalTemplate.mName + text2;
		// If name plus text2 already wraps past one line, the attribute label is hidden and the
		// whole text is merged into descLabel. Otherwise the attribute part goes to attrLabel.
		if (this.descLabel.GetTextCurrentLine() > 1)
		{
			NGUITools.SetActive(this.attrLabel.gameObject, false);
			text = generalTemplate.mName + text2 + " <font name='FZY3JW' size='20' color='#FFDCC2'>" + text3 + "</font>" + text5;
			this.descLabel.text = text;
		}
		else
		{
			this.attrLabel.text = str;
		}
		// Each call adds a new head child under headContainer.
		GameObject gameObject = NGUITools.AddChild(this.headContainer, this.head_prefab);
		GeneralCardHeadItem component = gameObject.GetComponent<GeneralCardHeadItem>();
		component.SetData(generalTemplate, 1, false, false, 0);
	}
}
