/*
 * A selectable language entry that shows its sign sprite only while selected. zh_CN is 0 and the
 * other values are set explicitly, so 1 and 2 have no name.
 */
using UnityEngine;

public class LanguageSelectItem : UISelectItem
{
    public LangType langType;
    public GameObject signSprite;

    protected override void OnSelecedHandler(bool select)
    {
        base.OnSelecedHandler(select);
        NGUITools.SetActive(this.signSprite, select);
    }

    public enum LangType
    {
        zh_CN,
        vi_VN = 3,
        th_TH = 4,
        en = 5,
    }
}
