/*
 * Hosts the game's modules: GameModuleManager keeps them in a list in the order they were added,
 * starts and updates them in that order, and passes each module a reference back to itself.
 * Modules use it to find one another by type and to reach the shared NetManager for sending
 * requests and registering reply and push handlers.
 */
using System;
using System.Collections.Generic;

public abstract class GameModule
{
	protected GameModuleManager m_maingame;
	
	public abstract void Start();
	public abstract void UpdateModule();

	protected GameModule(GameModuleManager maingame) { m_maingame = maingame; }
	
	public T GetModule<T>() where T : class
	{
		return m_maingame.GetModule<T>();
	}
	
	public void SendRequest(ProtoBuf.IExtensible msg)
	{
		m_maingame.NetMgr.SendRequest(msg);
	}

	public void RegisterMessage(Type req_type, Type res_type, string call_name, ReplayCallback cb)
	{
		m_maingame.NetMgr.RegisterMessage(req_type, res_type, call_name, cb);
	}

	public void RegisterPushMessage(PushType type, Type push_type, PushCallback cb)
	{
		m_maingame.NetMgr.RegisterPushMessage(type, push_type, cb);
	}
}


public class GameModuleManager
{
	List<GameModule> m_modules = new List<GameModule>();
	protected NetManager m_net_manager;
    public bool SingleMode;

	public GameModuleManager(NetManager net_manager) { m_net_manager = net_manager; }

	public NetManager NetMgr { get { return m_net_manager; } }

	public void AddModule(GameModule mod)
	{
		m_modules.Add(mod);
	}

	/// <summary>
	/// Linear search that returns the first module, in add order, that casts to T; it returns null
	/// when none does, so callers must check.
	/// </summary>
	public T GetModule<T>() where T : class
	{
		foreach(GameModule m in m_modules)
		{
			T t = m as T;
			if(t != null)
			{
				return t;
			}
		}
		return null;
	}

	public void UpdateModuleManager()
	{
		for(int i = 0; i < m_modules.Count; ++i)
		{
			m_modules[i].UpdateModule();
		}
	}

	public void Clear()
	{
		m_modules.Clear();
	}

	public void Start()
	{
		foreach(GameModule m in m_modules)
		{
			m.Start();
		}
	}
}
