/*
 * Holds the widgets of the confirmation dialog and fills them from one SetData call, which picks
 * the panel depth, the visible cancel-style button, the body alignment, the button labels, the top
 * title and the visibility of the force-close button.
 */
using UnityEngine;

public class ContainerConfirmBoxWindow :UIBasePane
{
    public enum windowDepthState
    {
        normal,
        toppest
    }

    public UILabel topTitle;
    public UIButton confirmBt;
    public UIButton cancleBt;
    public UIButton useBt;
    public UIButton forceCloseBt;
    public UIRichText innerTitleLabel;
    public UIRichText contentLabel;
    public UIGridPlusComp grid;
    public UIRichText confirmLabel;
    public UIRichText cancleLabel;
    public UIRichText useLabel;
    public Vector3 hasInnerTitlePos;
    public Vector3 noInnerTitlePos;
    public UIPanel mainPanel;
    windowDepthState depthState;

    public void SetData( string innerTitle , string contentStr , bool showCancle , string confirmString , string cancleString , bool showForceCloseBt, bool cancleUseWarnButtonStyle , bool isNormalDepth = true , UIRichText.Direction innerTitleLabelAlign = UIRichText.Direction.Center, bool forceContentCenter = false , string topTitleStr = "")
    {

        // The non-normal case gives the panel a higher depth than the normal one; minDepth is kept
        // equal to whichever depth was chosen.
        if (isNormalDepth)
        {
            mainPanel.depth = 52;
        }
        else
        {
            mainPanel.depth = 120;
        }
        minDepth = mainPanel.depth;

        innerTitleLabel.text = innerTitle;
        innerTitleLabel.align = innerTitleLabelAlign;
        contentLabel.text = contentStr;
        // When showCancle is true, exactly one of the two cancel buttons is shown, chosen by the
        // warn-style flag; when it is false, both are hidden.
        NGUITools.SetActive(cancleBt.gameObject , showCancle && cancleUseWarnButtonStyle);
        NGUITools.SetActive(useBt.gameObject , showCancle && !cancleUseWarnButtonStyle);
        grid.repositionNow = true;

        if (forceContentCenter) 
        {
            contentLabel.align = UIRichText.Direction.Center;
        }
        else
        {
            // The text is assigned before this check so the line count reflects the new content: a
            // single line is centered, two or more lines are left-aligned.
            int curLines = contentLabel.GetTextCurrentLine();
            if (curLines == 1)
            {
                contentLabel.align = UIRichText.Direction.Center;
            }
            else
            {
                contentLabel.align = UIRichText.Direction.Left;
            }
        }
        

        // An empty string leaves the label as it was after the previous call.
        if (!string.IsNullOrEmpty(confirmString))
        {
            confirmLabel.text = confirmString;
        }

        // Both cancel-style buttons get the same label, so switching styles between calls keeps
        // the text consistent.
        if (!string.IsNullOrEmpty(cancleString))
        {
            cancleLabel.text = cancleString;
            useLabel.text = cancleString;
        }

        // An empty top title falls back to the localized default dialog title.
        if (!string.IsNullOrEmpty(topTitleStr))
        {
            topTitle.text = topTitleStr;
        }
        else
        {
            topTitle.text = LanguageMgr.languageData.confirmBox_title;
        }

        NGUITools.SetActive(forceCloseBt.gameObject , showForceCloseBt);
    }
}
