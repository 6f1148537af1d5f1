/// <summary>
/// One cost of a pet advance that the request carries: what kind, which item and how many.
/// </summary>
public class PetAdvancedCostItem
{
    public PetAdvancedCostSendType mCostType;
    public int mId;
    public int mCount;
}
