/// <summary>
/// Declares a UI controller with no members of its own beyond the base class.
/// </summary>
public class ExploringRobeRewardController : GameUIController
{

}
