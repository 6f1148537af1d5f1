/*
 * Drives one attribute row in an upgrade view: a name, the current value, the value after the
 * upgrade, and a rich-text note showing the per-level gain. SetData fills all four labels and
 * works out the gain from the two value strings. RefreshData updates only the two value labels, so
 * the gain note keeps whatever SetData last wrote. The AttrType, CurValue and AfterValue
 * properties only hold values for callers; neither SetData nor RefreshData reads or writes them.
 */
using UnityEngine;

public class ChangerItem : MonoBehaviour
{
    /// <summary>
    /// 属性名称
    /// </summary>
    public UILabel nameLabel;
    /// <summary>
    /// 属性数值
    /// </summary>
    public UILabel valueLabel;
    /// <summary>
    /// 提升后属性数值
    /// </summary>
    public UILabel afterValueLable;
    /// <summary>
    /// (每级+2)
    /// </summary>
    public UIRichText descLable;
    /// <summary>
    /// 加
    /// </summary>
    public UISprite addSprite;

    private GeneralsEffectType mAttrType;
    /// <summary>
    /// 当前值
    /// </summary>
    private float mCurValue;
    /// <summary>
    /// 升级后的值
    /// </summary>
    private float mAfterValue;

    public GeneralsEffectType AttrType
    {
        set { mAttrType = value; }
        get { return mAttrType; }
    }

    public float CurValue
    {
        set { mCurValue = value; }
        get { return mCurValue; }
    }

    public float AfterValue
    {
        set { mAfterValue = value; }
        get { return mAfterValue; }
    }

    /// <summary>
    /// 属性值的刷新
    /// </summary>
    /// <param name="name">属性名</param>
    /// <param name="curValue">当前属性值</param>
    /// <param name="afterValue">升级后的属性值</param>
    public void SetData(string name, string curValue, string afterValue)
    {
        nameLabel.text       = name;
        valueLabel.text      = curValue.ToString();
        afterValueLable.text = afterValue.ToString();
        // The gain is afterValue minus curValue after int.Parse on both strings, so both must be
        // plain integer text or the parse throws FormatException; for example "10" and "12" give
        // "+2" inside the Arial size-20 font tag.
        descLable.text       = string.Format("（" + LanguageMgr.languageData.equip_everyLevel + "<font name='Arial' size='20'>+{0}</font>）", (int.Parse(afterValue) - int.Parse(curValue)));
    }

    public void RefreshData(string curValue,string afterValue)
    {
        // The gain note is left untouched here, so a caller that changes the step between values
        // must call SetData instead.
        valueLabel.text = curValue.ToString();
        afterValueLable.text = afterValue.ToString();
    }
}
