/*
 * Speech bubble shown over a board grid cell during match stories. Show is a coroutine: it sizes
 * the background to the text, starts a typewriter effect and places the bubble at a screen point.
 * It then waits until the mask is clicked or the typing time plus an extra delay has passed. Hide
 * removes the click handler and deactivates the bubble.
 */
using UnityEngine;
using System.Collections;

public class MatchStoryBubble : MonoBehaviour
{
    const int MinTextWidth = 100;
    const int MinTextHeight = 99;
    const int MaxTextWidth = 358;
    const int CharsPerSecond = 20;
    const int UISpecHeight = 640;

    public UISprite dialogueBgSprite;
    public UISprite arrowSprite;
    public UIRichText dialogueLabel;
    public BoxCollider mask;

    UIRichTextTypeWriterEffect typeWiterEffect;

    bool mFinish;

    public IEnumerator Show(Vector3 diaScreenPos, string text, float delay)
    {
        this.gameObject.SetActive(true);
        if (typeWiterEffect == null)
        {
            typeWiterEffect = dialogueLabel.GetComponent<UIRichTextTypeWriterEffect>();
        }

        // A click on the mask ends the wait on the next frame, even while the text is still
        // typing.
        UIEventListener.Get(mask.gameObject).onClick = go =>
        {
            mFinish = true;
        };

        dialogueLabel.maxWidth = MaxTextWidth;
        dialogueLabel.text = text;
        DialogueLayOut();
        typeWiterEffect.charsPerSecond = CharsPerSecond;
        typeWiterEffect.Play();


        Vector3 worldPosOfDialogueBg = UICamera.mainCamera.ScreenToWorldPoint(diaScreenPos);
        Vector3 locPosOffDialogueBg = this.transform.worldToLocalMatrix.MultiplyPoint(worldPosOfDialogueBg);
        // The background is lifted half its own height above the target point and given z -100.
        dialogueBgSprite.transform.localPosition = new Vector3(locPosOffDialogueBg.x, locPosOffDialogueBg.y + (dialogueBgSprite.height * 0.5f), -100);

        mFinish = false;
        float time = 0;
        // E.g. 40 characters of HTML text at 20 per second plus a 1 second delay gives a 3 second
        // wait.
        float duration = delay + getWriteEffectTime();
        while (!mFinish)
        {
            yield return null;
            time += Time.deltaTime;
            if (time >= duration)
            {
                mFinish = true;
            }
        }
    }

    public void Hide()
    {
        UIEventListener.Get(mask.gameObject).onClick = null;
        this.gameObject.SetActive(false);
    }

    void DialogueLayOut()
    {
        // Width is text width plus 50. Height is text height plus 20 but never below 99, e.g. 100
        // gives 120, and the arrow sits just inside the lower half.
        dialogueBgSprite.width = dialogueLabel.GetTextWidth() + 50;
        dialogueBgSprite.height = Mathf.Max(MinTextHeight, dialogueLabel.GetTextHeight() + 20);
        arrowSprite.transform.localPosition = new Vector3(0, (dialogueBgSprite.height / 2 - 2) * -1);
    }

    float getWriteEffectTime()
    {
        // The wait is the length of the label's HTML text divided by the typing speed.
        string htmlString = dialogueLabel.GetHtmlText();

        return htmlString.Length * 1f / CharsPerSecond;
    }
}
