/*
 * Fills a two-label row with an attribute or level change. The label shows the localized effect
 * name and text such as "5>8", "Lv.3>Lv.4" or "Lv.3".
 */
using System;
using Spark;
using UnityEngine;


public class ReforceChangeItem : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel contentLabel;

    public void SetData(EquipShowAttrValue info)
    {
        nameLabel.text = ModuleUtility.GetGeneralEffectNameShowStr(info.mAttrType);
        // The current and after values are joined by ">"; for example, 120 and 150 show as
        // "120>150".
        contentLabel.text = String.Format("{0}>{1}", info.mCurValue, info.mAfterValue);
    }

    public void SetData(GeneralsEffectType type,string content)
    {
        nameLabel.text = ModuleUtility.GetGeneralEffectNameShowStr(type);
        contentLabel.text = content;
    }

    public void SetLevelData(string name, int curLevel, int afterLevel)
    {
        nameLabel.text = name;
        contentLabel.text = String.Format("Lv.{0}>Lv.{1}", curLevel, afterLevel);
    }

    public void SetLevelData(string name, int level)
    {
        nameLabel.text = name;
        contentLabel.text = String.Format("Lv.{0}", level);
    }
}
