/// <summary>
/// The busy indicator shown over every screen while a request or a load is under way; callers open
/// and close it.
/// </summary>
public class GameBusyController : GameUIController
{
}
