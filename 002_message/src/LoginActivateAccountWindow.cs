/*
 * Holds the dialog's widget references; SetData writes the title, rich-text content and button
 * caption, then disables the submit button and empties the input so each opening starts blank.
 */
using UnityEngine;

public class LoginActivateAccountWindow : UIBasePane
{
    public UILabel tittleLabel;
    public UIRichText contentRichText;
    public UIInput activateNumInput;
    public UIButton closeBtn;
    public UIButton activateBtn;
    public UILabel btnLabel;

    public void SetData(string tittleText, string contentText, string btnText)
    {
        tittleLabel.text = tittleText;
        contentRichText.text = contentText;
        btnLabel.text = btnText;
        activateBtn.isEnabled = false;
        activateNumInput.value = string.Empty;
    }
}
