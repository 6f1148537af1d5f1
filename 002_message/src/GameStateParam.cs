/// <summary>
/// Base of the parameters handed to a game state when switching to it.
/// </summary>
public class GameStateParam
{
}
