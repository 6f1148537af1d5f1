/*
 * Shows one attribute row of an equipment wash. It colours the current value, and shows an up or
 * down sign plus an optional bracketed change from washValue. The row switches its style between
 * normal and washed.
 */
using UnityEngine;
using System;

public class WashAttribuesItem: UIStyleStateItem
{
    public UILabel nameLabel;
    public UILabel valueLabel;
    public UIRichText addLabel;
    public UISprite showSprite;
    public UIRichText  maxAddLabel;

    public Color valueMaxColor = new Color(1f, 0f, 0f);
    public Color valueColor = new Color(0.5529412f, 0.77254903f, 0.07450981f);
    public Color value0Color = new Color(1f, 0.8627451f, 0.7607843f);

    public Vector3 limitPositionLabel = new Vector3(204.30f, 7.63f, 0f);
    public Vector3 limitPostionSprite = new Vector3(396.7f, 2.2f, 0f);

    /// <summary>
    /// maxValue defaults to int.MaxValue, so the max colour appears only when a caller passes a
    /// real limit.
    /// </summary>
    public void SetData(GeneralsEffectType type, int value,string str, bool isWashed, int washValue = 0, int maxValue = int.MaxValue)
    {
        NGUITools.SetActive(showSprite.gameObject,false);
        NGUITools.SetActive(maxAddLabel.gameObject, false);

        nameLabel.text = ModuleUtility.GetGeneralEffectNameShowStr(type);
        // A value of 0 uses value0Color, a value at or above maxValue uses the red valueMaxColor,
        // and any other value uses the green valueColor.
        if (value == 0)
        {
            valueLabel.text = "+" + value.ToString();
            valueLabel.color = value0Color;
        } else if (value >= maxValue)
        {
            valueLabel.text = "+" + value.ToString();
            valueLabel.color = valueMaxColor;
        } else
        {
            valueLabel.text = "+" + value.ToString();
            valueLabel.color = valueColor;
        }

        addLabel.text = str;
        // washValue is divided by 10000 with integer division, so 25000 gives 2 and shows upSign,
        // -20000 gives -2 and shows downSign, and 9999 gives 0 and hides the sign on the next
        // lines.
        showSprite.spriteName = washValue / 10000 <= 0 ? "downSign" : "upSign";

        styleState = !isWashed ? State.normal.ToString() : State.washed.ToString();

        NGUITools.SetActive(showSprite.gameObject, washValue / 10000 != 0);

        // The bracketed change appears only when the scaled change is non-zero and str equals the
        // reach-max-level text. The labels move to fixed positions to make room for it.
        if ((washValue / 10000 != 0)
            && str.Equals(LanguageMgr.languageData.equip_reachMaxLevel))
        {
            addLabel.transform.localPosition = limitPositionLabel;
            showSprite.transform.localPosition = limitPostionSprite;

            string showStr;

            if (washValue / 10000 > 0)
            {
                showStr = string.Format("<font color='#8dc513'>（</font><font name='Arial' size='22' color='#8dc513'>+{0}</font><font color='#8dc513'>）</font>",
                    washValue / 10000);
            } else
            {
                showStr = string.Format("<font color='#ef371e'>（</font><font name='Arial' size='20' color='#ef371e'>{0}</font><font color='#ef371e'>）</font>",
                    washValue / 10000);
            }
            maxAddLabel.text = showStr;

            NGUITools.SetActive(maxAddLabel.gameObject, true);
        }
        
    }

    public enum State
    {
        normal,
        washed,
    }

    /// <summary>
    /// Tells UIStyleStateItem which enum the styleState strings come from.
    /// </summary>
    protected override Type stateType
    {
        get
        {
            return typeof(State);
        }
    }
}
