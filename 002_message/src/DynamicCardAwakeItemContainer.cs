/// <summary>
/// Before the base class places a CardAwakeInfoItem at a page index, this hands it the window's
/// callbacks, so a pooled item reused for another card reports through the current handlers. The
/// three broadcast methods act on the first two entries of dynamicItems and no others. They reset
/// the skill scroll views, replay the equipment refresh, and recolor the awakening cost. The
/// selectIndex setter only stores the value.
/// </summary>
public class DynamicCardAwakeItemContainer : UIDynamicScorllComp
{
    private int mSelectIndex;
    public CardAwakeInfoItem.OnCardAwakeHandler onCardAwakeHandler;
    public CardAwakeInfoItem.OnPrepareForPutOnEquipHandler onPrepareForPutOnEquipHandler;
    public UIGestureDirection.ShowDirection onShowDirectionHandler;
    public CardAwakeInfoItem.GetUserInfo getUserInfo;
    public AwakeStuffItem.OnClickItem onClickAwakeStuffItem;

    public int selectIndex
    {
        set { mSelectIndex = value; }
    }

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        var elementScript = item as CardAwakeInfoItem;
        elementScript.getUserInfo = getUserInfo;
        elementScript.onClickAwakeStuffItem = onClickAwakeStuffItem;
        elementScript.onPrepareForPutOnEquipHandler = onPrepareForPutOnEquipHandler;
        elementScript.onCardAwakeHandler = onCardAwakeHandler;
        elementScript.onShowDirectionHandler = onShowDirectionHandler;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }

    public  void ResetItemHandler()
    {
        for (var i = 0; i < 2; i++)
        {
            var elementScript = dynamicItems[i] as CardAwakeInfoItem;
            elementScript.awakeSkillInfosItem.ResetSkillScrollView();
        }
    }

    public void OnEquipChangeHandler(System.Collections.Generic.List<AttrShowAddValue> attrs)
    {
        for (var i = 0; i < 2; i++)
        {
            var elementScript = dynamicItems[i] as CardAwakeInfoItem;
            elementScript.OnSetEquipRefresh(attrs);
        }
    }

    public void ResetAwakeCoin()
    {
        for (var i = 0; i < 2; i++)
        {
            var elementScript = dynamicItems[i] as CardAwakeInfoItem;
            elementScript.ResetAwakeCoin();
        }
    }
}
