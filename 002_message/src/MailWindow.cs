/*
 * Mail list pane that shows an empty-state object when there is no mail, and passes the three row
 * callbacks and the data on to its scrolling list component.
 */
using System.Collections;
using UnityEngine;
using LitJson;

public class MailWindow : UIBasePane
{
    public UISelectOneComp menuComp;
    public MailDynamicScrollComp scrollComp;
    public GameObject haveNoMailObj;
    
    public void SetData(ArrayList dataSource, MailItem.OnReplyBtnClick onReplyBtnClickHandler, MailItem.OnAgreeOrRefuse onAgreeOrRefuseHanlder, MailItem.OnCheckBtnClick onCheckBtnClickHandler)
    {
        // The empty-state object shows for a null list as well as for an empty one.
        NGUITools.SetActive(haveNoMailObj, null == dataSource || dataSource.Count == 0);
        scrollComp.onReplyBtnClickHandler = onReplyBtnClickHandler;
        scrollComp.onAgreeOrRefuseHanlder = onAgreeOrRefuseHanlder;
        scrollComp.onCheckBtnClickHandler = onCheckBtnClickHandler;
        scrollComp.SetGameItemData(dataSource);
    }

    public void Dispose(MailItem.OnReplyBtnClick onReplyBtnClickHandler, MailItem.OnAgreeOrRefuse onAgreeOrRefuseHanlder, MailItem.OnCheckBtnClick onCheckBtnClickHandler)
    {
        // The given delegates are subtracted before the scroll component is asked to release its
        // rows.
        scrollComp.onReplyBtnClickHandler -= onReplyBtnClickHandler;
        scrollComp.onAgreeOrRefuseHanlder -= onAgreeOrRefuseHanlder;
        scrollComp.Dispose(onReplyBtnClickHandler, onAgreeOrRefuseHanlder, onCheckBtnClickHandler);
    }

}
