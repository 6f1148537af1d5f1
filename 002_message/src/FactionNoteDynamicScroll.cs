/*
 * Sizes each dynamic scroll entry by the height of its message; every data object passed in must
 * be a UIFactionNoteMessage.
 */
using UnityEngine;

public class FactionNoteDynamicScroll : UIDynamicTableScroll
{
    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }

    public override int GetItemBoundValue(object data)
    {
        UIFactionNoteMessage message = data as UIFactionNoteMessage;
        return message.height;
    }
}
