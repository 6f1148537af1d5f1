/// <summary>
/// The speed button's look: one style state per shown speed.
/// </summary>
public class BattlePlaySpeedUIStyle : UIStyleStateItem
{
    public enum State
    {
        x1,
        x2,
    }

    protected override System.Type stateType
    {
        get { return typeof(State); }
    }
}
