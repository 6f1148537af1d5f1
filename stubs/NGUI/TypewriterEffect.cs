// Replaces NGUI: TypewriterEffect, shows a label's text a few characters at a time, then runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
    public static TypewriterEffect current;

    public int charsPerSecond = 20;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    UILabel mLabel;
    string mFullText = "";
    int mCurrentOffset = 0;
    float mStartTime = 0f;
    bool mReset = true;
    bool mActive = false;

    // Seconds the whole text takes to show.
    public float TotalTime
    {
        get
        {
            string text = mReset ? LabelText() : mFullText;
            int chars = NGUIText.StripSymbols(text).Length;
            return charsPerSecond > 0 ? (float)chars / charsPerSecond : 0f;
        }
    }

    string LabelText()
    {
        if (mLabel == null)
        {
            mLabel = GetComponent<UILabel>();
        }
        return mLabel != null ? mLabel.text : "";
    }

    public void ResetToBeginning()
    {
        // Shows what the previous run had not shown yet, so its text is whole before it starts again.
        if (!mReset && mLabel != null)
        {
            mLabel.text = mFullText;
        }
        mReset = true;
        mActive = true;
    }

    void OnEnable()
    {
        mReset = true;
        mActive = true;
    }

    // Shows as many characters as the time since the start allows; the project calls it too, to show the start at once.
    public void Update()
    {
        if (!mActive)
        {
            return;
        }
        if (mReset)
        {
            mReset = false;
            mFullText = LabelText();
            mCurrentOffset = 0;
            mStartTime = RealTime.time;
        }
        if (mLabel == null)
        {
            mActive = false;
            return;
        }
        int shown = charsPerSecond > 0 ? Mathf.FloorToInt((RealTime.time - mStartTime) * charsPerSecond) : int.MaxValue;
        int offset = 0;
        int printed = 0;
        while (offset < mFullText.Length)
        {
            int symbol = NGUIText.SymbolLength(mFullText, offset);
            if (symbol > 0)
            {
                offset += symbol;
                continue;
            }
            if (printed >= shown)
            {
                break;
            }
            ++printed;
            ++offset;
        }
        if (offset != mCurrentOffset || mLabel.text != mFullText.Substring(0, offset))
        {
            mCurrentOffset = offset;
            mLabel.text = mFullText.Substring(0, offset);
        }
        if (mCurrentOffset >= mFullText.Length)
        {
            mActive = false;
            TypewriterEffect before = current;
            current = this;
            try
            {
                EventDelegate.Execute(onFinished);
            }
            finally
            {
                current = before;
            }
        }
    }
}
