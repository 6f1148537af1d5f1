/// <summary>
/// An item and how many of it to sell.
/// </summary>
public class SellItemInfo
{
    public int item_id { get; set; }
    public int sell_count { get; set; }
}
