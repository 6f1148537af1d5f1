using Match;
using message;

/// <summary>
/// Selects the replay layout: a normal match or one of two comparison views.
/// </summary>
public enum  MatchType
{
    MT_NORMAL,
    MT_TEAM_COMPARE,
    MT_COLUMN_COMPARE,
}

public interface IReplay
{
    /// <summary>
    /// cb runs when playback ends and receives param back unchanged.
    /// </summary>
    int  PlayReplay(Match_Replay replay,MatchType type,OnReplayPlayEndCB cb,object param);

    void PlayAgain();

    /// <summary>
    /// Turns the raw replay bytes from the server into a replay message.
    /// </summary>
    Match_Replay DeserializeMatchReplay(byte[] repllays);
}
