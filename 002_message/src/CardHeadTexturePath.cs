/// <summary>
/// Frame delays for CardHeadTexture.SetData. The large head loads with the same delay the other
/// head callers pass.
/// </summary>
public static class CardHeadTexturePath
{
    public const int Prefix_Large = 3;
}
