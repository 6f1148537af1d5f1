/*
 * Defines the chat message types the client shows and a factory that builds them. ChatMessageBase
 * holds an id and a type. PlayerChatMessage adds the sender's data and decides whether a message
 * is the user's own by comparing the sender id with the current user's id. Each subclass fixes the
 * type for one kind of message and may add fields. ChatMessageFactory numbers messages from its
 * own counter and chooses the subclass from the channel, the sender id and the receiver. A sender
 * id of -1 marks a system message, and a receiver id of -1 means no receiver id is known.
 */
using UnityEngine;

public class PlayerPrivateChatReciveMessage : PlayerChatMessage
{
    /// <summary>
    /// Private message from another player, created by the factory for pushed non-faction messages
    /// from other senders.
    /// </summary>
    public PlayerPrivateChatReciveMessage(int id, long sendId, string sendName, int vip_lev, string factionName, string info, GeneralsTemplate card, IUser userModule)
        : base(id, ChatMessageBaseType.CMBT_PrivateRecive, sendId, sendName, vip_lev, factionName, info, card, userModule)
    {

    }
}

public class PlayerPrivateChatSendMessage : PlayerChatMessage
{
    /// <summary>
    /// Outgoing private message. The receiver id is -1 when the factory only had a receiver name.
    /// </summary>
    public PlayerPrivateChatSendMessage(int id, long sendId, string sendName, int vip_lev, string factionName, string info, GeneralsTemplate card, IUser userModule,long recivedId,string reciveName)
        : base(id, ChatMessageBaseType.CMBT_PrivateSend, sendId,sendName,vip_lev,factionName,info,card, userModule)
    {
        mRecivedId = recivedId;
        mRecivedName = reciveName;
    }
    public long mRecivedId{get;set;}
    /// <summary>
    /// Unlike the other members this is a public field rather than a property, so any code can
    /// reassign it.
    /// </summary>
    public string mRecivedName;
}
public class PlayerPublishChatMessage : PlayerChatMessage
{
    public PlayerPublishChatMessage(int id,long sendId, string sendName, int vip_lev, string factionName, string info, GeneralsTemplate card, IUser userModule) :
        base(id, ChatMessageBaseType.CMBT_Publish,sendId,sendName,vip_lev,factionName,info,card, userModule)
    {
    }
}

public class PlayerFactionChatMessage : PlayerChatMessage
{
    public PlayerFactionChatMessage(int id, long sendId, string sendName, int vip_lev, FactionPosition pos, string factionName, string info, GeneralsTemplate card, IUser userModule) :
        base(id, ChatMessageBaseType.CMBT_Faction, sendId,sendName,vip_lev,factionName,info,card, userModule)
    {
        // Sender's faction rank, taken from the factory's guildPos argument or from the faction
        // module for messages the user sends.
        mPos = pos;
    }
    public FactionPosition mPos { get; private set; }
}

/// <summary>
/// Has no sender or user module, so it can never be the user's own message.
/// </summary>
public class SystemChatMessage : ChatMessageBase
{
    public SystemChatMessage(int id, string info)
        : base(ChatMessageBaseType.CMBT_System, id)
    {
        mInfo = info;
    }

    public string mInfo { get; private set; }

    public override bool IsMySelfMessage()
    {
        return false;
    }
}
public class PlayerFightShareMessage : PlayerChatMessage
{
    /// <summary>
    /// Passes an empty string as the text. The battle details live in their own fields, and
    /// targetCard is stored as mOwnerGenerals.
    /// </summary>
    public PlayerFightShareMessage(int id, long sendId, string sendName, int vip_lev, string factionName, GeneralsTemplate card, IUser userModule,string attackName,string beAttackName,long replayId,int replayFrom,long ownerId,GeneralsTemplate targetCard) :
        base(id,ChatMessageBaseType.CMBT_FightShare,sendId,sendName, vip_lev, factionName, string.Empty, card, userModule)
    {
        mAttackName = attackName;
        mBeAttackName = beAttackName;
        mReplayId = replayId;
        mReplayeFrom = replayFrom;
        mOwnerId = ownerId;
        mOwnerGenerals = targetCard;
    }

    public string mAttackName { get; private set; }
    public string mBeAttackName { get; private set; }
    public long mReplayId { get; private set; }
    public int mReplayeFrom { get; private set; }
    public long mOwnerId { get; private set; }
    public GeneralsTemplate mOwnerGenerals { get; private set; }
}
/// <summary>
/// Every message has a factory-assigned id and a fixed type. Subclasses decide ownership through
/// IsMySelfMessage.
/// </summary>
public abstract class ChatMessageBase
{
    public ChatMessageBase(ChatMessageBaseType type, int id)
    {
        mId = id;
        mType = type;
        // Starts as false. Other code can set it for messages the user created locally.
        mSelfSendCreate = false;
    }

    public abstract bool IsMySelfMessage();
    public int mId { get; private set; }
    public ChatMessageBaseType mType { get; private set; }
    public bool mSelfSendCreate { get; set; }
}

public class PlayerChatMessage : ChatMessageBase
{
    private IUser mUserModule;
    public PlayerChatMessage(int id, ChatMessageBaseType type, long sendId, string sendName, int vip_lev, string factionName, string info, GeneralsTemplate card, IUser userModule):
        base(type, id)
    {
        mInfo = info;
        mMainCard = card;
        mSendId = sendId;
        mSendName = sendName;
        mVipLevel = vip_lev;
        // Every player message starts in the Normal status. The setter lets other code change it
        // later.
        mStatus = PlayerChatMessageStatusType.PCMT_Normal;
        mUserModule = userModule;
        mFactionName = factionName;
    }

	public long mSendId { get; private set; }
	public string mSendName { get; private set; }
    public int mVipLevel { get; private set; }
    public string mFactionName { get; private set; }
    public GeneralsTemplate mMainCard { get; private set; }
    public string mInfo { get; private set; }
    public PlayerChatMessageStatusType mStatus { get; set; }

    /// <summary>
    /// Reads the current user's id each time it is called, so it needs a non-null user module
    /// holding user info.
    /// </summary>
    public override bool IsMySelfMessage ()
    {
        if(mUserModule.mUserInfo.mId == mSendId)
        {
            return true;
        }
        return false;
    }
}

public class ChatMessageFactory
{
    public ChatMessageFactory(IGenerals generalsModule, IUser userModule, IFaction factionModule)
    {
        mGeneralsModule = generalsModule;
        mUserModule = userModule;
        mFactionModule = factionModule;

        mId = 0;
    }

    /// <summary>
    /// Post-increment gives ids 0, 1, 2 and so on. Ids are unique only within one factory instance.
    /// </summary>
    private int GenerateMessageId()
    {
        return mId++;
    }
    /// <summary>
    /// A receiver id other than -1 always gives a private send. With -1, a non-empty name still
    /// gives a private send (id -1). Otherwise the world channel gives a public message, the
    /// faction channel a faction message, and any other channel null. Example: (CC_Faction, "hi",
    /// -1, "") gives a faction message.
    /// </summary>
    public PlayerChatMessage CreatemMySelfSendChatMessage(ChatChannel c,string info,long recivedId, string recivedName)
    {
        // Read before branching, so the user's main card must be present even for paths that fail.
        GeneralsTemplate template = mUserModule.mUserInfo.mMainGeneralsCard.mTemplate;
        if (recivedId == -1)
        {
            if (!string.IsNullOrEmpty(recivedName))
            {
                return CreatePlayerPrivateChatSendMessage(mUserModule.mUserInfo.mId, mUserModule.mUserInfo.mName, mUserModule.mUserInfo.mVipLevel, mFactionModule.mFactionName, info, template, recivedId, recivedName);
            }
            else if (c == ChatChannel.CC_World)
            {
                return CreatePlayerPublishChatMessage(mUserModule.mUserInfo.mId, mUserModule.mUserInfo.mName, mUserModule.mUserInfo.mVipLevel, mFactionModule.mFactionName, info, template);
            }
            else if (c == ChatChannel.CC_Faction)
            {
                // Own rank and faction name come from the faction module, not from arguments.
                return CreatePlayerFactionChatMessage(mUserModule.mUserInfo.mId, mUserModule.mUserInfo.mName, mUserModule.mUserInfo.mVipLevel, (FactionPosition)mFactionModule.mFactionPos,mFactionModule.mFactionName,info, template);
            }
        }
        else
        {
            return CreatePlayerPrivateChatSendMessage(mUserModule.mUserInfo.mId, mUserModule.mUserInfo.mName, mUserModule.mUserInfo.mVipLevel, mFactionModule.mFactionName, info, template, recivedId, recivedName);
        }
        return null;
    }

    /// <summary>
    /// Routes pushed messages. Sender -1 gives a system message on the world channel only. The
    /// current user's id gives a message rebuilt from their own user info on the world or faction
    /// channel. Any other sender gives a faction message on the faction channel and a private
    /// received message on every other channel, world included. Unmatched cases return null.
    /// </summary>
    public ChatMessageBase CreatePushChatInfo(ChatChannel channel, long sendId, string sendName,int send_vip_lev,string factionName, string info, int send_general_id,int guildPos)
    {
        // Looked up before branching, including for system messages, which do not use the card.
        GeneralsTemplate card = mGeneralsModule.GetGeneralsTemplate(send_general_id);

        if (sendId == -1)
        {
            if (channel == ChatChannel.CC_World)
            {
                return CreateSystemChatMessage(info);
            }
        }
        else if (sendId == mUserModule.mUserInfo.mId)
        {
            if (channel == ChatChannel.CC_World)
            {
                // For the user's own pushed messages, the name and VIP level come from local user
                // info, and the sendName and send_vip_lev arguments are ignored.
                return CreatePlayerPublishChatMessage(mUserModule.mUserInfo.mId, mUserModule.mUserInfo.mName, mUserModule.mUserInfo.mVipLevel, factionName, info, card);
            }
            else if (channel == ChatChannel.CC_Faction)
            {
                // Uses the pushed guildPos but the faction module's name rather than the
                // factionName argument.
                return CreatePlayerFactionChatMessage(mUserModule.mUserInfo.mId, mUserModule.mUserInfo.mName, mUserModule.mUserInfo.mVipLevel, (FactionPosition)guildPos, mFactionModule.mFactionName, info, card);
            }
        }
        else
        {
            if (channel == ChatChannel.CC_Faction)
            {
                return CreatePlayerFactionChatMessage(sendId, sendName, send_vip_lev, (FactionPosition)guildPos, factionName, info,card);
            }
            else
            {
                return CreatePlayerPrivateChatReciveMessage(sendId, sendName, send_vip_lev, factionName, info, card);
            }
        }
        return null;
    }

    /// <summary>
    /// Looks up two templates, the sharer's card and the replay owner's card, and always returns a
    /// message.
    /// </summary>
    public PlayerFightShareMessage CreatePlayerFightShareMessage(long sendId, string sendName, int vip_lev, string factionName, int send_card_id, string attackName,string beAttackName,long replayId,int replayFrom,long ownerId,int owner_card_id)
    {
        GeneralsTemplate card = mGeneralsModule.GetGeneralsTemplate(send_card_id);
        GeneralsTemplate ownerCard = mGeneralsModule.GetGeneralsTemplate(owner_card_id);
        return new PlayerFightShareMessage(GenerateMessageId(),sendId, sendName, vip_lev, factionName, card, mUserModule,attackName,beAttackName,replayId,replayFrom,ownerId,ownerCard);
    }
    private PlayerPrivateChatReciveMessage CreatePlayerPrivateChatReciveMessage(long sendId, string sendName, int vip_lev, string factionName, string info, GeneralsTemplate card)
    {
        return new PlayerPrivateChatReciveMessage(GenerateMessageId(), sendId, sendName, vip_lev, factionName, info, card, mUserModule);
    }
    private PlayerPrivateChatSendMessage CreatePlayerPrivateChatSendMessage(long sendId, string sendName, int vip_lev, string factionName, string info, GeneralsTemplate card, long recivedId, string reciveName)
    {
        return new PlayerPrivateChatSendMessage(GenerateMessageId(), sendId, sendName, vip_lev, factionName, info, card, mUserModule, recivedId, reciveName);
    }
    private PlayerPublishChatMessage CreatePlayerPublishChatMessage(long sendId, string sendName, int vip_lev, string factionName, string info, GeneralsTemplate card)
    {
        return new PlayerPublishChatMessage(GenerateMessageId(), sendId, sendName, vip_lev, factionName, info, card, mUserModule);
    }

    private PlayerFactionChatMessage CreatePlayerFactionChatMessage(long sendId, string sendName, int vip_lev, FactionPosition pos, string factionName, string info, GeneralsTemplate card)
    {
        return new PlayerFactionChatMessage(GenerateMessageId(), sendId, sendName, vip_lev, pos, factionName, info, card, mUserModule);
    }
    private SystemChatMessage CreateSystemChatMessage(string info)
    {
        return new SystemChatMessage(GenerateMessageId(),info);
    }
    /// <summary>
    /// Next message id. It starts at 0 and is advanced only by GenerateMessageId.
    /// </summary>
    private int mId;
    private IGenerals mGeneralsModule;
    private IUser mUserModule;
    private IFaction mFactionModule;
}
