
/// <summary>
/// Maps each listed GameStateType to a new handler instance and falls back, with a warning, to a
/// plain GameStateHandlerBase for any other type. It then sets StateType to the requested type,
/// even in the fallback case, and passes param through SetParam before returning. Every call builds
/// a fresh handler, so callers never share handler state.
/// </summary>
public class StateHandlerFactory
{
    public static GameStateHandlerBase CreateStateHandler(GameStateType t, object param)
    {
        GameStateHandlerBase handler;
        switch (t)
        {
            case GameStateType.Entry:
                handler = new EntryStateHandler();
                break;

            case GameStateType.Lobby:
                handler = new LobbyStateHandler();
                break;

            case GameStateType.Loading:
                handler = new LoadingStateHandler();
                break;

            case GameStateType.Match:
                handler = new MatchStateHandler();
                break;

            case GameStateType.Summary:
                handler = new SummaryStateHandler();
                break;

            case GameStateType.BattleSimulator:
                handler = new BattleSimulator.BattleSimulatorStateHandler();
                break;

            default:
                LogWrapper.LogWarning("Invalid State Handler!");
                handler = new GameStateHandlerBase();
                break;
        }

        handler.StateType = t;
        handler.SetParam(param);

        return handler;
    }
}
