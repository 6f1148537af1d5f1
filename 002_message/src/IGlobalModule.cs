/// <summary>
/// Marks a module that serves the whole game rather than one screen.
/// </summary>
public interface IGlobalModule
{
}
