/// <summary>
/// Marks the module that runs the limited-time general refresh.
/// </summary>
public interface ILimitRefreshGeneral
{
}
