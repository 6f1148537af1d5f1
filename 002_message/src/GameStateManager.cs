/*
 * Runs the game's state machine as a stack of state handlers, each tied to a Unity scene through a
 * fixed table. Init pushes and enters Entry. A switch resolves the target handler, reusing one
 * already on the stack or creating one, and the handler then calls back into DoSwitchState. When
 * the target's scene is already loaded, the old state leaves and the new one enters at once.
 * Otherwise the scene load starts, a coroutine leaves the old state at the end of the frame and
 * reorders the stack, and Update enters the new state once the loaded level name matches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameStateManager : MonoBehaviour
{
    bool _inSwitching = false;
    string _destScene = String.Empty;

    /// <summary>
    /// Several states share a scene: Loading, Match and Summary all map to Match, so moving among
    /// them skips the scene load.
    /// </summary>
    Dictionary<GameStateType, string> _stateSceneMap = new Dictionary<GameStateType, string>();
    /// <summary>
    /// The top is the current state; states below it are earlier ones that BackToState can return
    /// to.
    /// </summary>
    Stack<GameStateHandlerBase> _stateStack = new Stack<GameStateHandlerBase>();

    private const bool isDelayLeaveState = true;
    public GameStateManager()
    {

    }

    public void Init()
    {
        _stateSceneMap.Add(GameStateType.Entry, "Entry");
        _stateSceneMap.Add(GameStateType.Lobby, "Lobby");
        _stateSceneMap.Add(GameStateType.Loading, "Match");
        _stateSceneMap.Add(GameStateType.Match, "Match");
        _stateSceneMap.Add(GameStateType.Summary, "Match");
        _stateSceneMap.Add(GameStateType.BattleSimulator, "BattleSimulator");

        _stateStack.Push(StateHandlerFactory.CreateStateHandler(GameStateType.Entry, null));
        _stateStack.Peek().WillEnterState();
    }


    public void SwitchState(GameStateType dst, object param)
    {
        GameStateHandlerBase newHandle = GetTargetStateHandler(dst, param, true);
        // A state already on the stack is reused and given the new param; otherwise the factory
        // creates one.
        newHandle.PreEnterState();
    }

    public void BackToState(GameStateType dst)
    {
        // With useNewParam false, a state found on the stack keeps its stored param, and no
        // handler is created for a state that is not there.
        GameStateHandlerBase newHandle = GetTargetStateHandler(dst, null, false);
        newHandle.PreEnterState();
    }

    /// <summary>
    /// Peeks one below the top without changing the stack; with only one state, it does nothing.
    /// </summary>
    public void BackToLastState()
    {
        if (_stateStack.Count < 2)
        {
            return;
        }
        GameStateHandlerBase currHandle = _stateStack.Pop();
        GameStateHandlerBase NewHanle = _stateStack.Peek();
        _stateStack.Push(currHandle);
        this.BackToState(NewHanle.StateType);
    }
	
	/// <summary>
	/// Holds the target handler between SwitchStateImpl and the end-of-frame coroutine that puts it
	/// on the stack.
	/// </summary>
	GameStateHandlerBase tmpStateScene;
	IEnumerator delayLeaveState()
	{
		// wait to leave state to avoid tween islooping exception.
		yield return new WaitForEndOfFrame();
		
		_stateStack.Peek().WillLeaveState();
		MakeNewStateTop(tmpStateScene);
		// Set only once the stack holds the new top, so Update enters the right handler when the
		// scene finishes loading.
		_inSwitching = true;
		
		// 保证切换场景之前控制器对应的CurrSceneMgr为null
		GameApp.Inst.CurrSceneMgr = null;
	}

    private void SwitchStateImpl(GameStateHandlerBase handler)
    {
        bool isExistSwitchState = _stateSceneMap.TryGetValue(handler.StateType, out _destScene);

        if (isExistSwitchState)
        {
            LogWrapper.LogInfo("will leave state : " + _stateStack.Peek().StateType);

            // The scene is already loaded (e.g. Loading to Match, both mapped to Match): switch in
            // one step without reloading.
            if (_destScene == Application.loadedLevelName)
            {
                _stateStack.Peek().WillLeaveState();
                MakeNewStateTop(handler);
                EnterNewState();
                return;
            }
			
			tmpStateScene = handler; 
			
			Application.LoadLevel(_destScene);
			// Because isDelayLeaveState is a constant true, the old state's LeaveState runs at the
			// end of the frame, not right after the load request.
			if (isDelayLeaveState) StartCoroutine(delayLeaveState());
        }
        else
        {
            LogWrapper.LogInfo("no scene exist for target game state : " + handler.StateType);
        }
    }

    public void DoSwitchState(GameStateHandlerBase h)
    {
        SwitchStateImpl(h);
    }

    GameStateHandlerBase GetTargetStateHandler(GameStateType dst, object param, bool useNewParam)
    {
        GameStateHandlerBase h = FindStateInStack(dst);
        if (h == null)
        {
            if (useNewParam == false)
            {
                LogWrapper.LogError("new game state " + dst + " should use new param");
            }
            else
            {
                h = StateHandlerFactory.CreateStateHandler(dst, param);
            }
        }
        else
        {
            if (useNewParam == true)
            {
                h.SetParam(param);
            }
        }

        return h;
    }

    void Update()
    {
        if (_inSwitching)
        {
            // Checks each frame until the requested scene is the loaded one, then enters once;
            // EnterNewState clears the flag.
            if (Application.loadedLevelName == _destScene)
            {
                EnterNewState();
            }
        }
    }

    void EnterNewState()
    {
        _inSwitching = false;
        LogWrapper.LogInfo("will enter state : " + _stateStack.Peek().StateType);
        _stateStack.Peek().WillEnterState();
    }

    /// <summary>
    /// If a state of this type is already on the stack, everything above it is popped and that
    /// instance stays on top; e.g. Entry, Lobby, Match with target Lobby pops only Match. Otherwise
    /// the handler is pushed.
    /// </summary>
    void MakeNewStateTop(GameStateHandlerBase handler)
    {
        if (IsStateInStack(handler.StateType))
        {
            LogWrapper.LogInfo("dst state in stack, let's pop");
            while (_stateStack.Peek().StateType != handler.StateType)
            {
                _stateStack.Pop();
            }
        }
        else
        {
            _stateStack.Push(handler);
        }
    }

    bool IsStateInStack(GameStateType t)
    {
        return FindStateInStack(t) != null;
    }

    GameStateHandlerBase FindStateInStack(GameStateType t)
    {
        // Stack enumeration runs from top to bottom, so the topmost handler of type t is the one
        // returned.
        var enumerator = _stateStack.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current.StateType == t)
            {
                return enumerator.Current;
            }
        }

        return null;
    }

    /// <summary>
    /// Peek throws on an empty stack, so this needs Init to have run first.
    /// </summary>
    public GameStateHandlerBase GetCurrentState()
    {
        return _stateStack.Peek();
    }
}
