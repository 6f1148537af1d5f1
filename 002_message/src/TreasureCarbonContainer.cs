/// <summary>
/// The treasure recipes' scroll list: hands the click handler to each recycled page and marks
/// the selected recipe on every page.
/// </summary>
public class TreasureCarbonContainer : UIDynamicScorllComp
{
    public TreasureFormulaItem.OnClickItemHandler onClickItemHandler;

    private TreasureFormula mSelectFormula;

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        DynamicTreasureFormulaItem di = item as DynamicTreasureFormulaItem;
        di.onClickBagItemHandler = onClickItemHandler;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
        di.SetItemSelect(mSelectFormula);
    }

    public void SetCellSelect(TreasureFormula formula)
    {
        mSelectFormula = formula;
        foreach (UIDynamicScrollItem item in dynamicItems)
        {
            (item as DynamicTreasureFormulaItem).SetItemSelect(mSelectFormula);
        }
    }
}
