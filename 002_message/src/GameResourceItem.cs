/*
 * Shows one resource amount with an optional "+" prefix, coloring the label to show whether the
 * player owns enough. The second SetData also swaps the icon sprite for the currency type and can
 * show a disabled color. Both overloads store the amount that the value property returns.
 */
using UnityEngine;

/// <summary>
/// 游戏中的资源（金币、水晶、钻石等等，红色表示资源不足）
/// </summary>
public class GameResourceItem : MonoBehaviour
{
    public UILabel resValueLabel;    //资源值
    public Color poolColor = Color.red;
    public Color normalColor = new Color(250 / 255.0f, 0.956f, 0.752f);
    public Color disableColor = Color.white;
    private UISprite iconSprite;
    public bool showAdd;
    public bool showPoolColor;
    private int mValue;
    private CurrencyType mPayType;

    /// <summary>
    /// 设置资源数值
    /// </summary> 
    public void SetData(int value, int realResValue = -1)
    {
        mValue = value;
        resValueLabel.text = showAdd ? "+" + value : value.ToString();

        // With the default realResValue of -1 the color changes only when showPoolColor is set,
        // and in that case -1 >= value is false for any value of 0 or more, so the pool color is
        // shown.
        if (showPoolColor || realResValue > -1)
        {
            // Example: value 100 and realResValue 80 give poolColor, which is red by default;
            // realResValue 100 or more gives normalColor.
            resValueLabel.color = realResValue >= value ? normalColor : poolColor;
        }
    }

    public int value { get { return mValue; } }

    public void SetData(int value, CurrencyType payType, int realResValue = -1, bool enable = true)
    {
        mValue = value;
        resValueLabel.text = showAdd ? "+" + value : value.ToString();
        SetResourceType(payType, enable);
        if (showPoolColor)
        {
            // A disabled item always uses disableColor; otherwise it uses the same
            // owned-versus-needed test as the other overload.
            resValueLabel.color = enable ? (realResValue >= value ? normalColor : poolColor) : disableColor;
        }
        else
        {
            // Without showPoolColor, the owned amount is ignored and only the enable flag picks
            // the color.
            resValueLabel.color = enable ? normalColor : disableColor;
        }

    }

    /// <summary>
    /// 虽然是支付类型，但是支付类型同时也是资源的优先支付类型，所以共用此枚举
    /// </summary>
    private void SetResourceType(CurrencyType payType, bool enable)
    {
        if (null == iconSprite)
        {
            // The sprite is looked up once on this GameObject and cached for later calls.
            iconSprite = GetComponent<UISprite>();
        }

        switch (payType)
        {
            case CurrencyType.CT_Diamond:
                iconSprite.spriteName = enable ? "cash" : "cash";
                break;
            case CurrencyType.CT_Money:
                iconSprite.spriteName = enable ? "moneyIcon" : "moneyIcon";
                break;
            case CurrencyType.CT_SoulRade:
                iconSprite.spriteName = enable ? "soulJadeIcon" : "soulJadeIcon";
                break;
            case CurrencyType.CT_Honor:
                iconSprite.spriteName = enable ? "shengwang" : "shengwang";
                break;
            case CurrencyType.CT_GodSoul:
                iconSprite.spriteName = enable ? "shenhun" : "shenhun";
                break;
            // An unknown currency type leaves the current sprite name unchanged.
            default:
                break;
        }

        // Resizes the sprite to the native size of the newly named image.
        iconSprite.MakePixelPerfect();
    }
}
