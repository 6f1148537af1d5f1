/*
 * Draws one entrance tile. Its state comes from the open level against the user level, and the
 * state's name selects the style. It also sets the lock text, picks the icon by window type and
 * index, and grays the tile and disables its collider when the entrance cannot be used. OnClick
 * reports the tile's index.
 */
using System;
using UnityEngine;

public class LobbyEntraceItem : UIStyleStateItem
{
    public UILabel nameLabel;
    public UIRichText topLabel;
    public UIRichText bottomLabel;

    public UIRichText lockLabel;
    public UISprite iconSpr;

    public UIPaintAllWidgets paintWidgets;

    public delegate void OnClickEntraceItemHandler(int index);

    public OnClickEntraceItemHandler onClickEntraceItemHandler;

    public enum State
    {
        normal , 
        locked,
        unopen,
    }
    public enum WindowType
    {
        huanjingWindow,
        yanwuWindow
    }

    private State mState;
    
    protected override Type stateType
    {
        get { return typeof(State); }
    }

    public Color desOpenColor;
    public Color desDisColor;
    
    int mIndex;
    public void SetData(LobbyEntraceVO vo , WindowType windowType ,int index)
    {
        mIndex = index;
        nameLabel.text = vo.name;

        // -1 marks an entrance that is not open; otherwise openLevel 20 with userLevel 15 gives
        // locked, and 10 with 10 gives normal.
        if (vo.openLevel == -1)
        {
            mState = State.unopen;
        }
        else if (vo.openLevel > vo.userLevel)
        {
            mState = State.locked;
        }
        else
        {
            mState = State.normal;
        }
        // The "f" format gives the member name, such as "locked", which stateType ties to the
        // State enum.
        styleState = mState.ToString("f");
        topLabel.text = vo.topStr;
        bottomLabel.text = vo.bottomStr;
        if (vo.openLevel != -1)
        {
            lockLabel.text = string.Format(LanguageMgr.languageData.pveLevelLimit, vo.openLevel);
        }
        else
        {
            lockLabel.text = LanguageMgr.languageData.com_noOpen;
        }
        
        iconSpr.spriteName = GetIconSprName(windowType, index);
        iconSpr.MakePixelPerfect();
        if (mState == State.locked || mState == State.unopen)
        {
            paintWidgets.GrayAllWidgets();
            // With the collider off, OnClick and OnPress no longer fire, so locked and unopen
            // tiles ignore input.
            collider.enabled = false;
            topLabel.fontColor = desDisColor;
            bottomLabel.fontColor = desDisColor;
        }
        else
        {
            paintWidgets.ResetAllWidget();
            collider.enabled = true;
            topLabel.fontColor = desOpenColor;
            bottomLabel.fontColor = desOpenColor;
        }
    }

    private string GetIconSprName(WindowType windowType, int i)
    {
        // Reset on every call before the switch, because index 0 of yanwuWindow moves the icon to
        // y 70; without the reset, a reused tile would keep that offset.
        iconSpr.transform.localPosition = new Vector3(-15, 25, 0);
        if (windowType == WindowType.huanjingWindow)
        {
            switch (i)
            {
                case 0: return "fengyaotanbao rukou";
                case 1: return "fabaohuanjing";
                case 2: return "zhuayaohuanjing";
                case 3: return "chongwuhuanjing";
            }
        }
        else if (windowType == WindowType.yanwuWindow)
        {
            switch (i)
            {
                case 0: iconSpr.transform.localPosition = new Vector3(-15, 70, 0); return "duobao";
                case 1: return "jingjichang";
                case 2: return "biwu";
            }
        }
        // Any index not listed, and any other window type, falls back to this sprite.
        return "biwu";
    }

    /// <summary>
    /// Appends prefix after each character of realStr, despite the name: "abc" with "-" gives
    /// "a-b-c-", and an empty string gives an empty string.
    /// </summary>
    public string GetStringWithPrefix(string realStr , string prefix)
    {
        char[] charArr = realStr.ToCharArray();
        int lenth = charArr.Length;
        string resetStr = string.Empty;
        for (int i = 0; i < lenth; i++)
        {
            resetStr += (charArr[i] + prefix);
        }
        return resetStr;
    }
    void OnClick()
    {
        if(onClickEntraceItemHandler != null)
        {
            // mIndex is the position passed to SetData.
            onClickEntraceItemHandler(mIndex);
        }
    }

    void OnPress(bool press)
    {
        if(press)
        {
            paintWidgets.GrayAllWidgets();
        }else
        {
            paintWidgets.ResetAllWidget();
        }
    }
}
