/*
 * Keeps the client's chat history per channel and sends chat, replay-sharing and player-lookup
 * requests to the server. A message the local player sends is first added to its channel under a
 * local id, which travels as clientId. The server response, a later failure or a push is matched
 * back to that message by id, either to update its status or to skip a duplicate. Replays and
 * player details come from caches when present; otherwise they are requested, cached on reply and
 * then played or reported. Results reach the UI only through the public delegate properties, which
 * may be left null.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChatModule : GameModule,IChat
{
    public OnPushChatMessage mOnPushChatMessage {get;set;}
    public OnSendChatCb mOnSendChatCb{get;set;}
    public OnShareFightReplayCb mOnShareFightReplayCb{get;set;}
    public OnQueryUserDetialInfoCB mOnQueryChatUserDetialInfoCB {get;set;}
    public OnReplayEndCB mOnReplayCb {get;set;}

    private IUser mUserModule;
    private IGenerals mGeneralsModule;
    private IArena mArenaModule;
    private IReplay mReplayModule;
    private ICommon mCommonModule;
    private IFaction mFactionModule;

    /// <summary>
    /// History lists per channel. Only the three channels added in Init exist, so AddChatMessage
    /// logs and drops messages for any other channel.
    /// </summary>
    Dictionary<ChatChannel,List<ChatMessageBase>> mChatMessages;
    /// <summary>
    /// Replays fetched from the server, keyed as "replayId_replayFrom". Entries are never removed.
    /// </summary>
    Dictionary<string,message.Match_Replay> mCacheReplays;
    ChatMessageFactory mMessageFactory;

    /// <summary>
    /// Cap on each channel list; AddChatMessage trims the oldest entries beyond it.
    /// </summary>
    int mMaxMessage = 999;

    public ChatModule(GameModuleManager modmgr):base(modmgr)
    {
    }

    public override void UpdateModule()
    {
        
    }

    public override void Start()
    {
        // The modules are fetched before Init because Init hands the generals, user and faction
        // modules to the message factory.
        mUserModule = GetModule<IUser>();
        mGeneralsModule = GetModule<IGenerals>();
        mArenaModule = GetModule<IArena>();
        mReplayModule = GetModule<IReplay>();
        mCommonModule = GetModule<ICommon>();
        mFactionModule = GetModule<IFaction>();
        // Init must run before the handlers are registered, since every handler reads
        // mChatMessages or the factory.
        Init();
        RegisterPushMessage(PushType.PT_Chat,typeof(message.Push_Chat),new PushCallback(ProrcessPushChat));
        RegisterPushMessage(PushType.PT_FightShare,typeof(message.Push_Replay),new PushCallback(ProcessPushFightShare));

        RegisterMessage(typeof(message.Chat_SayRequest),typeof(message.Chat_SayResponse),"Chat.pushChat",new ReplayCallback(ProcessChatResponse));
        RegisterMessage(typeof(message.Chat_SendReplayRequest), typeof(message.Chat_SendReplayResponse), "Chat.pushReplay", new ReplayCallback(ProcessShareFightReplayeResponse));
        RegisterMessage(typeof(message.Chat_GetUserInfoRequest), typeof(message.Chat_GetUserInfoResponse), "Chat.getChatUserInfo", new ReplayCallback(ProcessQueryPlayerDetailInfoResponse));
        RegisterMessage(typeof(message.Chat_GetReplayRequest), typeof(message.Chat_GetReplayResponse), "Chat.getReplay", new ReplayCallback(ProcessPlayReplayResponse));   
    }

    void Init()
    {
        mChatMessages = new Dictionary<ChatChannel, List<ChatMessageBase>>();
        List<ChatMessageBase> messages = new List<ChatMessageBase>();
        mChatMessages.Add(ChatChannel.CC_World, messages);

        List<ChatMessageBase> privateMessage = new List<ChatMessageBase>();
        mChatMessages.Add(ChatChannel.CC_Private, privateMessage);

        List<ChatMessageBase> factionMsgs = new List<ChatMessageBase>();
        mChatMessages.Add(ChatChannel.CC_Faction, factionMsgs);

        mMessageFactory = new ChatMessageFactory(mGeneralsModule, mUserModule, mFactionModule);
        mCacheReplays = new Dictionary<string, message.Match_Replay>();
    }

    public void ClearFactionChannelMessage()
    {
        // The indexer throws if the key is missing; the key is present once Init has run.
        mChatMessages[ChatChannel.CC_Faction].Clear();    
    }

    public List<ChatMessageBase> GetChannelMessages(ChatChannel channel)
    {
        // Returns the stored list itself, not a copy, or null for a channel that Init did not add.
        // A caller that changes the list changes the history.
        List<ChatMessageBase> messages = null;
        mChatMessages.TryGetValue(channel, out messages);
        return messages;    
    }

    public int GetChatNeedLevel()
    {
        ConstConfig c = mUserModule.GetConstConfig(ConstType.CT_ChatAndLeaveNeedLevel);
        if(c != null)
        {
            return c.mValue;
        }
        // Used when the constant has no config row; GetChatChangeColorVipLevel falls back the same
        // way.
        return 10;
    }

    public int GetChatChangeColorVipLevel()
    {
        ConstConfig c = mUserModule.GetConstConfig(ConstType.CT_ChatChangeColorVipLevel);
        if(c != null)
        {
            return c.mValue;
        }
        return 2;
    }

    /// <summary>
    /// An id of -1 means a new message: it is built, flagged as self-created and added to history
    /// before the request goes out, and its mId becomes the clientId. Any other id resends under
    /// that id without adding a second copy.
    /// </summary>
    public void SendChatRequest(ChatChannel channel,string info,long recivedId,string recivedName,int id = -1)
    {
        int real_id = id;
        if(id == -1)
        {
            ChatMessageBase send = mMessageFactory.CreatemMySelfSendChatMessage(channel, info,recivedId,recivedName);
            real_id = send.mId;
            // This flag lets ProrcessPushChat drop the server's echo of this message.
            send.mSelfSendCreate = true;
            AddChatMessage(channel, send);
        }

        message.Chat_SayRequest req = new message.Chat_SayRequest();
        // The enum is cast through int to fit the unsigned wire field.
        req.channel = (uint)(int)channel;
        req.toId = recivedId;
        req.toName = recivedName;
        req.content = info;
        req.clientId = real_id;
        SendRequest(req);
    }
   
    void ProcessChatResponse(int retCode,ProtoBuf.IExtensible retMsg)
    {
        message.Chat_SayResponse res = retMsg as message.Chat_SayResponse;
        ChatChannel c;
        
        // Searches channels 0 to 2 for the local message. If none matches, c stays CC_Unkonw and
        // mb stays null, and the callback below still fires with them.
        ChatMessageBase mb = GetChatMessageById(res.clientId,out c);
        if(mb != null)
        {
            if (res.ret == (int)message.MsgRet.SC_OK)
            {
                // For a private send, the recipient id returned by the server replaces the one
                // stored at creation.
                if (mb.mType == ChatMessageBaseType.CMBT_PrivateSend)
                {
                    PlayerPrivateChatSendMessage c2 = mb as PlayerPrivateChatSendMessage;
                    c2.mRecivedId = res.toId;
                }
                // System messages are not PlayerChatMessage, so they are skipped before the cast.
                // A resend that succeeds moves PCMT_SendFail back to normal.
                if (mb.mType != ChatMessageBaseType.CMBT_System)
                {
                    PlayerChatMessage mp = mb as PlayerChatMessage;
                    if (mp.mStatus == PlayerChatMessageStatusType.PCMT_SendFail)
                    {
                        mp.mStatus = PlayerChatMessageStatusType.PCMT_Normal;
                    }
                }
            }
            else if (res.ret == 7001)
            {
                // Each listed non-OK code sets one status on the message. Code 7013 instead tells
                // the faction module that the player has left the faction. Any other code leaves
                // the message unchanged.
                PlayerChatMessage mp = mb as PlayerChatMessage;
                mp.mStatus = PlayerChatMessageStatusType.PCMT_NoName;
            }
            else if(res.ret == 5802)
            {
                PlayerChatMessage mp = mb as PlayerChatMessage;
                mp.mStatus = PlayerChatMessageStatusType.PCMT_InBlack;
            }
			else if(res.ret == 7002)
			{
				PlayerChatMessage mp = mb as PlayerChatMessage;
				mp.mStatus = PlayerChatMessageStatusType.PCMT_SendFail;
			}
            else if(res.ret == 7013)
            {
                mFactionModule.OnLeaveFaction();
            }
        }
        
        // Runs for every response, OK or not, with the raw return code.
        if (mOnSendChatCb != null)
        {
            mOnSendChatCb(res.ret, c,mb);
        }
    }

    /// <summary>
    /// No local message is created here; a shared replay enters history only through
    /// ProcessPushFightShare.
    /// </summary>
    public void SendShareFightReplayeRequest(ChatChannel channel,long replayeId,ReplayFromType type,long ownerId)
    {
        message.Chat_SendReplayRequest req = new message.Chat_SendReplayRequest();
        req.channel = (uint)(int)channel;
        req.replayId = replayeId;
        req.replayFrom = (int)type;
        req.ownerId = ownerId;
        SendRequest(req);
    }

    void ProcessShareFightReplayeResponse(int retCode,ProtoBuf.IExtensible retMsg)
    {
        message.Chat_SendReplayResponse res = retMsg as message.Chat_SendReplayResponse;
        if (mOnShareFightReplayCb != null)
        {
            mOnShareFightReplayCb(res.ret);
        }
    }

    public void SendQueryPlayerDetailInfoRequest(long userId)
    {
        // The common module returns the local player's own info directly, and cached info while it
        // is inside its expiry window. A request is sent only on a miss.
        PvpTargetUserInfo info = mCommonModule.GetCachePlayerInfo(userId);
        if(info == null)
        {
            message.Chat_GetUserInfoRequest req = new message.Chat_GetUserInfoRequest();
            req.userId = userId;
            SendRequest(req);
        }
        else
        {
            if (mOnQueryChatUserDetialInfoCB != null)
            {
                // A cache hit reports code 0 synchronously, before this method returns.
                mOnQueryChatUserDetialInfoCB(0,info);
            }    
        }
    }

    void ProcessQueryPlayerDetailInfoResponse(int retCode,ProtoBuf.IExtensible retMsg)
    {
        message.Chat_GetUserInfoResponse res = retMsg as message.Chat_GetUserInfoResponse;
        PvpTargetUserInfo info = null;
        if(res.ret == (int)message.MsgRet.SC_OK)
        {
            // On success the built info is cached under its own mUserId. On failure the callback
            // gets the return code and null info.
            info = mArenaModule.CreateOtherPlayer(res.userInfo);
            mCommonModule.SetCachePlayerInfo(info.mUserId, info);
        }
        if (mOnQueryChatUserDetialInfoCB != null)
        {
            mOnQueryChatUserDetialInfoCB(res.ret,info);
        }   
    }

    public void SendPlayReplayRequest(long sharePlayerId,long replayId,int replayFrom)
    {
        // A cache hit plays at once, with no server round trip.
        message.Match_Replay replay = GetCacheReplay(replayId,replayFrom);
        if(replay == null)
        {
            message.Chat_GetReplayRequest req = new message.Chat_GetReplayRequest();
            req.ownerId = sharePlayerId;
            req.replayId = replayId;
            req.replayFrom = replayFrom;
            SendRequest(req);
        }
        else
        {
            PlayReplay(replay);   
        }
    }

    void PlayReplay(message.Match_Replay replay)
    {
        // The end callback ignores param and reports code 0 with the match summary.
        mReplayModule.PlayReplay(replay, MatchType.MT_ReplayShare, OnReplayPlayEndCB, null);
    }

    void OnReplayPlayEndCB(bool win, int homeQua, string homeName, int homePower, int awayQua, string awayName, int awayPower, object param)
    {
        if(mOnReplayCb != null)
        {
            mOnReplayCb(0,win, homeQua, homeName, homePower, awayQua, awayName, awayPower);
        }
    }

    void ProcessPlayReplayResponse(int retCode,ProtoBuf.IExtensible retMsg)
    {
        message.Chat_GetReplayResponse res = retMsg as message.Chat_GetReplayResponse;
        if(res.ret == (int)message.MsgRet.SC_OK)
        {
            message.Match_Replay replay = mReplayModule.DeserializeMatchReplay(res.replay);
            // Key format must match GetCacheReplay, e.g. id 42 from source 3 gives "42_3". A key
            // already present is replaced.
            string key = res.replayId.ToString() + "_" + res.replayFrom.ToString();
            mCacheReplays[key] = replay;
            // The replay is cached before it plays, so a later request for it hits the cache.
            PlayReplay(replay);
        }
        else
        {
            if(mOnReplayCb != null)
            {
                // On failure the replay callback gets the server's return code with fixed values:
                // win true, qualities 1, empty names and powers 0.
                mOnReplayCb(res.ret,true,1,string.Empty,0,1,string.Empty,0);
            }
        }
    }

    message.Match_Replay GetCacheReplay(long replayId,int type)
    {
        // Keys must be built exactly as ProcessPlayReplayResponse stores them.
        string key = replayId.ToString() + "_" + type.ToString();
        message.Match_Replay replay = null;
        mCacheReplays.TryGetValue(key, out replay);
        return replay;
    }

    void ProrcessPushChat(ProtoBuf.IExtensible retMsg)
    {
        message.Push_Chat push = retMsg as message.Push_Chat;
        ChatChannel c = (ChatChannel)push.channel;
        // Private pushes are never treated as echoes and are always added.
        if(c != ChatChannel.CC_Private)
        {
            ChatMessageBase self_send = GetChatMessage(c, push.clientId);
            // A match on clientId alone is not enough. The message must also belong to the local
            // player and have been created by SendChatRequest, so only the echo of that send is
            // dropped.
            if (self_send != null && self_send.IsMySelfMessage() && self_send.mSelfSendCreate)
            {
                return;
            }
        }

        ChatMessageBase mess =  mMessageFactory.CreatePushChatInfo(c, push.fromId, push.fromName, push.senderVip, push.fromGuildName, push.content, push.mainGeneralTemId, push.guildPos);
        // The factory may return null, in which case nothing is stored and no notification fires.
        if (mess != null )
        {
            AddChatMessage(c, mess);
            if(mOnPushChatMessage != null)
            {
                mOnPushChatMessage(c);
            }
        }
    }

    void AddChatMessage(ChatChannel c,ChatMessageBase msg)
    {
        List<ChatMessageBase> msgs = GetChannelMessages(c);
        if(msgs != null)
        {
            msgs.Add(msg);
            // Example: with the cap at 999, adding the 1000th message makes del_count 1 and
            // removes the oldest at index 0, so the list holds 999.
            if(msgs.Count > mMaxMessage)
            {
                int del_count = msgs.Count - mMaxMessage;
                msgs.RemoveRange(0,del_count);
            }
        }
        else
        {
            LogWrapper.LogError("chat channel don't has info : " + c);
        }
    }

    void ProcessPushFightShare(ProtoBuf.IExtensible retMsg)
    {
        message.Push_Replay push = retMsg as message.Push_Replay;
        ChatChannel c = (ChatChannel)push.channel;
        // Fight shares skip the echo check that ProrcessPushChat applies.
        ChatMessageBase mess = mMessageFactory.CreatePlayerFightShareMessage(push.fromId, push.fromName, push.senderVip, push.fromGuildName,
                                                                             push.mainGeneralTemId, push.fromName, push.enemyName, push.replayId,
                                                                             push.replayFrom, push.enemyId, push.enemyMainGeneralTemId);
        if (mess != null)
        {
            AddChatMessage(c, mess);
            if(mOnPushChatMessage != null)
            {
                mOnPushChatMessage(c);
            }
        }
    }


    /// <summary>
    /// Marks the stored message behind a failed say request as PCMT_SendFail and reports it with
    /// code 0. System and fight-share messages are skipped because they are not PlayerChatMessage.
    /// </summary>
    public void OnChatSayFail(message.Chat_SayRequest say)
    {
        ChatMessageBase mess = GetChatMessage((ChatChannel)say.channel, say.clientId);
        if (mess != null && mess.mType != ChatMessageBaseType.CMBT_System && mess.mType != ChatMessageBaseType.CMBT_FightShare)
        {
            PlayerChatMessage msg = mess as PlayerChatMessage;
            msg.mStatus = PlayerChatMessageStatusType.PCMT_SendFail;
            if(mOnSendChatCb != null)
            {
                mOnSendChatCb(0, (ChatChannel)say.channel, mess);
            }
        }
    }


    /// <summary>
    /// Linear scan that returns the first message with the id, or null when there is none or the
    /// channel is unknown.
    /// </summary>
    ChatMessageBase GetChatMessage(ChatChannel c, int id)
    {
        List<ChatMessageBase> msgs = GetChannelMessages(c);
        if (msgs != null)
        {
            foreach (ChatMessageBase i in msgs)
            {
                if (i.mId == id)
                {
                    return i;
                }
            }
        }
        return null;
    }

    ChatMessageBase GetChatMessageById(int id,out ChatChannel c)
    {
        c = ChatChannel.CC_Unkonw;
        ChatMessageBase mb = null;

        // Only channel values 0, 1 and 2 are searched, in that order, and the first hit wins.
        for (int i = 0; i < 3; i++)
        {
            ChatChannel cc = (ChatChannel)i;
            mb = GetChatMessage(cc, id);
            if (mb != null)
            {
                c = cc;
                return mb;
            }
        }
        return null;
    }
}
