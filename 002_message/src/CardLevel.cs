/// <summary>
/// Frame delays for CardHeadTexture.SetData by card display size. CL_SL loads with the same delay
/// the other head callers pass.
/// </summary>
public static class CardLevel
{
    public const int CL_SL = 3;
}
