/*
 * Runs the rename dialog. On opening, it hooks the window's input, buttons, random-name animation
 * and the user module's rename callback, and shows how many rename items the player holds; on
 * closing, it unhooks most of them. Each edit to the name input is first checked against a
 * locale-dependent length limit and then against the banned-word list. Any banned substrings are
 * masked with asterisks, and the confirm button is enabled or disabled to match. CheckNameIsLegal
 * is also used by SendChangeNameRequest, so the input feedback and the send step apply the same
 * rule.
 */
using ArtSharedDll;
using System.Collections.Generic;
using UnityEngine;


public partial class ChangeNameController : GameUIController
{
    /// <summary>
    /// 改名进入方式
    /// </summary>
    public enum InWay
    {
        //道具背包
        propBag,

        other,
    }
    //非法字符
    private List<string> illegalityWords;
    /// <summary>
    /// Scratch list of indices into illegalityWords that the current input contains; it is cleared
    /// at the start of each illegal pass.
    /// </summary>
    private List<int> illeWordIndex = new List<int>();
    /// <summary>
    /// Read by mOnChangeNameCb after a successful rename: propBag also refreshes the prop item bag
    /// view before closing.
    /// </summary>
    private InWay mInWay = InWay.other;
    public InWay MInWay
    {
        get
        {
            return mInWay;
        }

        set
        {
            mInWay = value;
        }
    }

    /// <summary>
    /// empty means null or "", illegal means at least one banned keyword is a substring of the
    /// name, and legal covers everything else.
    /// </summary>
    private enum CheckState
    {
        empty,
        legal,
        illegal,
    }
    #region Init

    protected override void OnOpenView()
    {
        CoverMask(true);
        UserModule userModule = GetGameModule<UserModule>();
        userModule.mOnChangeNameCb = mOnChangeNameCb;
        ChangeNameWindow mWindow = GameView<ChangeNameWindow>();
        EventDelegate.Set(mWindow.nameInput.onChange, OnNameInputChange);
        EventDelegate.Set(mWindow.closeButton.onClick, CloseThisView);
        EventDelegate.Set(mWindow.confirmButton.onClick, SendChangeNameRequest);
        UIEventListener.Get(mWindow.randomNameBtn).onClick = mWindow.RandName;
        mWindow.onOverHandler = RandomNameAniOverHandler;
        // Cached here so OnNameInputChange can find and mask the offending words, while
        // CheckNameIsLegal fetches the list again on each call.
        illegalityWords = GetGameModule<IIllegalityWords>().KeyWords;
        // The window formats this total into its tip text.
        mWindow.SetData(GetChangeNameCount());
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        UserModule userModule = GetGameModule<UserModule>();
        userModule.mOnChangeNameCb -= new OnChangeNameCb(mOnChangeNameCb);
        ChangeNameWindow mWindow = GameView<ChangeNameWindow>();
        EventDelegate.Remove(mWindow.nameInput.onChange, OnNameInputChange);
        EventDelegate.Remove(mWindow.closeButton.onClick, CloseThisView);
        EventDelegate.Remove(mWindow.confirmButton.onClick, SendChangeNameRequest);
    }

    /// <summary>
    /// 获取改名卡数量
    /// </summary>
    /// <returns></returns>
    int GetChangeNameCount()
    {
        // Sums mCount over every stack of rename items, so stacks of 2 and 3 give 5; an empty list
        // gives 0.
        List<Item> changeNames = GetGameModule<IItem>().GetItemListByType(ItemType.IT_ChangeName);
        int changeNameCount = 0;
        for (int i = 0; i < changeNames.Count; i++)
        {
            changeNameCount += changeNames[i].mCount;
        }
        return changeNameCount;
    }
    
    void OnNameInputChange()
    {
        ChangeNameWindow mWindow = GameView<ChangeNameWindow>();
        // Names longer than 14 characters under the th_TH locale, or 12 elsewhere, are rejected
        // before any banned-word check; the limit counts UTF-16 chars.
        if (mWindow.nameInput.value.Length > (GameApp.Inst.LocaleType == ELocaleType.th_TH ? 14 : 12))
        {
            NGUITools.SetActive(mWindow.logIllegality.gameObject, true);
            mWindow.logIllegality.text = LanguageMgr.languageData.login_inputValueExceedSix;
            mWindow.logIllegality.color = Color.white;
            mWindow.confirmButton.isEnabled = false;
        }
        else
        {
            // Only reached within the length limit; e.g. an 11-character name outside th_TH is
            // checked here, while a 13-character one never is.
            switch (CheckNameIsLegal(mWindow.nameInput.value))
            {
                case CheckState.illegal:
                    mWindow.logIllegality.text = LanguageMgr.languageData.login_illegalityLabel;
                    mWindow.logIllegality.color = Color.red;
                    NGUITools.SetActive(mWindow.logIllegality.gameObject, true);
                    mWindow.confirmButton.isEnabled = false;
                    // Matches are gathered against the unmodified input before any replacement,
                    // then each matched word is overwritten with asterisks of its own length, so
                    // banned "ab" in "xaby" becomes "x**y".
                    illeWordIndex.Clear();
                    //检查具体非法字段
                    for (int i = 0; i < illegalityWords.Count; i++)
                    {
                        if (mWindow.nameInput.value.Contains(illegalityWords[i]))
                        {
                            illeWordIndex.Add(i);
                        }
                    }
                    for (int i = 0; i < illeWordIndex.Count; i++)
                    {
                        string replaceWord = new string('*', illegalityWords[illeWordIndex[i]].Length);
                        mWindow.nameInput.value = mWindow.nameInput.value.Replace(illegalityWords[illeWordIndex[i]], replaceWord);
                    }
                    break;
                case CheckState.legal:
                    NGUITools.SetActive(mWindow.logIllegality.gameObject, false);
                    mWindow.confirmButton.isEnabled = true;
                    break;
                // The label is shown with the empty-name text, but confirm stays enabled;
                // SendChangeNameRequest then shows the empty-name tip instead of sending.
                case CheckState.empty:
                    NGUITools.SetActive(mWindow.logIllegality.gameObject, false);
                    mWindow.logIllegality.text = LanguageMgr.languageData.login_nickgameNull;
                    NGUITools.SetActive(mWindow.logIllegality.gameObject, true);
                    mWindow.confirmButton.isEnabled = true;
                    break;
            }
        }
    }

    /// <summary>
    /// 验证是否合法
    /// </summary>
    CheckState CheckNameIsLegal(string nickname)
    {
        // Stops at the first keyword found; the flag stays true only when no keyword is a
        // substring, which maps to legal.
        if (string.IsNullOrEmpty(nickname)) return CheckState.empty;
        List<string> illegalityWords = GetGameModule<IIllegalityWords>().KeyWords;
        bool isIllegalityWord = true;
        for (int i = 0; i < illegalityWords.Count; i++)
        {
            if (nickname.Contains(illegalityWords[i]))
            {
                isIllegalityWord = false;
                break;
            }
        }
        return isIllegalityWord ? CheckState.legal : CheckState.illegal;
    }

    #endregion
}
