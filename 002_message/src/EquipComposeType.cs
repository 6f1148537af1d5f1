/// <summary>
/// Bag tabs opened from an item: Train is the card tab (index 0) where cards are trained.
/// </summary>
public enum EquipComposeType
{
    Train = 0,
}
