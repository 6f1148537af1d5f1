/// <summary>
/// Describes one refine cost entry by its cost type and id.
/// </summary>
public class TreasureRefineCostInfo
{
	public TreasureRefineCostType mType {get;set;}

	public int mId {get;set;}

	public enum EType
	{
		Equip = 0,
		Item = 1,
	}
}
