using UnityEngine;

/// <summary>
/// Shows an effect's display name and formatted value beside a star or slider value built from
/// maxStar and sliderNum.
/// </summary>
public class RefineSliderRefineItem : MonoBehaviour
{
	public StarValueItem valueItem;

	public UILabel valueStrLabel;

	public UILabel valueLabel;

	public void SetData(GeneralsEffectType type, int value, int maxStar, int sliderNum)
	{
		this.valueStrLabel.text = ModuleUtility.GetGeneralEffectNameShowStr(type);
		this.valueLabel.text = ModuleUtility.GetGeneralEffectValueShowStr(type, value, false);
		this.valueItem.SetData(maxStar, sliderNum);
	}
}
