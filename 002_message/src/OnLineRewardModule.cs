/*
 * Tracks the current online reward and sends the request to claim it. The constructor loads the
 * reward templates. Start looks up the user module and registers the claim request/response pair
 * with ProcessTakeOnLineRewardResponse as its callback, so it must run before any response
 * arrives. SetOnLineRewardInfo maps a server reward id to a template and records when the reward
 * can be claimed. A successful claim grants the rewards and moves on to the next reward the server
 * names.
 */
using UnityEngine;
using message;

public class OnLineRewardModule : GameModule, IOnLineReward
{
    public OnLineRewardModule(GameModuleManager modmgr, GameConfigData config) 
        : base(modmgr)
    {
        ReadConfig(config);
    }
    
    void ReadConfig(GameConfigData config)
    {
        mConfig = new OnLineRewardConfig();
        
        mConfig.Init(config);
    }

    public override void UpdateModule ()
    {
    }

    public override void Start()
    {
		mUserModule = GetModule<IUser>();
		
		RegisterMessage(typeof(message.UserMiscellany_GetOnlineRewardRequest), typeof (message.UserMiscellany_GetOnlineRewardResponse), "UserMiscellany.TakeOnlineReward", new ReplayCallback(ProcessTakeOnLineRewardResponse));
    }

    public OnLineReward mCurOnLineReward { get; private set; }
    public void SetOnLineRewardInfo(message.Common_OnlineReward info) 
    {
        // A null info or a reward id of -1 means there is no current reward.
        if(info == null || info.reward_id == -1)
        {
            mCurOnLineReward = null;
            return;
        }

        // The same id keeps the existing object and refreshes only its claim time.
        if(mCurOnLineReward == null || mCurOnLineReward.mRewardId != info.reward_id) 
        {
            OnLineRewardTemplate mTemplate = mConfig.GetOnLineRewardTemplate(info.reward_id);
            if(mTemplate == null)
            {
                LogWrapper.LogError("server send client don't exist on line reward : " + info.reward_id);
                // An unknown id leaves the current reward and its time unchanged.
                return;
            }
            mCurOnLineReward = new OnLineReward(mTemplate);
        }

        mCurOnLineReward.mCanReciveTime = TimeUtil.ConvertServerTime(info.reward_cd);
    }

    public void SendTakeOnLineRewardRequest(int id)
    {
		message.UserMiscellany_GetOnlineRewardRequest sendData = new message.UserMiscellany_GetOnlineRewardRequest();
		sendData.reward_id = id;
		SendRequest(sendData);
    }

	void ProcessTakeOnLineRewardResponse(int retCode, ProtoBuf.IExtensible retMsg)
	{
		var response = retMsg as message.UserMiscellany_GetOnlineRewardResponse;
		
		if(response.ret == 0)
		{
			mUserModule.ProceeRewardInfo (response.rewards);
            SetOnLineRewardInfo(response.next_reward);
		}

        // The callback receives the return code whether or not the claim succeeded.
        if(mOnTakeOnLineRewardCB != null)
        {
            mOnTakeOnLineRewardCB(response.ret);
        }
	}

    public OnTakeOnLineRewardCB mOnTakeOnLineRewardCB { get; set;}
    OnLineRewardConfig mConfig;
    IUser mUserModule;
}
