using UnityEngine;

/// <summary>
/// Selectable treasure card in a list for choosing treasures to consume for experience. SetData
/// spawns one base card from the pool, shows the refine level and the experience it gives, and
/// forwards base card clicks with this treasure. The overridden state handlers toggle the selection
/// marker and gray or reset all widgets.
/// </summary>
public class SelectTreasureItem : UISelectItem
{
	public delegate void OnClickHeadItemHandler(Treasure card);

	public delegate void OnClickItemHandler(Treasure card);

	public UILabel refineLevelLabel;

	public UILabel expValueLabel;

	public UIPrefabPool prefabPool;

	[HideInInspector]
	public GeneralBaseTallCardItem mBaseItem;

	public GameObject selectSign;

	public UIPaintAllWidgets paint;

	public SelectTreasureItem.OnClickItemHandler onClickItemHandler;

	public SelectTreasureItem.OnClickHeadItemHandler onClickHeadItemHandler;

	private Treasure mTreasure;

	public GeneralBaseTallCardItem baseItem
	{
		get
		{
			return this.mBaseItem;
		}
	}

	public Treasure treasureCard
	{
		get
		{
			return this.mTreasure;
		}
	}

	/// <summary>
	/// card must be a Treasure; any other BaseEquip becomes null through the as cast, and the next
	/// line then throws.
	/// </summary>
	public void SetData(BaseEquip card)
	{
		this.mTreasure = (card as Treasure);
		if (this.mTreasure.mCanRefine)
		{
			NGUITools.SetActive(this.refineLevelLabel.gameObject, true);
			this.refineLevelLabel.text = this.mTreasure.mRefineLevel.ToString();
		}
		else
		{
			NGUITools.SetActive(this.refineLevelLabel.gameObject, false);
		}
		this.expValueLabel.text = "+" + this.mTreasure.GetEatCanGiveExp().ToString();
		// The pool is asked for a single base card, which is stored and configured on every call.
		this.mBaseItem = this.prefabPool.SetSpawnCount<GeneralBaseTallCardItem>();
		this.mBaseItem.disableWhenSelected = false;
		this.mBaseItem.SetData(this.mTreasure, true, true);
		// The closure reads onClickItemHandler when the click happens, so a handler set after
		// SetData is still used.
		this.mBaseItem.onClickItemHandler = delegate(object obj)
		{
			if (this.onClickItemHandler != null)
			{
				this.onClickItemHandler(this.mTreasure);
			}
		};
	}

	public void SetBaseItemSelect(bool selected)
	{
		this.mBaseItem.state = ((!selected) ? UISelectItem.State.normal : UISelectItem.State.selected);
	}

	protected override void OnSelecedHandler(bool select)
	{
		base.OnSelecedHandler(select);
		NGUITools.SetActive(this.selectSign, select);
		this.paint.ResetAllWidget();
	}

	/// <summary>
	/// Disabling also puts the base card in the disabled state, so SetData must have run first.
	/// </summary>
	protected override void OnDisableHandler()
	{
		base.OnDisableHandler();
		this.mBaseItem.state = UISelectItem.State.disable;
		this.paint.GrayAllWidgets();
	}
}
