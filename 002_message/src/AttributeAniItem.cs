/*
 * Shows one attribute change as rich text. The name is followed by the value in a fixed Arial
 * size-28 font tag, and the text is tinted with either the gain or the loss gradient pair set in
 * the inspector.
 */
using UnityEngine;

public class AttributeAniItem : MonoBehaviour 
{
    public UIRichText showRichText;
    public Color addGraTop;
    public Color addGraBottom;
    public Color subGraTop;
    public Color subGraBottom;

    public void SetData(string name, string value, bool isAdd)
    {
        // The isAdd flag picks the colour pair, so a call with false uses the loss colours
        // whatever the value's sign.
        if (isAdd)
        {
            this.showRichText.gradientTopColor = addGraTop;
            this.showRichText.gradientBottomColor = addGraBottom;
        }
        else
        {
            this.showRichText.gradientTopColor = subGraTop;
            this.showRichText.gradientBottomColor = subGraBottom;
        }
        this.showRichText.text = name + "<font name='Arial' size = '28'>" + value + "</font>";
    }
}
