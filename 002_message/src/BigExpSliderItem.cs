/*
 * Shows one experience bar: the bar gets curExp as a fraction of levelUpExp, the label prints both
 * values in color markup, and an optional description label follows. The float casts keep the
 * fraction, e.g. 30 of 120 gives 0.25.
 */
using UnityEngine;

public class BigExpSliderItem : MonoBehaviour
{
    public UIProgressBar levelProBar;//等级经验进度条
    public UILabel expLabel;//经验量化文本
    public UIRichText expDescLabel;//经验量化描述文本


    public void SetData(int curExp, int levelUpExp, string desc, bool isShowDesc = true)
    {
        //进度百分比
        levelProBar.value = (float)curExp / (float)levelUpExp;
        //经验量化内容
        expLabel.text = string.Format("[fffcd3]{0}[-]/[88D52C]{1}[-]", curExp, levelUpExp);
        //经验描述语
        if (null != expDescLabel)
        {
            expDescLabel.text = desc;
            // The text is written before the label is hidden, so a hidden label still holds desc.
            NGUITools.SetActive(expDescLabel.gameObject, isShowDesc);
        }

    }
}
