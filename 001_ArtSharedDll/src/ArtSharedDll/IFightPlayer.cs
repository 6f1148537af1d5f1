namespace ArtSharedDll
{
    /// <summary>
    /// The fighter that owns an appearance; the game's AvatarController implements it.
    /// </summary>
    public interface IFightPlayer
    {
    }
}
