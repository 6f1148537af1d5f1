/// <summary>
/// Carries a duplicate id through a match so the match end handler can send it back to the server.
/// </summary>
public class PetDuplicateMatchParam
{
    public int mDuplicateId;
}
