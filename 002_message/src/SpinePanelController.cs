/*
 * Opens the Spine panel for the chosen index, waits for that index's duration, then calls
 * onCloseHandler. Closing the view disposes the panel's holder.
 */
using System.Collections;
using UnityEngine;

public class SpinePanelController : GameUIController
{
    public UIVoidDelegate onCloseHandler;
    public int spineIndex;

    protected override void OnOpenView()
    {
        base.OnOpenView();

        SpinePanel panel = this.GameView<SpinePanel>();
        panel.SetData(spineIndex);

        // The coroutine runs on the panel, so it ends early if the panel's object is deactivated
        // before the delay passes.
        panel.StartCoroutine(DelaySpineFinish(panel.GetDuration(spineIndex)));
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();

        SpinePanel panel = this.GameView<SpinePanel>();
        panel.Dispose();
    }

    IEnumerator DelaySpineFinish(float delay)
    {
        yield return new WaitForSeconds(delay);
        if (null != onCloseHandler)
        {
            onCloseHandler();
        }
    }
}
