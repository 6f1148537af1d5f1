/*
 * Wraps one faction board message with the row height and multi-line flag the board needs, and
 * exposes its text, sender name, self flag and position title.
 */
using UnityEngine;

public class UIFactionNoteMessage
{
    public int mHeight;
    public bool isMultiLine = false;
    public FactionLeaveMessage mNoteMessage;

    public UIFactionNoteMessage(FactionLeaveMessage noteMessage, int height)
    {
        mNoteMessage = noteMessage;
        mHeight = height;
    }

    /// <summary>
    /// Returns null when the stored message is not a T.
    /// </summary>
    public T GetRealMessage<T>() where T : FactionLeaveMessage
    {
        return mNoteMessage as T;
    }

    public string GetMessageContent()
    {
        return mNoteMessage.mInfo;
    }

    public string GetPlayerName()
    {
        return mNoteMessage.mName;
    }
    //获取职位名
    public string GetPositionName()
    {
        // Only leader and vice leader get a title; every other position returns an empty string.
        if (mNoteMessage.mPosition == FactionPosition.FP_Leader)
        {
            return LanguageMgr.languageData.faction_leader;
        }
        else if (mNoteMessage.mPosition == FactionPosition.FP_ViceLeader)
        {
            return LanguageMgr.languageData.faction_ViceLeader;
        }
        return string.Empty;
    }
    public int height
    {
        get
        {
            return mHeight;
        }
    }

    public bool IsSelfMessage()
    {
        return mNoteMessage.mIsSelfSay;
    }
}
