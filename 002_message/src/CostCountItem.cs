/*
 * Shows one refine cost entry: "used/total" item counts in the first label and the silver cost in
 * the second.
 */
using UnityEngine;

public class CostCountItem : MonoBehaviour
{
	public UILabel firstLabel;

	public UILabel secondLabel;

	public UISprite firstSprite;

	public UISprite secondSprite;

	public void SetData(int costItemCount, int totalItemCount, int sliverCost, TreasureRefineCostType type)
	{
		this.firstLabel.text = string.Format("{0}/{1}", costItemCount, totalItemCount);
		this.secondLabel.text = sliverCost.ToString();
	}
}
