/*
 * Shell of the general-preview popup. It hands the sorted generals and the click handler to its
 * dynamic list container and exposes the close button. SetData replaces the handler and Dispose
 * removes it again.
 */
using UnityEngine;
using System.Collections;

public class GeneralPreviewWindow : UIBasePane
{
    public DynamicGeneralPreviewItemContainer container;
    public UIButton closeBtn;

    public void SetData(ArrayList arr,RefreshGeneralCardItem.OnClickItemHandler onClickItemHandler)
    {
        container.onClickItemHandler = onClickItemHandler;
        container.SetGameItemData(arr);
    }

    public void Dispose(RefreshGeneralCardItem.OnClickItemHandler onClickItemHandler)
    {
        // SetData assigned this same delegate with "=", so removing it leaves the container with
        // no handler.
        container.onClickItemHandler -= onClickItemHandler;
    }

}
