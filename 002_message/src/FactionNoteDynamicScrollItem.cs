/*
 * Renders one page of faction board messages: it sizes its pooled row list to the page, fills each
 * row's message item, and forwards head clicks to onItemHeadClick when a listener is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FactionNoteDynamicScrollItem : UIDynamicScrollItem
{
    List<Transform> chatlist = new List<Transform>();

    public UIPrefabPool poolMessageItem;
    public UIFactionNoteMessageItem.OnItemClick onItemHeadClick;

    UITable table;

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);

        int messageCount = itemArr.Count;

        poolMessageItem.SetSpawnCount<Transform>(messageCount, ref chatlist);

        for (int i = 0; i < messageCount; i++)
        {
            UIFactionNoteMessageItem item = chatlist[i].GetComponent<UIFactionNoteMessageItem>();
            UIFactionNoteMessage messageInfo = itemArr[i] as UIFactionNoteMessage;
            item.SetData(messageInfo);
            // The handler is attached only when none is set, so a reused row keeps the handler it
            // got first.
            if (item.onClickHead == null)
            {
                item.onClickHead = OnItemHeadClick;
            }
        }

        if (table == null)
        {
            table = GetComponent<UITable>();
        }
        //调整位置
        for (int i = 0; i < chatlist.Count; ++i)
        {
            // Rows are stacked 108 units apart downward, e.g. the third row (i = 2) sits at y =
            // -216.
            chatlist[i].transform.localPosition = new Vector3(0f, (float)(-108 * i), 0f);
        }
    }
    protected void OnItemHeadClick(UIFactionNoteMessage chatMessage)
    {
        if (onItemHeadClick != null)
        {
            onItemHeadClick(chatMessage);
        }
    }
}
