/// <summary>
/// Hands the shared click and star-gap handlers to each DynamicCardAwakeEquipItem before the base
/// class assigns its page index. An item of any other type makes the cast yield null, and the field
/// assignment throws.
/// </summary>
public class CardAwakeEquipItemContainer : UIDynamicScorllComp
{
	public CardAwakeEquipItem.OnClickItemHandler onClickItemHandler;

	public DynamicCardAwakeEquipItem.OnGetStarGapHandler onGetStarGapHandler;

	public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
	{
		DynamicCardAwakeEquipItem dynamicCardAwakeEquipItem = item as DynamicCardAwakeEquipItem;
		dynamicCardAwakeEquipItem.onClickItemHandler = this.onClickItemHandler;
		dynamicCardAwakeEquipItem.onGetStarGapHandler = this.onGetStarGapHandler;
		base.SetDynamicScrollItemIndex(item, pageIndex, force);
	}
}
