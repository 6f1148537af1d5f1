/*
 * Handles two server requests, the game notice fetch and gift code redemption, with one send
 * method, one reply handler and one optional callback each. Start resolves the user and
 * create-player modules and registers both handlers. On success, notices are passed to the
 * create-player module, and redeemed rewards are converted through the user module. The callback
 * gets the return code in every case.
 */
using UnityEngine;
using LitJson;
using ProtoBuf;
using System.Collections.Generic;
using message;

public class GameSettingModule : GameModule, IGameSetting
{
    public GameSettingModule(GameModuleManager modmgr) : base(modmgr)
    {
    }

    override public void UpdateModule()
    {

    }

    override public void Start()
    {
        // Module references are set only here, so both handlers need Start to have run.
        mUserModule = this.GetModule<IUser>();
        mCreatePlayerModule = this.GetModule<ICreatePlayer>();

        RegisterMessage(
            typeof(message.Activity_getNoticeRequest),
            typeof(message.Activity_getNoticeResponse),
            "Activity.getNotice",
            new ReplayCallback(ProcessGetGameNoticeResponse));

        RegisterMessage(
            typeof(message.Activity_consumeGiftCodeRequest),
            typeof(message.Activity_consumeGiftCodeResponse),
            "Activity.consumeGiftCode",
            new ReplayCallback(ProcessExchangeCodeResponse));
    }

    public void SendGetGameNoticeRequest()
    {
        message.Activity_getNoticeRequest request = new message.Activity_getNoticeRequest();
        SendRequest(request);
    }

    private void ProcessGetGameNoticeResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Activity_getNoticeResponse response = 
            retMsg as message.Activity_getNoticeResponse;
        if (response.ret == (int)message.ErrorCode.Success)
        {
            mCreatePlayerModule.ProcessGameNotice(response.notices);
        }

        if (mOnGetGameNoticeCb != null)
        {
            mOnGetGameNoticeCb(response.ret);
        }
    }

    public void SendExchangeCodeRequest(string exchangeCode)
    {
        Activity_consumeGiftCodeRequest request = new Activity_consumeGiftCodeRequest();
        // The code text is sent exactly as given, with no local check.
        request.code = exchangeCode;
        SendRequest(request);
    }

    private void ProcessExchangeCodeResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Activity_consumeGiftCodeResponse response = retMsg as Activity_consumeGiftCodeResponse;
        // Stays null on failure, so callbacks must check for null before reading it. On success,
        // an empty list is created and then filled by the user module.
        List<ResourceRewardInfo> rewards = null;
        if (response.ret == (int)message.ErrorCode.Success)
        {
            rewards = new List<ResourceRewardInfo>();
            mUserModule.ProceeRewardInfo(response.rewards, rewards);
        }

        if (mOnExchangeCodeCb != null)
        {
            mOnExchangeCodeCb(response.ret, rewards);
        }
    }

    public OnExchangeCodeCb mOnExchangeCodeCb{get;set;}
    public OnGetGameNoticeCb mOnGetGameNoticeCb{get;set;}

    private IUser mUserModule;
    private ICreatePlayer mCreatePlayerModule;
}
