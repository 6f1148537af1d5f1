/*
 * Lobby scene manager holding two drag containers; it starts a match by switching to the Loading
 * state.
 */
using UnityEngine;
using ArtSharedDll;
using UnityExtension;

public class LobbySceneManager : SceneManagerBase {
    public GameBaseDragConainer baseDragContainer;

    public GameBaseDragConainer shadowDragContainer;
    
    public void SwitchToMatch(MatchStateParam param) {
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Loading, param);
    }
}
