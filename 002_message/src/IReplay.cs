/*
 * Plays a Match_Replay of a given MatchType with an end callback and an optional parameter,
 * replays again, and deserialises replays from bytes.
 */
using Match;
using message;

public interface IReplay
{
    /// <summary>
    /// Returns an int, and param defaults to null when the caller has nothing to pass.
    /// </summary>
    int  PlayReplay(Match_Replay replay,MatchType type,OnReplayPlayEndCB cb,object param = null);

    void PlayAgain();

    Match_Replay DeserializeMatchReplay(byte[] repllays);
}
