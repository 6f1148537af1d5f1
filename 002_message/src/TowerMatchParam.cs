/// <summary>
/// What a tower battle was about: the floor's id and whether it is a normal (or a mystic) floor.
/// </summary>
public class TowerMatchParam
{
    public int mId;
    public bool mNormal;
}
