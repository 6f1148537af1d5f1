/*
 * Reveals the child widgets of a UIRichText one at a time. Play hides them all, then starts the
 * first. Labels are typed out by an NGUI TypewriterEffect, and other widgets are shown at once.
 * Each completion advances the shared index and starts the next widget, so the chain continues
 * through callbacks. After the last widget, the onFinished listeners run. Play must come first,
 * because it fills widgets.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(UIRichText))]
public class UIRichTextTypeWriterEffect : MonoBehaviour  {
    private UIRichText richText;

    private int index;

    private UIWidget[] widgets;
    public int charsPerSecond = 20;

    private TypewriterEffect te;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    public void Play()
    {
        if (null == richText)
        {
            richText = GetComponent<UIRichText>();
        }

        widgets = richText.GetComponentsInChildren<UIWidget>();

        int len = widgets.Length;
        for (int i = 0; i < len; i++)
        {
            NGUITools.SetActive(widgets[i].gameObject, false);
        }

        index = 0;
        // With no child widgets nothing starts, so onFinished is never executed.
        if (0 != len)
        {
            AddComponentToPlay(widgets, index);
        }
    }

    private void AddComponentToPlay(UIWidget[] widgets, int index)
    {
        UIWidget widget = widgets[index];
        if (widget is UILabel)
        {
            te = NGUITools.AddMissingComponent<TypewriterEffect>(widget.gameObject);
            te.charsPerSecond = charsPerSecond;
        }
        else
        {
            te = null;
            NGUITools.SetActive(widget.gameObject, true);
            // A non-label widget completes synchronously, so a run of non-labels nests calls to
            // the next widget.
            TypeWriteEffectComplete();
            return;
        }

        NGUITools.SetActive(widget.gameObject, true);

        // The callback is hooked before the reset and first Update, so the label's finish advances
        // this chain.
        EventDelegate.Set(te.onFinished, TypeWriteEffectComplete);
        te.ResetToBeginning();
        te.Update();
    }

    void TypeWriteEffectComplete()
    {
        if (null != te)
        {
            // Unhooking here keeps an earlier label's effect from advancing the index again.
            EventDelegate.Remove(te.onFinished, TypeWriteEffectComplete);
        }

        index++;
        if (index < widgets.Length)
        {
            AddComponentToPlay(widgets, index);
        }
        else
        {
            // Listeners are told once the last part has been revealed.
            EventDelegate.Execute(onFinished);
        }
    }

    /// <summary>
    /// TypewriterEffect components are added only as each label is reached. Before Play the sum is
    /// 0, and during play it can cover only part of the text.
    /// </summary>
    public float TotalTime
    {
        get
        {
            float totalTime = 0f;
            if(null != widgets)
            {
                for(int i = 0; i < widgets.Length; ++i)
                {
                    TypewriterEffect te = widgets[i].GetComponent<TypewriterEffect>();
                    if(null != te)
                    {
                        totalTime += te.TotalTime;
                    }
                }
            }
            return totalTime;
        }
    }
}
