/*
 * Shows a treasure slot: it activates itself, shows the refine level badge only for refinable
 * treasures, and toggles a selection marker.
 */
using UnityEngine;

public class EquipTreasure : MonoBehaviour
{
	public GameObject selectObj;

	public GameObject refineObj;

	public UILabel refineLevelLabel;

	public void SetRefineLevel(Treasure treasure)
	{
		// Activates this object even if it was hidden before, so every call makes the slot
		// visible.
		NGUITools.SetActiveSelf(base.gameObject, true);
		if (treasure.mCanRefine)
		{
			NGUITools.SetActive(this.refineObj, true);
			this.refineLevelLabel.text = treasure.mRefineLevel.ToString();
		}
		else
		{
			NGUITools.SetActive(this.refineObj, false);
		}
	}

	public void SetSelect(bool selected)
	{
		NGUITools.SetActive(this.selectObj, selected);
	}
}
