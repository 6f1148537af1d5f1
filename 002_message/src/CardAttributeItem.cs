/*
 * Displays one card attribute as a name and value pair. It uses a single rich text component if
 * one is wired, and two separate labels otherwise. It can also show a background and an icon, and
 * keeps the last values passed in for later reads.
 */
using UnityEngine;

public class CardAttributeItem : MonoBehaviour 
{
    public UIRichText showRichText;
    public UILabel attributeName;
    public UILabel attributeValue;
    public UISprite attrIcon;
    public UISprite bg;

    private string mName;
    public string nameString
    {
        get { return mName; }
    }

    private string mValue;
    public string valueString
    {
        get { return mValue; }
    }

    private string mIconName;
    public string iconName
    {
        get { return mIconName; }
    }

    public void SetData(string name, string value, bool showBg = false, string attrIconSpriteName = "")
    {
        mName = name;
        mValue = value;
        mIconName = attrIconSpriteName;
        // With a rich text component the two labels are ignored; without one, both labels are
        // written and are expected to be assigned.
        if (this.showRichText != null)
        {
            this.showRichText.text = name + "<font name='Arial'>" + value + "</font>";   
        } 
        else
        {
            this.attributeName.text = name;
            this.attributeValue.text = value;      
        }
        if (bg != null)
        {
            NGUITools.SetActive(bg.gameObject, showBg);
        }

        // An empty sprite name leaves the icon showing its previous sprite, though iconName still
        // records the empty string.
        if (attrIcon != null && attrIconSpriteName != string.Empty)
        {
            attrIcon.spriteName = attrIconSpriteName;
        }
    }
}
