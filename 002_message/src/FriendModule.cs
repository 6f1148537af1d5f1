/*
 * Keeps the client's friend, black and recommended lists in step with the server. Start binds each
 * request type to its reply handler. Each Send method builds a request, and the matching Process
 * handler updates local state on success and then passes the return code to an optional callback
 * property. Player entries are built through the generals module, so entries whose generals
 * template is unknown are dropped. A friend challenge runs in a fixed order: the start reply
 * stores the opponent, the match-end callback compresses the replay and sends the finish request,
 * and the finish reply hands back the stored opponent and outcome.
 */
using System;
using UnityEngine;
using LitJson;
using ProtoBuf;
using System.Collections.Generic;
using System.IO;
using message;
using ICSharpCode.SharpZipLib.BZip2;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Zip;

public class FriendModule : GameModule, IFriend
{
    /// <summary>
    /// All three lists exist from construction, so handlers and readers never see them as null. The
    /// black list starts marked as not yet fetched.
    /// </summary>
    public FriendModule(GameModuleManager modmgr) : base(modmgr)
    {
        mFriendList = new List<Friend>();
        mBlackList = new List<BasePlayerInfo>();
        mRecommendList = new List<RecommendUser>();
        mHasSendQueryBlack = false;
    }

    override public void UpdateModule()
    {

    }

    override public void Start()
    {
        // Module references are set only here. Any method that uses them needs Start to have run
        // first.
        mUserModule = GetModule<IUser>();
        mPveModule = GetModule<IPve>();
        mCommonModule = GetModule<ICommon>();
        mGeneralsModule = GetModule<IGenerals>();
        mArenaModule = GetModule<IArena>();

        // Each registration pairs a request type with its response type, a string name and the
        // handler that receives the reply as a return code plus a message.
        RegisterMessage(
            typeof(message.Friends_GetFriendsInfoRequest), 
            typeof(message.Friends_GetFriendsInfoResponse),
            "Friends.getFriendsInfo",
            new ReplayCallback(ProcessQueryFriendInfoResponse));

        RegisterMessage(
            typeof(message.Friends_SendEnduranceRequest), 
            typeof(message.Friends_SendEnduranceResponse),
            "Friends.sendEndurance",
            new ReplayCallback(ProcessGiveFriendEnduranceResponse));

        RegisterMessage(
            typeof(message.Friends_ReceiveEnduranceRequest), 
            typeof(message.Friends_ReceiveEnduranceResponse),
            "Friends.receiveEndurance",
            new ReplayCallback(ProcessTakeFriendEnduranceResponse));

        RegisterMessage(
            typeof(message.Friends_StartChallengeFriendRequest), 
            typeof(message.Friends_StartChallengeFriendResponse),
            "Friends.startChallengeFriend",
            new ReplayCallback(ProcessStartChallengeFriendResponse));

        RegisterMessage(
            typeof(message.Friends_FinishChallengeFriendRequest), 
            typeof(message.Friends_FinishChallengeFriendResponse),
            "Friends.finishChallengeFriend",
            new ReplayCallback(ProcessFinishChallengeFriendResponse));

        RegisterMessage(
            typeof(message.Friends_GetRecommendFriendsRequest), 
            typeof(message.Friends_GetRecommendFriendsResponse),
            "Friends.getRecommendFriends",
            new ReplayCallback(ProcessGetRecommendResponse));

        RegisterMessage(
            typeof(message.Friends_GetRecommendFriendsByNameRequest), 
            typeof(message.Friends_GetRecommendFriendsByNameResponse),
            "Friends.getRecommendFriendByName",
            new ReplayCallback(ProcessGetRecommendByNameResponse));


        RegisterMessage(
            typeof(message.Friends_InviteFriendRequest), 
            typeof(message.Friends_InviteFriendResponse),
            "Friends.inviteFriend",
            new ReplayCallback(ProcessInviteUserToFriendResponse));


        RegisterMessage(
            typeof(message.Friends_GetBlackListRequest), 
            typeof(message.Friends_GetBlackListResponse),
            "Friends.getBlackList",
            new ReplayCallback(ProcessQueryBalckResponse));

        RegisterMessage(
            typeof(message.Friends_AddBlackListRequest), 
            typeof(message.Friends_AddBlackListResponse),
            "Friends.addBlackList",
            new ReplayCallback(ProcessAddBlackResponse));

        RegisterMessage(
            typeof(message.Friends_DelBlackListRequest), 
            typeof(message.Friends_DelBlackListResponse),
            "Friends.delBlackList",
            new ReplayCallback(ProcessRemoveBlackResponse));

        RegisterMessage(
            typeof(message.Friends_DelFriendRequest), 
            typeof(message.Friends_DelFriendResponse),
            "Friends.delFriend",
            new ReplayCallback(ProcessRemoveFriendResponse));


        RegisterMessage(
            typeof(message.Friends_GetFriendInfoRequest), 
            typeof(message.Friends_GetFriendInfoResponse), 
            "Friends.getSpecFriendInfo",
            new ReplayCallback(ProcessQueryPlayerDetailInfoResponse));
    }

    public bool IsFriendSendAndGiveOpen()
    {
        return mCommonModule.IsSystemOpen(SystemType.ST_FriendSend);
    }

    /// <summary>
    /// True when at least one friend can still be received from. CheckCanRecive recomputes it after
    /// each take-endurance reply, and its public setter lets other code change it as well.
    /// </summary>
    public bool mCanRecive{get;set ;}

    /// <summary>
    /// Searches only the cached black list. A false result can simply mean that the list has not
    /// been fetched yet.
    /// </summary>
    public bool IsInBlackList(long user_id)
    {
        BasePlayerInfo info = GetBlackById(user_id);
        if(info == null)
        {
            return false;
        }

        return true;
    }

    #region friend info
    /// <summary>
    /// Server totals copied from the friend-info reply. Each successful start-challenge reply also
    /// refreshes the challenge total.
    /// </summary>
    public int mHasChanllengeFriendCount
    {
        get;
        private set;
    }

    public int mHasRecivedEnduranceCount
    {
        get;
        private set;
    }

    //good friends list
    public List<Friend> mFriendList
    {
        get;
        private set;
    }

    //bad
    public List<BasePlayerInfo> mBlackList
    {
        get;
        private set;
    }      

    public List<RecommendUser> mRecommendList
    { 
        get;
        private set;
    }       

    public void SendQueryFriendInfoRequest()
    {
        message.Friends_GetFriendsInfoRequest request = new message.
            Friends_GetFriendsInfoRequest();
        SendRequest(request);
    }

    private void ProcessQueryFriendInfoResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Friends_GetFriendsInfoResponse response = 
            retMsg as message.Friends_GetFriendsInfoResponse;
        // On failure the old list and counters stay as they were, but the callback still runs with
        // the error code.
        if (response.ret == (int)message.ErrorCode.Success)
        {
            mHasRecivedEnduranceCount = response.received_count;
            mHasChanllengeFriendCount = response.challenge_count;

            // The list is rebuilt from scratch. Any per-friend flags changed locally since the
            // last query are replaced by the server's values.
            mFriendList.Clear();
            foreach (message.Friends_Info info in response.infos)
            {
                BasePlayerInfo player_info = CreateBasePlayerInfo(info.basic_info);
                if (player_info == null)
                {
                    continue;
                }
                Friend friend = new Friend(player_info);
                // A zero flag means the action has not happened yet, so receiving (and, on the
                // next line, sending) is still allowed.
                friend.mCanRecive = (info.has_received == 0);
                friend.mCanSend = (info.has_sended == 0);
                friend.mHasChallengCount = info.challenge_count;

                mFriendList.Add(friend);
            }
        }

        if (mOnQueryFriendInfoCb != null)
        {
            mOnQueryFriendInfoCb(response.ret);
        }
    }

    /// <summary>
    /// Returns null when no generals template exists for info.mid. Callers that build lists skip
    /// such entries, so a list can be shorter than the server reply. The name lookup passes the
    /// null on to its callback.
    /// </summary>
    private BasePlayerInfo CreateBasePlayerInfo(message.Friends_BasicInfo info)
    {
        GeneralsTemplate combatant_template = mGeneralsModule.GetGeneralsTemplate( info.mid  );
        if (combatant_template == null)
        {
            LogWrapper.LogError("don't exist generals template id : " + info.mid);
            return null;
        }
        BasePlayerInfo player_info = new BasePlayerInfo(info.id, info.name, info.power, combatant_template, info.level, info.vip);

        return player_info;
    }

    public OnQueryFriendInfoCb mOnQueryFriendInfoCb{get;set;}
    #endregion

    #region recommend
    public void SendGetRecommendRequest()
    {
        message.Friends_GetRecommendFriendsRequest request = new message.
            Friends_GetRecommendFriendsRequest();
        SendRequest(request);
    }

    private void ProcessGetRecommendResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Friends_GetRecommendFriendsResponse response = 
            retMsg as message.Friends_GetRecommendFriendsResponse;

        if (response.ret == (int)message.ErrorCode.Success)
        {
            // The list is replaced only on success. Entries added by an invite from a name search
            // disappear on the next successful refresh.
            mRecommendList.Clear();
            foreach (message.Friends_BasicInfo info in response.infos)
            {
                BasePlayerInfo player_info = CreateBasePlayerInfo(info);
                if (player_info == null)
                {
                    continue;
                }
                RecommendUser recommend_user = new RecommendUser(player_info);

                mRecommendList.Add(recommend_user);
            }
        }

        if (mOnGetRecommendCb != null)
        {
            mOnGetRecommendCb(response.ret);
        }
    }

    public OnGetRecommendCb mOnGetRecommendCb{get;set;}
    #endregion

    #region black info
    public void SendQueryBalckRequest()
    {
        // The server is asked only until one query succeeds. After that, the cached list is
        // reported at once with OperateSucess, and later add and remove replies keep it current.
        if(mHasSendQueryBlack == false)
        {
            message.Friends_GetBlackListRequest request = new message.
                Friends_GetBlackListRequest();
            SendRequest(request);
        }
        else
        {
            if (mOnQueryBalckCb != null)
            {
                mOnQueryBalckCb((int)ErrorCode.OperateSucess);
            }
        }
    }

    private void ProcessQueryBalckResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Friends_GetBlackListResponse response = 
            retMsg as message.Friends_GetBlackListResponse;
        if (response.ret == (int)message.ErrorCode.Success)
        {
            // Set only on success, so a failed fetch is retried on the next call.
            mHasSendQueryBlack = true;

            mBlackList.Clear();
            foreach (message.Friends_BasicInfo info in response.black_list)
            {
                BasePlayerInfo player_info = CreateBasePlayerInfo(info);
                if (player_info == null)
                {
                    continue;
                }

                mBlackList.Add(player_info);
            }
        }

        if (mOnQueryBalckCb != null)
        {
            mOnQueryBalckCb(response.ret);
        }
    }

    public OnQueryBalckCb mOnQueryBalckCb{get;set;}
    #endregion

    #region take friend endurance
    public void SendTakeFriendEnduranceRequest(long user_id)
    {    
        message.Friends_ReceiveEnduranceRequest request = new message.
            Friends_ReceiveEnduranceRequest();
        request.friend_id = user_id;
        SendRequest(request);
    }

    private void ProcessTakeFriendEnduranceResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        // Stays 0 unless the request succeeds. The callback therefore reports how many ids the
        // server confirmed.
        int get_endurance_count = 0;

        message.Friends_ReceiveEnduranceResponse
            response = retMsg as message.Friends_ReceiveEnduranceResponse;
        if (response.ret == (int)message.ErrorCode.Success)
        {
            mUserModule.SetEnduranceInfo(response.left_redurance, response.redurance_time, -1);

            mHasRecivedEnduranceCount = response.received_count;
            // The reply can list several friends, and each one found locally is marked so it
            // cannot be taken from again. Ids missing from the local list are ignored here.
            foreach(long user_id in response.receive_ids)
            {
                Friend friend = GetFriendById(user_id);
                if(friend != null)
                {
                    friend.mCanRecive = false;
                }
            }
            // Counts the ids in the reply, not the friends found locally. For example, receive_ids
            // {5, 9} gives 2 even if friend 9 is not in mFriendList.
            get_endurance_count = response.receive_ids.Count;
        }
        else if(response.ret == (int)message.ErrorCode.FriendErrorNotInList)
        {
            // The server reports that these users are not in the friend list, so they are dropped
            // locally as well.
            foreach (long user_id in response.receive_ids)
            {
                RemoveFriendById(user_id);
            }
        }
        else if (response.ret == (int)message.ErrorCode.FriendErrorHasReceived
            || response.ret == (int)message.ErrorCode.FriendErrorFriendHasSent)
        {
            // Both codes clear the local flag, as success does, but leave the counts and the
            // user's endurance unchanged.
            foreach (long user_id in response.receive_ids)
            {
                Friend friend = GetFriendById(user_id);
                if (friend != null)
                {
                    friend.mCanRecive = false;
                }
            }
        }

        // Runs after every reply, whatever the code, so mCanRecive reflects any flags just cleared
        // or friends just removed.
        CheckCanRecive();

        if (mOnTakeFriendEnduranceCb != null)
        {
            mOnTakeFriendEnduranceCb(response.ret, get_endurance_count);
        }
    }

    /// <summary>
    /// Stops at the first friend that can still be received from. An empty list leaves the value
    /// false.
    /// </summary>
    private void CheckCanRecive()
    {
        mCanRecive = false;
        foreach(Friend friend in mFriendList)
        {
            if(friend.mCanRecive)
            {
                mCanRecive = true;
                break;
            }
        }
    }

    public OnTakeFriendEnduranceCb mOnTakeFriendEnduranceCb{get;set;}
    #endregion

    #region give friend endurance
    public void SendGiveFriendEnduranceRequest(long user_id)
    {
        message.Friends_SendEnduranceRequest request = new  message.
            Friends_SendEnduranceRequest();
        request.friend_id = user_id;
        SendRequest(request);
    }

    private void ProcessGiveFriendEnduranceResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Friends_SendEnduranceResponse response = 
            retMsg as message.Friends_SendEnduranceResponse;
        // Follows the take handler: success clears mCanSend for each returned id, and a
        // not-in-list error drops those friends. Other codes change nothing locally.
        if (response.ret == (int)message.ErrorCode.Success)
        {
            foreach(long user_id in response.send_ids)
            {
                Friend friend = GetFriendById(user_id);
                if(friend != null)
                {
                    friend.mCanSend = false;
                }
            }
        }
        else if(response.ret == (int)message.ErrorCode.FriendErrorNotInList)
        {
            foreach (long user_id in response.send_ids)
            {
                RemoveFriendById(user_id);
            }
        }

        if (mOnGiveFriendEnduranceCb != null)
        {
            mOnGiveFriendEnduranceCb(response.ret);
        }
    }

    public OnGiveFriendEnduranceCb mOnGiveFriendEnduranceCb{get;set;}
    #endregion

    #region start challenge friend
    public void SendStartChallengeFriendRequest(long firend_id)
    { 
        message.Friends_StartChallengeFriendRequest request = new  
            message.Friends_StartChallengeFriendRequest();
        request.friend_id = firend_id;
        SendRequest(request);
    }

    private void ProcessStartChallengeFriendResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Friends_StartChallengeFriendResponse response = 
            retMsg as message.Friends_StartChallengeFriendResponse;
        // Stays null on failure, so the callback then gets no match setup.
        MatchStateParam match_param = null;
        if (response.ret == (int)message.ErrorCode.Success)
        {
            // The opponent is kept for the rest of the challenge, because both the match-end step
            // and the finish callback read mFightPlayer.
            mFightPlayer = mArenaModule.CreateOtherPlayer(response.friend_info);
            Friend friend = GetFriendById(response.friend_info.user_id);
            if (friend != null)
            {
                // The per-friend count and the overall total both come from the server rather than
                // being incremented locally.
                friend.mHasChallengCount = response.challenge_count;
            }
            mHasChanllengeFriendCount = response.total_challenge_count;

            match_param = GetMatchParam(mFightPlayer);
        }

        if (mOnStartChallengeFriendCb != null)
        {
            mOnStartChallengeFriendCb(response.ret, match_param);
        }
    }

    public OnStartChallengeFriendCb mOnStartChallengeFriendCb { get;set ;}

    private MatchStateParam GetMatchParam(PvpTargetUserInfo info)
    {
        MatchStateParam matchParam = new MatchStateParam(MatchType.MT_FriendChallenge);
        matchParam.mTimeOut = 60;
        // Environment.TickCount gives the milliseconds since system start, so the seed usually
        // differs between matches.
        matchParam.mSeed = Environment.TickCount;
        // The match system calls this when the match ends, which continues the challenge with the
        // finish request.
        matchParam.mCallback = OnChallengeFriendMatchEnd;

        matchParam.mUserName = mUserModule.mUserInfo.mName;
        matchParam.mPower = (int)mUserModule.GetPower();
        matchParam.mHomeStar = mUserModule.mUserInfo.mMainGeneralsCard.mQua;
        matchParam.mUserId = mUserModule.mUserInfo.mId;

        matchParam.mTargetId = info.mUserId;
        matchParam.mTargetPower = (int)(info.GetPower());
        matchParam.mTargetName = info.mName;
        matchParam.mTargetStar = info.mMainCard.mQua;

        matchParam.mBGM = (ArtSharedDll.BGM.Battle_jifen_1).ToString();
        // Home goes first unless its power is strictly lower. For example, 1000 against 1200 gives
        // false, and 1200 against 1200 gives true.
        matchParam.mIsHomeFirst = ((mUserModule.GetPower() < info.GetPower()) ? false : true);
        matchParam.SceneName = "jingjichang";

        // The pve module fills the home team, and the arena module fills the away side from the
        // opponent info, after all other fields are set.
        mPveModule.GenerateUserMatchPlayerInfo(matchParam.mHomeTeam);
        mArenaModule.GeneratePvpTargetAwayMatchPlayerInfo(info, matchParam);
        return matchParam;
    }

    private void OnChallengeFriendMatchEnd(MatchReturnResult res, Match_Result result, object otherParam)
    {
        // The replay is serialized with protobuf-net and then gzip-compressed before it is sent.
        MemoryStream replayMemory = new MemoryStream();
        Serializer.NonGeneric.Serialize( replayMemory, res.mReplay );
        byte[] replayData = replayMemory.ToArray();
        
        MemoryStream zipedMemory = new MemoryStream();
        GZipOutputStream zipedStream = new GZipOutputStream(zipedMemory);
        zipedStream.Write(replayData, 0, replayData.Length);
        // Close must come before ToArray so that the gzip trailer is written. MemoryStream.ToArray
        // still works after the stream is closed.
        zipedStream.Close();
        
        byte[] zipedData = zipedMemory.ToArray();
        // Stored because the finish handler reports this value rather than one read from its own
        // reply.
        mWin = res.host_win;
        // Uses the opponent stored by the start reply, so this step needs a successful start
        // first.
        SendFinishChallengeFriendRequest(mFightPlayer.mUserId, result, zipedData);
    }
    #endregion

    #region finish challenge friend
    public void SendFinishChallengeFriendRequest(long challenge_id, Match_Result result, byte[] replay)
    {
        message.Friends_FinishChallengeFriendRequest request = new message.
                Friends_FinishChallengeFriendRequest();   
        request.friend_id = challenge_id;
        request.replay = replay;
        request.result = result;
        SendRequest(request);
    }

    private void ProcessFinishChallengeFriendResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Friends_FinishChallengeFriendResponse response = 
            retMsg as message.Friends_FinishChallengeFriendResponse;
        // Nothing changes locally on success. The callback gets the stored opponent and win flag
        // plus the server's replay id, whatever the code.
        if (response.ret == (int)message.ErrorCode.Success)
        {
        }

        if (mOnFinishChallengeFriendCb != null)
        {
            mOnFinishChallengeFriendCb(response.ret, mFightPlayer, mWin, response.replay_id);
        }
    }

    public OnFinishChallengeFriendCb mOnFinishChallengeFriendCb{get;set;}
    #endregion

    #region add black
    public void SendAddBlackRequest(long user_id)
    {
        message.Friends_AddBlackListRequest request = new message.
            Friends_AddBlackListRequest();
        request.target_id = user_id;
        SendRequest(request);
    }

    private void ProcessAddBlackResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Friends_AddBlackListResponse response = 
            retMsg as message.Friends_AddBlackListResponse;
        if (response.ret == (int)message.ErrorCode.Success)
        {
            // The target leaves the friend list first and is then added to the black list only if
            // its entry can be built. A blocked user therefore leaves the friends view even when
            // no black entry is created.
            RemoveFriendById(response.target_info.id);
            BasePlayerInfo player_info = CreateBasePlayerInfo(response.target_info);
            if (player_info != null)
            {
                mBlackList.Add(player_info);
            }
        }

        if (mOnAddBlackCb != null)
        {
            mOnAddBlackCb(response.ret);
        }
    }

    public OnAddBlackCb mOnAddBlackCb{get;set;}
    #endregion

    #region remove friend
    public void SendRemoveFriendRequest(long user_id)
    {
        message.Friends_DelFriendRequest request = new message.
            Friends_DelFriendRequest();
        request.friend_id = user_id;
        SendRequest(request);
    }

    private void ProcessRemoveFriendResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Friends_DelFriendResponse response = 
            retMsg as message.Friends_DelFriendResponse;
        // Also removes the friend on FriendErrorNotFriend, so the local list matches a server that
        // already has no such friendship.
        if (response.ret == (int)message.ErrorCode.Success || 
            response.ret == (int)message.ErrorCode.FriendErrorNotFriend)
        {
            RemoveFriendById(response.friend_id);
        }

        if (mOnRemoveFriendCb != null)
        {
            mOnRemoveFriendCb(response.ret);
        }
    }

    public OnRemoveFriendCb mOnRemoveFriendCb{get;set;}
    #endregion

    #region get recommend by name
    public void SendGetRecommendByNameRequest(string name)
    {
        message.Friends_GetRecommendFriendsByNameRequest request = new message.
            Friends_GetRecommendFriendsByNameRequest();
        request.friend_name = name;
        SendRequest(request);
    }

    private void ProcessGetRecommendByNameResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Friends_GetRecommendFriendsByNameResponse response = 
            retMsg as message.Friends_GetRecommendFriendsByNameResponse;
        // mNameQueryInfo is replaced on every reply and can be null even on success when the
        // template is unknown. The invite handler reads it later.
        if (response.ret == (int)message.ErrorCode.Success)
        {
            mNameQueryInfo = CreateBasePlayerInfo(response.info);
        }
        else
        {
            mNameQueryInfo = null;
        }

        if (mOnGetRecommendByNameCb != null)
        {
            mOnGetRecommendByNameCb(response.ret, mNameQueryInfo);
        }
    }

    public OnGetRecommendByNameCb mOnGetRecommendByNameCb{get;set;}
    private BasePlayerInfo mNameQueryInfo;
    #endregion

    #region invite user to firend
    public void SendInviteUserToFriendRequest(long user_id)
    {
        message.Friends_InviteFriendRequest request = new message.
            Friends_InviteFriendRequest();
        request.user_id = user_id;
        SendRequest(request);
    }

    private void ProcessInviteUserToFriendResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Friends_InviteFriendResponse response = 
            retMsg as message.Friends_InviteFriendResponse;
        // An already-invited error is handled like success, so the user still shows as invited.
        if (response.ret == (int)message.ErrorCode.Success ||
            response.ret == (int)message.ErrorCode.FriendErrorHasInvite)
        {
            RecommendUser recommend_user = GetRecommendUserById(response.user_id);
            if (recommend_user == null)
            {
                // A user found through the name search and not yet in the recommend list is added
                // to it, so the invited flag has an entry to live on.
                if(mNameQueryInfo != null && mNameQueryInfo.mUserId == response.user_id)
                {
                    recommend_user = new RecommendUser(mNameQueryInfo);
                    mRecommendList.Add(recommend_user);
                }
            }
            if (recommend_user != null)
            {
                recommend_user.mHasInvited = true;
            }
        }

        if (mOnInviteUserToFriendCb != null)
        {
            mOnInviteUserToFriendCb(response.ret);
        }
    }

    public OnInviteUserToFriendCb mOnInviteUserToFriendCb { get;set ;}
    #endregion

    #region remove black
    public void SendRemoveBlackRequest(long user_id)
    {
        message.Friends_DelBlackListRequest request = new message.
            Friends_DelBlackListRequest();
        request.target_id = user_id;
        SendRequest(request);
    }

    private void ProcessRemoveBlackResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Friends_DelBlackListResponse response = 
            retMsg as message.Friends_DelBlackListResponse;
        if (response.ret == (int)message.ErrorCode.Success)
        {
            RemoveBlackById(response.target_id);
        }

        if (mOnRemoveBlackCb != null)
        {
            mOnRemoveBlackCb(response.ret);
        }
    }

    public OnRemoveBlackCb mOnRemoveBlackCb{get;set;}
    #endregion

    #region query player detail info
    public void SendQueryPlayerDetailInfoRquest(long user_id)
    {
        // The common module's player cache is checked first. A hit answers at once with
        // OperateSucess and sends no request.
        PvpTargetUserInfo cache_info = mCommonModule.GetCachePlayerInfo(user_id);
        if(cache_info == null)
        { 
            message.Friends_GetFriendInfoRequest request = new message.
                Friends_GetFriendInfoRequest();
            request.friend_id = user_id;
            SendRequest(request);
        }
        else
        {
            if (mOnQueryPlayerDetailInfoCb != null)
            {
                mOnQueryPlayerDetailInfoCb((int)ErrorCode.OperateSucess, cache_info);
            }
        }
    }

    private void ProcessQueryPlayerDetailInfoResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Friends_GetFriendInfoResponse response = 
            retMsg as message.Friends_GetFriendInfoResponse;
        PvpTargetUserInfo info = null;
        if (response.ret == (int)message.ErrorCode.Success)
        {
            // Only successful replies are cached, keyed by the user id of the built info.
            info = mArenaModule.CreateOtherPlayer(response.info);
            mCommonModule.SetCachePlayerInfo(info.mUserId, info);
        }

        if (mOnQueryPlayerDetailInfoCb != null)
        {
            mOnQueryPlayerDetailInfoCb(response.ret, info);
        }
    }

    public OnQueryUserDetialInfoCB mOnQueryPlayerDetailInfoCb{get;set;}
    #endregion

    /// <summary>
    /// Linear scan that returns the first match, or null when the id is absent.
    /// </summary>
    private Friend GetFriendById(long id)
    {
        foreach (Friend friend in mFriendList)
        {
            if(friend.mBaseInfo.mUserId == id)
            {
                return friend;
            }
        }
        return null;
    }

    /// <summary>
    /// Removes only the first match. An id that is not present changes nothing.
    /// </summary>
    private void RemoveFriendById(long id)
    {
        for(int i=0;i<mFriendList.Count; ++i)
        {
            if(mFriendList[i].mBaseInfo.mUserId == id)
            {
                mFriendList.RemoveAt(i);
                return;
            }
        }
    }

    private BasePlayerInfo GetBlackById(long id)
    {
        for(int i=0;i<mBlackList.Count; ++i)
        {
            if(mBlackList[i].mUserId == id)
            {
                return mBlackList[i];
            }
        }
        return null;
    }

    private void RemoveBlackById(long id)
    {
        for(int i=0;i<mBlackList.Count; ++i)
        {
            if(mBlackList[i].mUserId == id)
            {
                mBlackList.RemoveAt(i);
                return;
            }
        }
    }

    private RecommendUser GetRecommendUserById(long id)
    {
        for(int i=0;i<mRecommendList.Count; ++i)
        {
            if(mRecommendList[i].mBaseInfo.mUserId == id)
            {
                return mRecommendList[i];
            }
        }
        return null;
    }

    private void RemoveRecommendById(long id)
    {
        for(int i=0;i<mRecommendList.Count; ++i)
        {
            if(mRecommendList[i].mBaseInfo.mUserId == id)
            {
                mRecommendList.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// Set in Start and null until then.
    /// </summary>
    private IUser mUserModule;
    private IPve mPveModule;
    private ICommon mCommonModule;
    private IGenerals mGeneralsModule;
    private IArena mArenaModule;

    /// <summary>
    /// True once a black-list fetch has succeeded.
    /// </summary>
    bool mHasSendQueryBlack;
    /// <summary>
    /// Opponent of the current or latest friend challenge, set by the start reply.
    /// </summary>
    private PvpTargetUserInfo mFightPlayer;
    /// <summary>
    /// Outcome of the latest match, set when the match ends and reported by the finish handler.
    /// </summary>
    private bool mWin;
}
