/*
 * Shows a text tip that fades in, stays for unShowTime seconds and then fades out over
 * alphaShowTime seconds, then tells its owner through onMessageTipShowFinishHandler. SetData
 * restarts the timer, and Update drives the fade from that timer.
 */
using UnityEngine;

public class MessageTipWindow : UIBasePane {
    public UIRichText innerText;
    public UISprite spr;
    public UIPanel panel;

    private float lastSecondCounter;
    public OnMessageTipShowFinish onMessageTipShowFinishHandler;

    public float unShowTime = 2;
    public float alphaShowTime = 1f;
    public void SetData(string contentStr) {
        innerText.text = contentStr;
        // The background grows 18 per extra text line from 68 and is capped at 86. For example, 1
        // line gives 68, and 2 or more lines give 86.
        spr.height = Mathf.Min(86, 68 + (innerText.GetTextCurrentLine() - 1) * 18);
        TweenAlpha.Begin(panel.gameObject, 1f, 1);
        lastSecondCounter = 0;
    }

    void Update() {
        if (NGUITools.GetActive(this.gameObject)) {
            lastSecondCounter += Time.deltaTime;
            if (lastSecondCounter > unShowTime) {
                TweenAlpha.Begin(panel.gameObject, alphaShowTime, 0f);
            }
            // With the defaults, the finish callback fires after 3 seconds. Resetting the counter
            // restarts the cycle if the window stays active.
            if (lastSecondCounter > unShowTime + alphaShowTime) {
                if (onMessageTipShowFinishHandler != null) {
                    onMessageTipShowFinishHandler();
                }
                lastSecondCounter = 0;
            }
        }
        else {
            // A hidden window keeps its timer at zero, so showing it again starts a full cycle.
            lastSecondCounter = 0;
        }
    }

    public delegate void OnMessageTipShowFinish();
}
