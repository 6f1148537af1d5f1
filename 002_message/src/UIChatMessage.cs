/// <summary>
/// Wraps one ChatMessageBase for display and carries layout data for it. For any type but
/// CMBT_System, the constructor also keeps a PlayerChatMessage cast, so playerChatMesaage stays
/// null for system messages; content and selfness branch on that type. ChatWindow.RefreshChannel
/// writes isMultiLine after measuring, except for fight shares, which IsAlwaysOneLine treats as
/// single-line. GetRealMessage casts to a subtype and yields null on a mismatch.
/// </summary>
public class UIChatMessage
{
	public int mHeight;
    public PlayerChatMessage playerChatMesaage;
    public bool isMultiLine;
    public ChatMessageBase chatMessageBase;



	//变高的
	public UIChatMessage(ChatMessageBase chatMessage,int height):this(chatMessage)
	{
		this.mHeight = height;
	}
	//固定高
	public UIChatMessage(ChatMessageBase chatMessage)
	{
        this.chatMessageBase = chatMessage;
		if(this.chatMessageBase.mType != ChatMessageBaseType.CMBT_System)
        {
            playerChatMesaage = this.chatMessageBase as PlayerChatMessage;
        }
	}

    public T GetRealMessage<T>() where T : ChatMessageBase
    {
        return chatMessageBase as T;
    }

    public string GetMessageContent()
    {
        if (this.chatMessageBase.mType != ChatMessageBaseType.CMBT_System)
        {
            return playerChatMesaage.mInfo;
        }
        else
        {
            SystemChatMessage m = chatMessageBase as SystemChatMessage;
            return m.mInfo;
        }
    }

    public string GetPlayerName()
    {
        return "玩家名六个字";
    }

	public int height
	{
        get
        {
            return this.mHeight;
        }
	}

    public ChatMessageBaseType GetMessageType()
    {
        return chatMessageBase.mType;
    }

    public bool IsSelfMessage()
    {
        if(GetMessageType() == ChatMessageBaseType.CMBT_System)
        {
            return false;
        }
        return chatMessageBase.IsMySelfMessage();
    }

    public static int contentChangeColorNeedVip;
    public bool IsAlwaysOneLine()
    {
        return GetMessageType() == ChatMessageBaseType.CMBT_FightShare;
    }
}
