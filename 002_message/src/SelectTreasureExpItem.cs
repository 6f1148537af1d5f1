using UnityEngine;

/// <summary>
/// Selectable card for choosing a treasure to consume for experience. SetData spawns one base card
/// from the pool and shows the refine level and the experience it gives. Clicks on the base card
/// are forwarded with this treasure. The overridden state handlers toggle the selection marker and
/// gray or reset all widgets.
/// </summary>
public class SelectTreasureExpItem : UISelectItem
{
	public delegate void OnClickHeadItemHandler(Treasure card);

	public delegate void OnClickItemHandler(Treasure card);

	public GameObject refineObj;

	public UILabel refineLabel;

	public UIPrefabPool prefabPool;

	private GeneralBaseTallCardItem mBaseItem;

	public GameObject selectSign;

	public UILabel expValueLabel;

	public UIPaintAllWidgets paint;

	public SelectTreasureExpItem.OnClickItemHandler onClickItemHandler;

	public SelectTreasureExpItem.OnClickHeadItemHandler onClickHeadItemHandler;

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
	/// card must not be null; it is dereferenced at once.
	/// </summary>
	public void SetData(Treasure card)
	{
		this.mTreasure = card;
		NGUITools.SetActive(this.refineObj, this.mTreasure.mCanRefine);
		if (this.mTreasure.mCanRefine)
		{
			this.refineLabel.text = this.mTreasure.mRefineLevel.ToString();
		}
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
		this.expValueLabel.text = "+" + this.mTreasure.GetEatCanGiveExp().ToString();
	}

	public void SetBaseItemSelect(bool selected)
	{
		this.mBaseItem.state = ((!selected) ? UISelectItem.State.normal : UISelectItem.State.selected);
	}

	public void SetbaseItemNormal()
	{
		this.mBaseItem.state = UISelectItem.State.normal;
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
