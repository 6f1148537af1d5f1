/// <summary>
/// Marks a module whose PVE scene opens at a player level.
/// </summary>
public interface IPveSceneOpenLevel
{
}
