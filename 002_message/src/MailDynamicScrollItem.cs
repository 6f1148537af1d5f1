/*
 * Holds one page of mail rows in a dynamic scroll list. SetGameItemData sizes a pooled MailItem
 * list to the page's entries, fills each row with its Mail and this item's handlers, then
 * repositions the grid. Dispose detaches those handlers from every row and disposes it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class MailDynamicScrollItem : UIDynamicScrollItem {
    public UIGridPlusComp grid;
    public UIPrefabPool prefabPool;

    public MailItem.OnReplyBtnClick onReplyBtnClickHandler;
    public MailItem.OnAgreeOrRefuse onAgreeOrRefuseHanlder;
    public MailItem.OnCheckBtnClick onCheckBtnClickHandler;

    List<MailItem> mailItems = new List<MailItem>();
    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        prefabPool.SetSpawnCount(itemArr.Count, ref mailItems);
        Mail tMail;
        for (int i = 0; i < itemArr.Count; i++)
        {
            tMail = itemArr[i] as Mail;
            mailItems[i].SetData(tMail);
            // Plain assignment replaces the delegates on a reused pooled row instead of adding to
            // them, so one click calls each handler once.
            mailItems[i].onReplyBtnClickHandler = onReplyBtnClickHandler;
            mailItems[i].onAgreeOrRefuseHanlder = onAgreeOrRefuseHanlder;
            mailItems[i].onCheckBtnClickHandler = onCheckBtnClickHandler;
        }
        grid.Reposition();
    }

    public void Dispose(MailItem.OnReplyBtnClick onReplyBtnClickHandler, MailItem.OnAgreeOrRefuse onAgreeOrRefuseHanlder, MailItem.OnCheckBtnClick onCheckBtnClickHandler)
    {
        for (int i = 0; i < this.mailItems.Count; i++)
        {
            mailItems[i].onReplyBtnClickHandler -= this.onReplyBtnClickHandler;
            mailItems[i].onAgreeOrRefuseHanlder -= this.onAgreeOrRefuseHanlder;
            mailItems[i].onCheckBtnClickHandler -= this.onCheckBtnClickHandler;
            mailItems[i].Dispose();
        }
    }
}
