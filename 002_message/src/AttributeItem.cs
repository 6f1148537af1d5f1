/*
 * Fills a name label and a value label for one attribute row, with an optional plus sign before
 * the value; the subclass also sets an icon sprite. AttrType and AttrValue are only stored and are
 * not used for the text shown.
 */
using UnityEngine;
public class AttributeItem : MonoBehaviour
{
    public bool showAdd;

    public UILabel nameLabel;
    public UILabel valueLabel;

    private GeneralsEffectType mAttrType;
    public GeneralsEffectType AttrType
    {
        get { return mAttrType; }
        set { mAttrType = value; }
    }

    private float mAttrValue;
    public float AttrValue
    {
        get { return mAttrValue; }
        set { mAttrValue = value; }
    }

    public void SetData( string name, string value)
    {
        nameLabel.text = name;
        // With showAdd set, "5" is shown as "+5"; RefreshValue applies the same rule and leaves
        // the name alone.
        valueLabel.text = showAdd ? "+" + value : value;
    }
    public void RefreshValue(string value)
    {
        valueLabel.text = showAdd ? "+" + value : value;
    }
}

public class AttributeItemChild:AttributeItem
{
    public UISprite icon;

    public void SetData(string name, string value, string iconName)
    {
        nameLabel.text = name;
        valueLabel.text = showAdd ? "+" + value : value;
        icon.spriteName = iconName.ToString();
    }
}
