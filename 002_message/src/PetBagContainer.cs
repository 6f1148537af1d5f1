/// <summary>
/// The pet bag's scroll list: hands the click handler to each recycled page and marks the
/// selected pet on every page.
/// </summary>
public class PetBagContainer : UIDynamicScorllComp
{
    public GeneralBaseTallCardItem.OnClickItemHandler onClickBagItemHandler;

    private Pet mSelectPet;

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        DynamicPetBagItem di = item as DynamicPetBagItem;
        di.onClickBagItemHandler = onClickBagItemHandler;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
        di.SetItemSelect(mSelectPet);
    }

    public void SetItemsSelect(Pet pet)
    {
        mSelectPet = pet;
        foreach (UIDynamicScrollItem item in dynamicItems)
        {
            (item as DynamicPetBagItem).SetItemSelect(mSelectPet);
        }
    }
}
