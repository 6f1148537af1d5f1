
/// <summary>
/// Registered for the pet evolution result; no caller sets anything on it and its view has no
/// class of its own.
/// </summary>
public class PetAdvenceResultController : GameUIController
{
}
