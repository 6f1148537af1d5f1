using UnityEngine;

/// <summary>
/// Shows a named effect line: the name, the effect's display name and formatted value, and a star
/// or slider value built from maxStar and sliderNum.
/// </summary>
public class RefineSliderItem : MonoBehaviour
{
	public StarValueItem valueItem;

	public UILabel nameLabel;

	public UILabel valueStrLabel;

	public UILabel valueLabel;

	public void SetData(string name, GeneralsEffectType type, int value, int maxStar, int sliderNum)
	{
		this.nameLabel.text = name;
		this.valueStrLabel.text = ModuleUtility.GetGeneralEffectNameShowStr(type);
		this.valueLabel.text = ModuleUtility.GetGeneralEffectValueShowStr(type, value, false);
		this.valueItem.SetData(maxStar, sliderNum);
	}
}
