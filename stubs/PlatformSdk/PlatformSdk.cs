// Stands in for the platform SDK (sign-in, billing, device services) that PluginMgr reaches on the Android activity.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace PlatformSdk
{
    // The host registers it as UnityEngine.AndroidJavaBridge.Handler. Calls on the activity are
    // answered as the SDK does: at once for a return value, or later through UnitySendMessage, a
    // JSON {pluginMethod, retCode, retMsg, data} sent to the object and method named in
    // SetPluginMsgHandler, on a following frame.
    // Settings: SDK_USER (the signed-in user), GAME_SERVER_URL (the one server; default
    // http://127.0.0.1:<GAME_SERVER_PORT or 8800>).
    public static class Sdk
    {
        public const string Activity = "com.unity3d.player.UnityPlayer.currentActivity";

        // The SDK's codes: 0 done, anything else failed; a purchase is never paid here.
        private const int kOk = 0;
        private const int kNotPaid = 1;

        private static string mHandlerObject;
        private static string mHandlerMethod;
        private static readonly string mServerDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        public static void Register()
        {
            AndroidJavaBridge.Handler = Handle;
        }

        public static object Handle(string className, string method, object[] args)
        {
            if (className != Activity)
            {
                return null;
            }
            switch (method)
            {
                case "SetPluginMsgHandler":
                    mHandlerObject = (string)args[0];
                    mHandlerMethod = (string)args[1];
                    return null;
                case "InitSDK":
                case "Logout":
                case "SetServerId":
                case "UpdateUserInfo":
                case "ExitSDK":
                    Reply(method, kOk, string.Empty, null);
                    return null;
                case "Login":
                    Reply(method, kOk, string.Empty, LoginData());
                    return null;
                case "GetServerList":
                    Reply(method, kOk, string.Empty, ServerListData());
                    return null;
                case "Purchase":
                    Reply(method, kNotPaid, "not paid", null);
                    return null;
                case "ConnectGoogle":
                    Reply("ConnectGG", kOk, string.Empty, null);
                    return null;
                case "UnlockAchievements":
                    Reply("UnlockAchievement", kOk, (string)args[0], null);
                    return null;
                case "PlatformCode":
                    return 0;
                case "getPackageName":
                    // A fixed name, unlike Android's getPackageName, which gives the running app's
                    // own package.
                    return "com.example.game";
                case "CheckAppsStatus":
                    // One '0' (not installed, not running) per package asked about: no Android
                    // apps are on this machine.
                    return new string('0', ((string[])args[0]).Length);
                case "GetAutorotateSetting":
                    return 0;
                case "IsWXInstalled":
                    return false;
                default:
                    // SetLang, SetLoginType, notifications, ShowAchievements, Levelup, ...:
                    // acknowledged, nothing to answer.
                    return null;
            }
        }

        private static string LoginData()
        {
            string user = Environment.GetEnvironmentVariable("SDK_USER");
            if (string.IsNullOrEmpty(user))
            {
                user = "10001";
            }
            Dictionary<string, object> info = new Dictionary<string, object>();
            info["userId"] = user;
            info["userName"] = user;
            info["klsso"] = Guid.NewGuid().ToString("N");
            info["indulgeStatus"] = "0";
            info["isNewUser"] = false;
            info["ipv4"] = "127.0.0.1";
            return Json(info);
        }

        private static string ServerListData()
        {
            Uri url = new Uri(ServerUrl());
            Dictionary<string, object> server = new Dictionary<string, object>();
            server["id"] = "1";
            server["productId"] = "1";
            server["regionId"] = "1";
            server["runningStatus"] = "1";
            server["onlineStatus"] = "normal";
            server["serverName"] = "Local";
            server["serverHost"] = url.Host;
            server["serverPort"] = url.Port.ToString();
            server["serverDate"] = mServerDate;
            server["serverStatus"] = "1";
            server["serverUrl"] = ServerUrl().TrimEnd('/');
            server["serverSort"] = 1;
            server["unionServerId"] = string.Empty;
            server["mjCheckServer"] = "0";
            server["inited"] = false;
            server["initedtime"] = "0";
            server["activitiesStatus"] = "0";
            return "{\"servers\":[" + Json(server) + "]}";
        }

        private static string ServerUrl()
        {
            string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
            if (!string.IsNullOrEmpty(url))
            {
                return url;
            }
            string port = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
            return "http://127.0.0.1:" + (string.IsNullOrEmpty(port) ? "8800" : port);
        }

        private static void Reply(string pluginMethod, int retCode, string retMsg, string data)
        {
            Dictionary<string, object> reply = new Dictionary<string, object>();
            reply["pluginMethod"] = pluginMethod;
            reply["retCode"] = retCode;
            reply["retMsg"] = retMsg;
            reply["data"] = data;
            SdkMessages.Post(mHandlerObject, mHandlerMethod, Json(reply));
        }

        // Flat JSON objects of strings, ints, bools and nulls.
        private static string Json(Dictionary<string, object> values)
        {
            StringBuilder sb = new StringBuilder("{");
            foreach (KeyValuePair<string, object> pair in values)
            {
                if (sb.Length > 1)
                {
                    sb.Append(',');
                }
                sb.Append(Quote(pair.Key)).Append(':');
                if (pair.Value == null)
                {
                    sb.Append("null");
                }
                else if (pair.Value is bool)
                {
                    sb.Append((bool)pair.Value ? "true" : "false");
                }
                else if (pair.Value is int)
                {
                    sb.Append((int)pair.Value);
                }
                else
                {
                    sb.Append(Quote(pair.Value.ToString()));
                }
            }
            return sb.Append('}').ToString();
        }

        private static string Quote(string s)
        {
            StringBuilder sb = new StringBuilder("\"");
            foreach (char c in s)
            {
                if (c == '"' || c == '\\')
                {
                    sb.Append('\\').Append(c);
                }
                else if (c < ' ')
                {
                    sb.AppendFormat("\\u{0:x4}", (int)c);
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.Append('"').ToString();
        }
    }
}
