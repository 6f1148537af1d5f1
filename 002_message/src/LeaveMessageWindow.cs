/*
 * View for the message popup; SetData writes the title, hint and button texts and disables send
 * until the controller enables it on non-empty input.
 */
using UnityEngine;

public class LeaveMessageWindow : UIBasePane
{
    public UILabel tittleLabel;
    public UIInput contentInput;
    public UILabel wordNumLabel;
    public UIButton closeBtn;
    public UIButton sendBtn;
    public UILabel inputYourChatLabel;
    public UILabel chatReplyOrSendLabel;
    public GameObject illegalityLabelObj;

    public void SetData(string tittleText,string inputText,string btnText)
    {
        this.tittleLabel.text = tittleText;
        this.inputYourChatLabel.text = inputText;
        this.chatReplyOrSendLabel.text = btnText;
        this.sendBtn.isEnabled = false;
    }
}
