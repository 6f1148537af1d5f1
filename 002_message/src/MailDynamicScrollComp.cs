/// <summary>
/// Dynamic scroll list for mail rows. It hands the three row button handlers to each
/// MailDynamicScrollItem before calling the base method. On Dispose it detaches its stored handlers
/// from every item, then disposes it.
/// </summary>
public class MailDynamicScrollComp :UIDynamicScorllComp
{
    public MailItem.OnReplyBtnClick onReplyBtnClickHandler;
    public MailItem.OnAgreeOrRefuse onAgreeOrRefuseHanlder;
    public MailItem.OnCheckBtnClick onCheckBtnClickHandler;

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        MailDynamicScrollItem tItem = item as MailDynamicScrollItem;
        tItem.onReplyBtnClickHandler = onReplyBtnClickHandler;
        tItem.onAgreeOrRefuseHanlder = onAgreeOrRefuseHanlder;
        tItem.onCheckBtnClickHandler = onCheckBtnClickHandler;
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }

    /// <summary>
    /// The parameters shadow the fields: the -= lines use the stored fields through this, and the
    /// caller's arguments go only to each item's Dispose.
    /// </summary>
    public void Dispose(MailItem.OnReplyBtnClick onReplyBtnClickHandler, MailItem.OnAgreeOrRefuse onAgreeOrRefuseHanlder, MailItem.OnCheckBtnClick onCheckBtnClickHandler)
    {
        for (int i = 0; i < this.dynamicItems.Length; i++)
        {
            MailDynamicScrollItem tItem = this.dynamicItems[i] as MailDynamicScrollItem;
            tItem.onReplyBtnClickHandler -= this.onReplyBtnClickHandler;
            tItem.onAgreeOrRefuseHanlder -= this.onAgreeOrRefuseHanlder;
            tItem.onCheckBtnClickHandler -= this.onCheckBtnClickHandler;
            tItem.Dispose(onReplyBtnClickHandler, onAgreeOrRefuseHanlder, onCheckBtnClickHandler);
        }
    }
}
