/*
 * Displays one faction row and forwards apply or cancel clicks with the faction id. SetData fills
 * the labels, picks a state from the apply flag and member counts, and writes the state name into
 * the style base; the SetState override then sets the status text for some states. Rank rows
 * override the state and highlight the player's own faction.
 */
using System;
using UnityEngine;


public class FactionListItem : UIStyleStateItem
{
    public delegate void OnFactionApplyHandler(int faction_id, int apply);
    /// <summary>
    /// Set by the scroll container before each reuse; clicks do nothing while it is null.
    /// </summary>
    public OnFactionApplyHandler onFactionApplyHandler;

    public enum State
    {
        rank,//排名
        canApply,//可申请
        alreadyApply,//已申请
        fullPerson,//人数已满
        stopApply,//停止申请
    }


    public UISprite bgSprite;
    public UISprite rankNumBgSprite;
    public UISprite selectSpri;
    public UILabel factionName;
    public UILabel factionLevel;
    public UILabel totalPower;
    public UILabel masterName;
    public UILabel masterLevel;//会长等级
    public UILabel memberNumInfo;
    public UILabel enounceString;

    public UIButton btnApply;
    public UIButton btnCancelApply;
    public UILabel factionStateDesc;
    public UILabel rankingLabel;

    State mState;
    /// <summary>
    /// Buttons are bound on the first SetData only, since rows are reused with new data.
    /// </summary>
    bool init;
    QueryFactionInfo mFactionInfo;

    protected override Type stateType
    {
        get { return typeof(State); }
    }
    public State state
    {
        get { return mState; }
        private set
        {
            mState = value;
            // The style name is the enum member name, which the string cases in SetState match.
            styleState = mState.ToString();
        }
    }

    public void SetData(QueryFactionInfo factionInfo, bool isRankItem = false, int myFactionId = 0)
    {
        mFactionInfo = factionInfo;

        if (!init)
        {
            EventDelegate.Set(btnApply.onClick, OnClickApplyBtn);
            EventDelegate.Set(btnCancelApply.onClick, OnClickCancelApplyBtn);
            init = true;
        }

        factionName.text = mFactionInfo.mBaseInfo.mFactionName;
        factionLevel.text = "Lv." + mFactionInfo.mBaseInfo.mFactionLevel;
        totalPower.text = UIUtil.GetBitmapNumberWithPrefix(mFactionInfo.mTotalPower, "y");
        masterName.text = mFactionInfo.mName;
        // A missing leader template is logged and the name falls back to white instead of the card
        // colour.
        if (mFactionInfo.mLeaderTemplate == null)
        {
            LogWrapper.LogCritical(string.Format("mFactionId:{0} {1} mLeaderTemplate is Empty", mFactionInfo.mBaseInfo.mFactionId, mFactionInfo.mBaseInfo.mFactionName));
            masterName.color = Color.white;
        }
        else
        {
            masterName.color = CardUtil.GetCardNameTextColor(ResourceType.RT_General, mFactionInfo.mLeaderTemplate.mStar, (int)mFactionInfo.mLeaderTemplate.mQua, 1);
        }
        masterLevel.text = "Lv." + mFactionInfo.mLeaderLevel;
        memberNumInfo.text = mFactionInfo.mBaseInfo.mCurMemberCount + "/" + mFactionInfo.mBaseInfo.mMaxMemberCount;
        enounceString.text = DesplayEnounceString(mFactionInfo.mBaseInfo.mPublishInfo);

        rankingLabel.text = UIUtil.GetBitmapNumberWithPrefix(mFactionInfo.mRank, "x");
        // Applied wins over full; otherwise a row at or over capacity, such as 30/30, is full, and
        // any other row can apply.
        if (mFactionInfo.mHasApply)
        {
            state = State.alreadyApply;
        }
        else
        {
            if (mFactionInfo.mBaseInfo.mCurMemberCount >= mFactionInfo.mBaseInfo.mMaxMemberCount)
            {
                state = State.fullPerson;
            }
            else
            {
                state = State.canApply;
            }
        }

        // Rank rows replace whatever state was chosen above.
        if (isRankItem)
        {
            state = State.rank;
            NGUITools.SetActive(selectSpri.gameObject, myFactionId == factionInfo.mBaseInfo.mFactionId);
        }

        bgSprite.spriteName = CardUtil.GetItemBgSpriteName(factionInfo.mRank);
        rankNumBgSprite.spriteName = CardUtil.GetItemRankNumBgSpriteName(factionInfo.mRank);
        // Ranks 1 to 3 use font size 22, higher ranks 14.
        rankingLabel.fontSize = factionInfo.mRank > 3 ? 14 : 22;
    }

    /// <summary>
    /// 宣言截断
    /// </summary>
    private string DesplayEnounceString(string str)
    {
        // Empty text shows the default enounce; text over 16 characters becomes its first 13 plus
        // three dots, so 17 characters give 16, while exactly 16 stay whole.
        if (string.IsNullOrEmpty(str))
        {
            return LanguageMgr.languageData.faction_defaultEnounce;
        }

        if (str.Length > 16)
        {
            str = str.Substring(0, 13) + "...";
        }
        return str;
    }

    void OnClickApplyBtn()
    {
        if (onFactionApplyHandler != null)
        {
            // 1 means apply and 0 cancel, matching the controller's check.
            onFactionApplyHandler(mFactionInfo.mBaseInfo.mFactionId, 1);
        }
    }

    void OnClickCancelApplyBtn()
    {
        if (onFactionApplyHandler != null)
        {
            onFactionApplyHandler(mFactionInfo.mBaseInfo.mFactionId, 0);
        }
    }

    protected override void SetState()
    {
        base.SetState();
        // Only the full and stopped states set the status text; other states leave it unchanged.
        switch (styleState)
        {
            case "fullPerson":
                factionStateDesc.text = LanguageMgr.languageData.faction_fullMember;
                break;
            case "stopApply":
                factionStateDesc.text = LanguageMgr.languageData.faction_stopApplyed;
                break;
        }
    }
}
