using UnityEngine;

public class LevelItem : MonoBehaviour
{
    /// <summary>
    /// 加
    /// </summary>
    public UISprite addSprite;
    /// <summary>
    /// 等级
    /// </summary>
    public UILabel valueLabel;
    /// <summary>
    /// 升级级
    /// </summary>
    public UILabel upValueLable;
    /// <summary>
    /// 属性名
    /// </summary>
    public UILabel nameLable;

    /// <summary>
    /// Shows the level and the next level, e.g. 4 shows "LV.4" and "LV.5"; no cap is applied here.
    /// </summary>
    public void SetData(string name, int value)
    {
        nameLable.text = name;
        valueLabel.text = "LV." + value;
        upValueLable.text = "LV." + (value + 1);
    }
}
