/// <summary>
/// The formation's list of generals (or pets) to pick from: hands the click and state handlers
/// and the list's kind to each recycled row.
/// </summary>
public class FormationDynamicComp : UIDynamicScorllComp
{
    public SelectHandlerGeneralItem.OnClickItemHandler onClickItemHandler;
    public SelectHandlerGeneralItem.OnGetCardItemStateHandler onGetCardItemStateHandler;
    public SelectHandlerGeneralItem.selectType selectType;

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        FormationDynamicSelectItem row = item as FormationDynamicSelectItem;
        row.onClickItemHandler = onClickItemHandler;
        row.onGetCardItemStateHandler = onGetCardItemStateHandler;
        row.selectType = selectType;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }
}
