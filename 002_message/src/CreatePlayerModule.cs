/*
 * Drives the login and character-creation exchange with the server: getting a login key,
 * activating an account by activity code, creating a character and saving the guide step. Start
 * registers the four response handlers and fetches the generals and user modules. mPlatform,
 * mKlsso and mPlatformUId must be set before SendGetKeyRequest, since the request and the signed
 * key strings use them. A successful get-key response stores the player id and signed key strings
 * in NetMgr, which SendCreatePlayerRequest then reads. Each handler calls its callback with the
 * ret code whether or not the call succeeded.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using ProtoBuf;
using Spark;
using message;

/// <summary>
/// One login notice; mInfo holds the text, or for GNT_Pic a path prefixed with i18nDataPath.
/// </summary>
public class GameNotice
{
    public int mId;
    public GameNoticeType mType;
    public string mInfo;
}

// 创建角色模块
public class CreatePlayerModule : GameModule, ICreatePlayer
{
    private string platform;
    private string klsso;
    private CreatePlayerConfig mConfig;
    private IGenerals mGeneralsModule;
    private IUser mUserModule;
    
    public CreatePlayerModule(GameModuleManager modmgr, GameConfigData config) : base(modmgr)
    {
        ReadConfig(config);
        // Stays false until a successful get-key response sets it.
        mIsFansActivityServer = false;
    }

    private void ReadConfig(GameConfigData config)
    {
        mConfig = new CreatePlayerConfig();
        mConfig.Init(config);
        // Created here so mGameNotice is never null before the first get-key response fills it.
        mGameNotice = new List<GameNotice>();
    }

    public override void UpdateModule() { }

    public override void Start()
    {
        RegisterMessage(typeof(Login_GetKlLoginKeyRequest), typeof(Login_GetKlLoginKeyResponse), "Index.getKey", ProcessGetKlLoginKeyResponse);
        RegisterMessage(typeof(Login_CreateNewUserRequest), typeof(Login_CreateNewUserResponse), "User.createNewUser", ProcessCreatePlayerResponse);
        RegisterMessage(typeof(User_UpdateGuideRequest), typeof(User_UpdateGuideResponse), "User.updateGuide", ProcessSaveGuidStepResponse);
        RegisterMessage(typeof(Login_updateCodeStatusRequest), typeof(Login_updateCodeStatusResponse), "Index.updateCodeStatus", ProcessActivityAccountResponse);

        mGeneralsModule = GetModule<IGenerals>();
        mUserModule = GetModule<IUser>();
    }

    private void TestNoticeInfo()
    {
        GameNotice notice = new GameNotice();
        notice.mId = 1;
        notice.mType = GameNoticeType.GNT_Text;
        notice.mInfo = "<font color = 'ffff00'> 测试公告 </font> \r\n        1测试啊                            ";
        mGameNotice.Add(notice);
    }

    // 是否fans福利时间服
    public bool mIsFansActivityServer { get; private set; }

    //角色模版
    public GeneralsTemplate mMaleTemplate { get { return mGeneralsModule.GetGeneralsTemplate(mConfig.mInfo.mShowMaleTemplateId); } }
    //角色模版
    public GeneralsTemplate mFemaleTemplate { get { return mGeneralsModule.GetGeneralsTemplate(mConfig.mInfo.mShowFemaleTemplateId); } }

    //得到创建角色时候的默认姓名
    public string GetRandName(bool male)
    {
        return mConfig.GetRandName(male);
    }

    //------------------------------------------------------退出账号，切换账号------------------------------------------------------
    public void SendGetKeyRequest()
    {
        Login_GetKlLoginKeyRequest request = new Login_GetKlLoginKeyRequest();
        request.platform = this.platform;
        request.klsso = this.klsso;
        // Platform code sent to the server: 1 for iPhone, 2 for Android, 3 for any other platform.
        int os_type = 3;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            os_type = 1;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            os_type = 2;
        }
        request.os_type = os_type;
        request.device = SystemInfo.deviceUniqueIdentifier;
        request.channel_type = PluginMgr.GetPlatformCode();
        // Keeps only the last three digits of the logged-in server id; for example 12003 becomes
        // 3.
        request.server_id = (int)(PluginMgr.GetLoginedServerId() % 1000);
        request.package_name = PluginMgr.GetBundleIdentifier();
        request.lang = (int)GameApp.Inst.LocaleType;
        LogWrapper.LogCritical("SendGetKeyRequest device: " + request.device);
        SendRequest(request);
    }

    private void ProcessGetKlLoginKeyResponse(int retCode, IExtensible retMsg)
    {
        Login_GetKlLoginKeyResponse response = (Login_GetKlLoginKeyResponse)retMsg;
        if (response.ret == 0)
        {
            m_maingame.NetMgr.PlayerId = (int)response.user_id;
            LogWrapper.LogInfo("server return user id" + response.user_id);
            // sign is "uid_ticks"; mcss is the MD5 of "sign_loginkey"; MCSS is "sign_mcss".
            // Example: uid 7, ticks 100, key K gives sign "7_100", a hash of "7_100_K", and MCSS
            // "7_100_<hash>". Both values are URL-escaped before being stored.
            string sign = string.Format("{0}_{1}", mPlatformUId, TimeUtil.GetNowUnixTicks());
            string mcss = Utility.ComputeMD5(string.Format("{0}_{1}", sign, response.login_key));
            m_maingame.NetMgr.ServerUKey = WWW.EscapeURL(response.login_key);
            m_maingame.NetMgr.ServerMCSS = WWW.EscapeURL(string.Format("{0}_{1}", sign, mcss));
            // The notice list is replaced with the notices from this response.
            ProcessGameNotice(response.notices);
            mIsFansActivityServer = (response.is_fans_server == 1);
        }
        if (mOnGetKeyCb != null)
        {
            // The new-user and activity flags count as true only when equal to 1.
            mOnGetKeyCb((int)response.ret, response.new_user == 1, response.is_activity == 1);
        }
    }

    public void SendActivityAccountRequest(string activity_code)
    {
        Login_updateCodeStatusRequest request = new Login_updateCodeStatusRequest();
        request.klsso = this.klsso;
        request.activity_code = activity_code;
        SendRequest(request);
    }
    private void ProcessActivityAccountResponse(int retCode, IExtensible retMsg)
    {
        Login_updateCodeStatusResponse response = (Login_updateCodeStatusResponse)retMsg;
        if (response.ret == 0)
        {
            // Signs the new login key the same way as the get-key response, but leaves the player
            // id, notices and fans flag unchanged.
            string sign = string.Format("{0}_{1}", mPlatformUId, TimeUtil.GetNowUnixTicks());
            string mcss = Utility.ComputeMD5(string.Format("{0}_{1}", sign, response.login_key));
            m_maingame.NetMgr.ServerUKey = WWW.EscapeURL(response.login_key);
            m_maingame.NetMgr.ServerMCSS = WWW.EscapeURL(string.Format("{0}_{1}", sign, mcss));
        }
        if (mOnActivityAccountCb != null)
        {
            mOnActivityAccountCb((int)response.ret, response.new_user == 1);
        }
    }
    //创建角色
    public void SendCreatePlayerRequest(bool male, string name)
    {
        Login_CreateNewUserRequest request = new Login_CreateNewUserRequest();
        // Uses the player id stored by the get-key response, so that response must have succeeded
        // first.
        request.user_id = m_maingame.NetMgr.PlayerId;
        request.user_name = name;
        // Sex is sent as 1 for male, 0 for female.
        request.user_sex = male ? 1 : 0;
        request.package_name = PluginMgr.GetBundleIdentifier();
        SendRequest(request);
    }
    private void ProcessCreatePlayerResponse(int retCode, IExtensible retMsg)
    {
        Login_CreateNewUserResponse response = (Login_CreateNewUserResponse)retMsg;
        if (response.ret == 0)
        {
            // Only a successful response initializes the user module from the server's user and
            // PvE info.
            mUserModule.InitUserInfoByServer(response.info, response.pve_info);
        }
        if (mOnCreatePlayerCb != null)
        {
            mOnCreatePlayerCb((int)response.ret);
        }
    }

    //6.1 保存新手引导步骤请求
    public void SendSaveGuidStepRequest(int step)
    {
        User_UpdateGuideRequest request = new User_UpdateGuideRequest();
        request.guide = step;
        SendRequest(request);
    }
    private void ProcessSaveGuidStepResponse(int retCode, IExtensible retMsg)
    {
        User_UpdateGuideResponse response = (User_UpdateGuideResponse)retMsg;
        // Copies the server's guide step into user info whatever ret is, then reports ret.
        mUserModule.mUserInfo.mGuidStep = response.guide;
        if (mOnSaveGuidStepCb != null)
        {
            mOnSaveGuidStepCb((int)response.ret);
        }
    }

    // 解析游戏公告列表
    public void ProcessGameNotice(List<Activity_notice> info)
    {
        // Cleared first so repeated logins replace the list instead of adding to it.
        mGameNotice.Clear();
        foreach (Activity_notice notice in info)
        {
            GameNotice gameNotice = new GameNotice();
            gameNotice.mId = notice.id;
            gameNotice.mType = (GameNoticeType)notice.type;
            if (gameNotice.mType == GameNoticeType.GNT_Pic)
            {
                // Picture notices carry a relative path, turned into a full one by prefixing
                // i18nDataPath.
                gameNotice.mInfo = GameConfigData.i18nDataPath + notice.info;
            }
            else
            {
                gameNotice.mInfo = notice.info;
            }

            mGameNotice.Add(gameNotice);
        }
    }
    
    public OnSaveGuidStepCb mOnSaveGuidStepCb { get; set; }
    public OnCreatePlayerCb mOnCreatePlayerCb { get; set; }

    public OnGetKeyCb mOnGetKeyCb { get; set; }
    public OnActivityAccountCb mOnActivityAccountCb { get; set; }
    public int mPlatformUId { get; set; }
    /// <summary>
    /// mPlatform and mKlsso wrap the private fields sent in the get-key and activation requests.
    /// </summary>
    public string mPlatform { set { this.platform = value; } get { return this.platform; } }
    public string mKlsso { set { this.klsso = value; } get { return this.klsso; } }
    public List<GameNotice> mGameNotice { get; private set; }

    public PreDownLoadDescInfo mPreDownLoadInfo { get { return mConfig.mPreDownInfo; } }
}
