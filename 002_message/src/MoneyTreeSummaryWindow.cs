/*
 * Shows the silver gained with a plus sign, so 250 becomes +250.
 */
using UnityEngine;

public class MoneyTreeSummaryWindow : UIBasePane 
{
	[SerializeField]
	public UILabel damageLabel;
	
	[SerializeField]
	public UILabel sliverLabel;

	[SerializeField]
	public UIButton backBtn;

	public void SetData(int damage, int sliver)
	{
		sliverLabel.text = "+" + sliver.ToString();
	}
}
