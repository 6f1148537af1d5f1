
/// <summary>
/// Registered for the treasure experience picker; no caller sets anything on it and its view has
/// no class of its own.
/// </summary>
public class SelectTreaureExpController : GameUIController
{
}
