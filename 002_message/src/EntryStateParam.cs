/// <summary>
/// Empty parameter type for the entry state; it carries no data.
/// </summary>
public class EntryStateParam
{
}
