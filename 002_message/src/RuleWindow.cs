/*
 * Rule text view; SetData writes the title and content and resets the scroll view's position.
 */
using UnityEngine;

public class RuleWindow : UIBasePane
{
    public UILabel titleLabel;
    public UILabel contentLabel;
    public UIButton closeBt;
    public UIScrollView scrollView;

    public void SetData(string title,string content)
    {
        this.titleLabel.text = title;
        this.contentLabel.text = content;
        this.scrollView.ResetPosition();
    }
}
