/*
 * Chat scroll table whose bound for each entry is the height stored on its UIChatMessage; index
 * assignment is left to the base class.
 */
using UnityEngine;

public class ChatDynamicScroll : UIDynamicTableScroll
{

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }

    public override int GetItemBoundValue(object data)
    {
        UIChatMessage uiChatMessage = data as UIChatMessage;
        return uiChatMessage.height;
    }
}
