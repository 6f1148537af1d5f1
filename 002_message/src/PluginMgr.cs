/*
 * Connects the game to the Android activity through Unity's Java bridge. Outgoing calls invoke
 * methods on UnityPlayer.currentActivity, or static methods on UnityPlayer, by name. Replies
 * arrive later as JSON strings at OnPluginCallback on this component's GameObject. Awake registers
 * that target, passing the GameObject name and the method name through SetPluginMsgHandler, so no
 * reply can be routed before this component wakes. Each reply names a PluginMethod. The matching
 * static callback field, if it is set, gets the return code and message, and login and server-list
 * payloads are first decoded into UserLoginInfo and a list of GameServerInfo.
 */
using UnityEngine;
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Text;
using LitJson;

public class PluginMgr : MonoBehaviour
{
	/// <summary>
	/// Shared by every reply that carries only a return code and a message; OnPluginCallback passes
	/// both values as the native side sent them.
	/// </summary>
	public delegate void PluginCallback(int retCode, string retMsg);
	public delegate void PluginLoginCallback(int retCode, string retMsg, UserLoginInfo loginInfo);
	public delegate void PluginGetServerListCallback(int retCode, string retMsg, List<GameServerInfo> servers);

	/// <summary>
	/// Each callback is one static slot that OnPluginCallback checks for null before invoking and
	/// never clears, so a plain assignment replaces any earlier handler.
	/// </summary>
	public static PluginLoginCallback loginCb;
    public static PluginGetServerListCallback getServerListCb;
	public static PluginCallback logoutCb;
	public static PluginCallback initSDKCb;
	public static PluginCallback exitSDKCb;
	public static PluginCallback setServerIdCb;
    public static PluginCallback updateUserInfoCb;
    public static PluginCallback purchaseCb;
    public static PluginCallback connectGoogleCb;
    public static PluginCallback unlockAchievementCb;

    /// <summary>
    /// Logs the method and its arguments joined by "/", then forwards them. The result is
    /// default(RetType), because CallPlugin never reads a value back. A null element in args throws
    /// from ToString before the call is made.
    /// </summary>
    public static RetType CallPluginMethod<RetType>(PluginMethod m, params object[] args)
    {
        LogWrapper.LogCritical(string.Format("CallPluginMethod:  Method = {0}, RetType = {1}, Args = {2}",
            m, typeof(RetType), null == args || args.Length <= 0 ? "void" : string.Join("/", Array.ConvertAll(args, (object obj) => { return obj.ToString(); }))));

        return PluginMgr.CallPlugin<RetType>(m, args);
	}

    /// <summary>
    /// Matches the generic overload, but joins the logged arguments with ", " and discards the
    /// default string result.
    /// </summary>
    public static void CallPluginMethod(PluginMethod m, params object[] args)
    {
        LogWrapper.LogCritical(
            string.Format(
                "CallPluginMethod:  Method = {0}, RetType = {1}, Args = {2}",
                m, 
                "void", 
                (null == args || args.Length <= 0 ? "void" : string.Join(", ", Array.ConvertAll(args, arg => arg.ToString())))));

        PluginMgr.CallPlugin<string>(m, args);
    }

    /// <summary>
    /// Forwards only the listed methods, by enum name, to the activity's instance methods; any
    /// other method is only logged as a warning. The return is default(RetType), such as null for
    /// string or 0 for int.
    /// </summary>
    static RetType CallPlugin<RetType>(PluginMethod m, params object[] args)
    {
        RetType ret = default(RetType);

        // Android平台调用注入代码
        switch(m)
        {
        case PluginMethod.InitSDK:
        case PluginMethod.Login:
        case PluginMethod.Logout:
        case PluginMethod.GetServerList:
        case PluginMethod.SetServerId:
        case PluginMethod.UpdateUserInfo:
        case PluginMethod.Purchase:
        case PluginMethod.ExitSDK:
        case PluginMethod.SetPluginMsgHandler:
            // The enum name becomes the Java method name as it stands, so the activity must
            // declare a method with exactly that spelling and a matching parameter list.
            PluginMgr.Call(m.ToString(), args);
                break;
        default:
            Debug.LogWarning("Unhandled PluginMethod: " + m);
            break;
        }

		return ret;
	}

	/// <summary>
	/// Calls a static method on the UnityPlayer class itself, not on the activity, and disposes the
	/// Java class reference after every call.
	/// </summary>
	public static RetType CallStatic<RetType>(string methodName, params object[] args)
	{
		RetType ret;
		
		using(AndroidJavaClass androidClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			ret = androidClass.CallStatic<RetType>(methodName, args);
		}
		
		return ret;
	}
	
	public static void CallStatic(string methodName, params object[] args)
	{
		using(AndroidJavaClass androidClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			androidClass.CallStatic(methodName, args);
		}
	}

	/// <summary>
	/// Looks up currentActivity again on each call and disposes both Java references, so no handle
	/// is kept between calls.
	/// </summary>
	public static RetType Call<RetType>(string methodName, params object[] args)
	{
		RetType ret;
		
		using(AndroidJavaClass androidClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject androidObject = androidClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				ret = androidObject.Call<RetType>(methodName, args);
			}
		}
		
		return ret;
	}
	
	public static void Call(string methodName, params object[] args)
	{
		using(AndroidJavaClass androidClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject androidObject = androidClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				androidObject.Call(methodName, args);
			}
		}
	}

	public static void Levelup(int lv)
	{
        Call("Levelup", lv);
    }
	
	public static void FirstGetGeneral()
	{
        Call("FirstGetGeneral");
    }
	
	public static void RateMsgbox(string title, string msg, string okStr, string cancelStr, string url)
	{
        Call("RateMsgbox", title, msg, okStr, cancelStr, url);
    }

	public static int GetPlatformCode()
	{
        return Call <int >("PlatformCode");
    }

	public static string GetBundleIdentifier()
	{
        return Call <string >("getPackageName");
    }
    //得到当前区域的
    public static int GetLoginedServerId()
    {
        // Falls back to 1 when UserInfo.srvId does not parse: the default "" gives 1, and "12"
        // gives 12.
        int id;
        if (!int.TryParse(UserInfo.srvId, out id))
            id = 1;
        return id;
    }

	/// <summary>
	/// The shape of each reply JSON. JsonMapper fills these fields by name, so the key names must
	/// match the field names. data holds a nested JSON string that is decoded only for some
	/// methods.
	/// </summary>
	private class PluginCallbackData
	{
		public string pluginMethod;
		public int retCode;
		public string retMsg;
		public string data;
	}

    /// <summary>
    /// Registration has to happen at Awake so the native side knows where to send replies before
    /// any SDK call returns.
    /// </summary>
    void Awake()
    {
        // 注册SDK交互的回调接口
        PluginMgr.CallPluginMethod(PluginMethod.SetPluginMsgHandler, this.gameObject.name, "OnPluginCallback");
    }

   /// <summary>
   /// Receives each reply string for the GameObject and method name registered in Awake.
   /// </summary>
   void OnPluginCallback(string jsonMsg)
   {
        LogWrapper.LogInfo(string.Format("OnPluginCallback JsonData:  {0}", jsonMsg));

        PluginMgr.PluginCallbackData data = JsonMapper.ToObject<PluginMgr.PluginCallbackData>(jsonMsg);
        
        // Replies that fail to deserialize, lack pluginMethod, or name something that is not a
        // PluginMethod member are dropped without a callback. The name check is case-sensitive.
        if(null == data || null == data.pluginMethod || !Enum.IsDefined(typeof(PluginMethod), data.pluginMethod))
        {
            return;
        }

        PluginMethod pluginMethod = (PluginMethod)Enum.Parse(typeof(PluginMethod), data.pluginMethod);
        LogWrapper.LogCritical(string.Format("plugin callback methed:{0}, retCode:{1}", pluginMethod, data.retCode));

        switch (pluginMethod)
        {
            case PluginMethod.InitSDK:
                {
                    if (null != PluginMgr.initSDKCb)
                    {
                        PluginMgr.initSDKCb(data.retCode, data.retMsg);
                    }

                    break;
                }

            case PluginMethod.Login:
                {
                    if (null != PluginMgr.loginCb)
                    {
                        // The login payload is decoded only when retCode is 0 and data is
                        // non-empty; otherwise the callback receives null login info.
                        PluginMgr.loginCb(data.retCode, data.retMsg, 0 == data.retCode && !string.IsNullOrEmpty(data.data) ? JsonMapper.ToObject<UserLoginInfo>(data.data) : null);
                    }

                    break;
                }

            case PluginMethod.Logout:
                {
                    if (null != PluginMgr.logoutCb)
                    {
                        PluginMgr.logoutCb(data.retCode, data.retMsg);
                    }

                    break;
                }

            case PluginMethod.GetServerList:
                {
                    if (null != PluginMgr.getServerListCb)
                    {
						// A list is always passed, and it stays empty on a non-zero retCode,
						// missing data or malformed JSON, so callers can tell an empty result from
						// a failure only by retCode.
						List<GameServerInfo> gameServerList = new List<GameServerInfo>();

						if(data.retCode == 0 && !string.IsNullOrEmpty(data.data))
						{
							JsonData jd = JsonMapper.ToObject(data.data);
							if(jd.IsObject)
							{								
                                // Server entries are read from a "servers" array in the data
                                // object; Parse returns null for an entry it cannot read, and that
                                // entry is skipped, not failing the whole list.
                                JsonData servers = jd.Keys.Contains("servers") ? jd["servers"] : null;
								if (null != servers && servers.IsArray)
								{
                                    for(int i=0; i<servers.Count; ++i)
									{
                                        GameServerInfo gameServerInfo = GameServerInfo.Parse(servers[i]);
										if (null != gameServerInfo)
										{	
											gameServerList.Add(gameServerInfo);
										}
									}
								}
							}
						}

                        PluginMgr.getServerListCb(data.retCode, data.retMsg, gameServerList);
                    }

                    break;
                }

            case PluginMethod.SetServerId:
                {
                    if (null != PluginMgr.setServerIdCb)
                    {
                        PluginMgr.setServerIdCb(data.retCode, data.retMsg);
                    }
                    break;
                }

            case PluginMethod.UpdateUserInfo:
                {
                    if (null != PluginMgr.updateUserInfoCb)
                    {
                        PluginMgr.updateUserInfoCb(data.retCode, data.retMsg);
                    }
                    break;
                }

            case PluginMethod.Purchase:
                {
                    if (null != PluginMgr.purchaseCb)
                    {
                        PluginMgr.purchaseCb(data.retCode, data.retMsg);
                    }
                    break;
                }

            case PluginMethod.ExitSDK:
                {
                    if (null != PluginMgr.exitSDKCb)
                    {
                        PluginMgr.exitSDKCb(data.retCode, data.retMsg);
                    }
                    break;
                }

            case PluginMethod.ConnectGG:
                {
                    if (null != PluginMgr.connectGoogleCb)
                    {
                        PluginMgr.connectGoogleCb(data.retCode, data.retMsg);
                    }
                    break;
                }

            case PluginMethod.UnlockAchievement:
                {
                    if (null != PluginMgr.unlockAchievementCb)
                    {
                        PluginMgr.unlockAchievementCb(data.retCode, data.retMsg);
                    }
                    break;
                }
            }
    }

    public static class UserInfo
    {
        public static string roleId = String.Empty;
        public static string roleName = String.Empty;
        public static string roleLv = String.Empty;
        public static string rolePower = String.Empty;
        public static string guildName = String.Empty;

        public static string srvId = String.Empty;
        public static string srvName = String.Empty;

        public static string vipLv = String.Empty;
        public static string balance = String.Empty;

        public static bool isNewCreated = false;

        /// <summary>
        /// Values are returned by position, from roleId to isNewCreated, so reordering the array
        /// changes what each slot means to whatever reads it.
        /// </summary>
        public static object[] GetArgs()
        {
            return new object[] {roleId, roleName, roleLv, rolePower, guildName, srvId, srvName, vipLv, balance, isNewCreated};
        }
    };

    /// <summary>
    /// Built by JsonMapper from the login reply's data string, so each field name must match its
    /// JSON key.
    /// </summary>
    public class UserLoginInfo
    {
        public string userId;
		public string userName;
		public string klsso;
		public string indulgeStatus;
		public bool isNewUser;
        public string ipv4;

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("userId = {0}\n", userId);
			sb.AppendFormat("userName = {0}\n", userName);
			sb.AppendFormat("klsso = {0}\n", klsso);
			sb.AppendFormat("indulgeStatus = {0}\n", indulgeStatus);
			sb.AppendFormat("isNewUser = {0}\n", isNewUser);
			sb.AppendFormat("ipv4 = {0}", ipv4);
			return sb.ToString();
		}
    };

    public class GameServerInfo
    {
        public string productId;
        public string regionId;
        public string serverId;
        public string serverName;
        public string serverHost;
        public string serverPort;
        public string serverUrl;
        public string serverStartTime;
        public bool hasInitialized;
        public string lastLoginTime;
        public string runningStatus;
        public string serverStatus;
        public string onlineStatus;
        public string activitiesStatus;
        public string mjCheck;
        public int serverSort;

		public string unionServerId;

        /// <summary>
        /// Falls back to regionId when unionServerId is null or at most one character: "" or "0"
        /// gives regionId, and "12" gives "12".
        /// </summary>
        public string UnitedServerIdOrRegionId
        {
            get
            {   
                return unionServerId == null || unionServerId.Length <= 1 ? regionId : unionServerId;
            }
        }

        public override string ToString()
        {
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("productId = {0}\n", productId);
			sb.AppendFormat("regionId = {0}\n", regionId);
			sb.AppendFormat("serverId = {0}\n", serverId);
			sb.AppendFormat("serverName = {0}\n", serverName);
			sb.AppendFormat("serverHost = {0}\n", serverHost);
			sb.AppendFormat("serverPort = {0}\n", serverPort);
			sb.AppendFormat("serverUrl = {0}\n", serverUrl);
			sb.AppendFormat("serverStartTime = {0}\n", serverStartTime);
			sb.AppendFormat("hasInitialized = {0}\n", hasInitialized);
			sb.AppendFormat("lastLoginTime = {0}\n", lastLoginTime);
			sb.AppendFormat("runningStatus = {0}\n", runningStatus);
			sb.AppendFormat("serverStatus = {0}\n", serverStatus);
			sb.AppendFormat("onlineStatus = {0}\n", onlineStatus);
			sb.AppendFormat("activitiesStatus = {0}\n", activitiesStatus);
			sb.AppendFormat("mjCheck = {0}\n", mjCheck);
			sb.AppendFormat("serverSort = {0}\n", serverSort);
			sb.AppendFormat("unionServerId = {0}\n", unionServerId);
			return sb.ToString();
        }

        /// <summary>
        /// Copies fixed JSON keys into fields, and several keys differ from field names: id,
        /// serverDate, mjCheckServer, inited and initedtime fill serverId, serverStartTime,
        /// mjCheck, hasInitialized and lastLoginTime. A missing key, a null value or a wrong kind
        /// throws. The catch logs it and returns null, so one bad entry yields no object instead of
        /// a half-filled one.
        /// </summary>
        public static GameServerInfo Parse(JsonData jd)
        {
            GameServerInfo gameServerInfo = null;

			if(null != jd)
			{
				try
				{
					gameServerInfo = new GameServerInfo();
					gameServerInfo.serverId = jd["id"].ToString();
					gameServerInfo.productId = jd["productId"].ToString();
					gameServerInfo.regionId = jd["regionId"].ToString();
					gameServerInfo.runningStatus = jd["runningStatus"].ToString();
					gameServerInfo.onlineStatus = jd["onlineStatus"].ToString();
					gameServerInfo.serverName = jd["serverName"].ToString();
					gameServerInfo.serverHost = jd["serverHost"].ToString();
					gameServerInfo.serverPort = jd["serverPort"].ToString();
					gameServerInfo.serverStartTime = jd["serverDate"].ToString();
					gameServerInfo.serverStatus = jd["serverStatus"].ToString();
					gameServerInfo.serverUrl = jd["serverUrl"].ToString();
					// The explicit int and bool casts need JSON values of exactly those kinds; a
					// quoted number such as "3" throws and lands in the catch.
					gameServerInfo.serverSort = (int)jd["serverSort"];
					gameServerInfo.unionServerId = jd["unionServerId"].ToString();
					gameServerInfo.mjCheck = jd["mjCheckServer"].ToString();
					gameServerInfo.hasInitialized = (bool)jd["inited"];
					gameServerInfo.lastLoginTime = jd["initedtime"].ToString();
					gameServerInfo.activitiesStatus = jd["activitiesStatus"].ToString();
				}
				catch(Exception)
				{
					LogWrapper.LogError("parse server info failed", jd.ToString());
					gameServerInfo = null;
				}
			}

			return gameServerInfo;
        }
    };
}
