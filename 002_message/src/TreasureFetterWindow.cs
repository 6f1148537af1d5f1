/*
 * Spawns the fetter item, gives it the data handler and the quality, and routes the close button
 * to the controller's close handler. Dispose removes both handlers when the controller closes the
 * view.
 */
using UnityEngine;

public class TreasureFetterWindow : UIBasePane
{
    public UIPrefabPool fetterPool;
    private TreasureFetterItem fetterItem;
    public UIButton closeBtn;

    public delegate void CloseHandler();
    private CloseHandler onClickCloseBtnHandler;

    public void SetData(TreasureFetterItem.GetFetterInfoHandler onGetFetterInfoHandler, CloseHandler closeHandler, int qua)
    {
        fetterItem = fetterPool.SetSpawnCount<TreasureFetterItem>();
        fetterItem.onGetFetterInfoHandler = onGetFetterInfoHandler;
        fetterItem.SetData(qua);

        onClickCloseBtnHandler = closeHandler;
        EventDelegate.Set(closeBtn.onClick, OnClickCloseBtn);
    }


    public void Dispose(TreasureFetterItem.GetFetterInfoHandler onGetFetterInfoHandler, CloseHandler closeHandler)
    {
        fetterItem.onGetFetterInfoHandler -= onGetFetterInfoHandler;
        onClickCloseBtnHandler -= closeHandler;
    }

    void OnClickCloseBtn()
    {
        // This null check covers a click that arrives after Dispose has removed the handler.
        if (onClickCloseBtnHandler != null)
        {
            onClickCloseBtnHandler();
        }
    }
}
