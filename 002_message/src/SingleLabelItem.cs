using UnityEngine;

/// <summary>
/// One line of text in a list; highlighted lines show their mark.
/// </summary>
public class SingleLabelItem : MonoBehaviour
{
    public UILabel label;
    public GameObject highlight;

    public void SetData(string text, bool highlighted)
    {
        label.text = text;
        if (highlight != null)
        {
            NGUITools.SetActive(highlight, highlighted);
        }
    }
}
