/*
 * Shows a single text string on its rich-text content label.
 */
using UnityEngine;

public class LabelItem : MonoBehaviour
{
    public UIRichText mContentLabel;

    public void SetData(string text)
    {
        mContentLabel.text = text;
    }

}
