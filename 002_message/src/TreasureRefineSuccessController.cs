
/// <summary>
/// Registered for the treasure refine result; no caller sets anything on it and its view has no
/// class of its own.
/// </summary>
public class TreasureRefineSuccessController : GameUIController
{
}
