/// <summary>
/// Marks an interface through which a game module is looked up.
/// </summary>
public interface IGameModuleInterface
{
}
