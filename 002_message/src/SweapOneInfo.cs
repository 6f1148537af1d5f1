/// <summary>
/// One sweep of a pet duplicate: the exp it gave and the pet's level after it.
/// </summary>
public class SweapOneInfo
{
    public int mAddExp { get; set; }
    public int mLevel { get; set; }
}
