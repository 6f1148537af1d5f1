/*
 * One page of the chat scroll that holds several message items spawned from a pool.
 * SetGameItemData spawns one item per entry, gives each its UIChatMessage, stacks them downward
 * gapHeight apart, and forwards head, report and resend clicks to the delegates ChatController
 * assigns.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChatDynamicScrollItem : UIDynamicScrollItem
{
    private List<Transform> chatlist = new List<Transform>();
    private UITable table;
    public UIPrefabPool poolMessageItem;

    public int gapHeight = 108;
    public UIChatMessageItem.OnItemClick onItemHeadClick;
    public UIChatMessageItem.OnItemClick onItemReportClick;
    public UIChatMessageItem.OnItemClick onItemResendClick;

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        int chatCount = itemArr.Count;

        // The pool resizes chatlist to the entry count, reusing items already spawned.
        poolMessageItem.SetSpawnCount<Transform>(chatCount, ref chatlist);
        for (int i = 0; i < chatCount; i++)
        {
            UIChatMessageItem messageItem = chatlist[i].GetComponent<UIChatMessageItem>();
            UIChatMessage chatMessage = itemArr[i] as UIChatMessage;
            messageItem.SetData(chatMessage);
            // Handlers are only attached when empty, so a reused pooled item keeps its first
            // binding and is not bound twice.
            if (messageItem.onClickHead == null)
            {
                messageItem.onClickHead = OnItemHeadClick;
            }
            if(messageItem.onClickReport == null)
            {
                messageItem.onClickReport = OnItemReportClick;
            }
            if (messageItem.onClickResend == null)
            {
                messageItem.onClickResend = OnItemResendClick;
            }
        }

        if (null == table)
        {
            table = GetComponent<UITable>();
        }
        for (int i = 0; i < chatlist.Count; i++)
        {
            // Example with gapHeight 108: items sit at y 0, -108 and -216.
            chatlist[i].localPosition = new Vector3(0, -gapHeight * i, 0);
        }
    }

    protected void OnItemHeadClick(UIChatMessage chatMessage)
    {
        if (onItemHeadClick != null)
        {
            onItemHeadClick(chatMessage);
        }
    }

    protected void OnItemReportClick(UIChatMessage chatMessage)
    {
        if (onItemReportClick != null)
        {
            onItemReportClick(chatMessage);
        }
    }
    protected void OnItemResendClick(UIChatMessage chatMessage)
    {
        if (onItemResendClick != null)
        {
            onItemResendClick(chatMessage);
        }
    }
}
