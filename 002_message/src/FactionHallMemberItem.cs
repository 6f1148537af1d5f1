/*
 * Binds one faction member row from a member record: name, level, position, contribution, power,
 * arena rank and head icon. Both buttons lead to one click callback. getUserInfo must be set
 * before SetData, because it decides which button shows, and SetData must run before a click,
 * because the click passes on the member and self flag stored there.
 */
using UnityEngine;

public class FactionHallMemberItem : MonoBehaviour
{
    public delegate void OnClickItemButtonHandler(FactionMemberInfo memberInfo, bool isMySelf);

    public UISprite bgSprite;
    public UISprite selectBgSprite;
    public UILabel nameLabel;
    public UILabel lvLabel;
    public UILabel positionNameLabel;
    public UILabel contributeValue;
    public UIRichText contributeDesc;
    public UILabel contributeRankLabel;
    public UILabel totalPowerLabel;
    public UIRichText arenaRankLabel;
    public UIPrefabPool headItemContainer;
    GeneralCardHeadItem headItem;

    public UIButton detailBtn;
    public UIButton myItemBtn;
    public OnClickItemButtonHandler onClickItemButtonHandler;
    public GetUserInfo getUserInfo;
    /// <summary>
    /// Lets repeated SetData calls wire the buttons only once.
    /// </summary>
    bool init;
    FactionMemberInfo mMemberInfo;
    bool mIsMySelf;

    public delegate UserInfo GetUserInfo();

    public void SetData(FactionMemberInfo memberInfo)
    {
        mMemberInfo = memberInfo;
        // Compares the current user's id with the member's id; the result picks the visible button
        // and the highlight and is passed on with each click.
        mIsMySelf = getUserInfo().mId == mMemberInfo.mUserId;
        if (!init)
        {
            init = true;
            EventDelegate.Set(detailBtn.onClick, OnClickDetailHandler);
            EventDelegate.Set(myItemBtn.onClick, OnClickDetailHandler);
        }

        NGUITools.SetActive(detailBtn.gameObject, !mIsMySelf);
        NGUITools.SetActive(myItemBtn.gameObject, mIsMySelf);
        NGUITools.SetActive(selectBgSprite.gameObject, mIsMySelf);
        nameLabel.text = memberInfo.mName;
        // A missing main template is logged, the name falls back to white, and the head icon below
        // is left as it was.
        if (memberInfo.mMainTemplate == null)
        {
            LogWrapper.LogCritical("mUserId:" + memberInfo.mUserId + " " + memberInfo.mName + " mMainTemplate is Empty");
            nameLabel.color = Color.white;
        }
        else
        {
            nameLabel.color = CardUtil.GetGeneralCardTextColor(memberInfo.mMainTemplate.mQua);
        }
        lvLabel.text = "Lv." + memberInfo.mLevel;

        // The position label is shown only for leader and vice leader; every other position hides
        // it.
        NGUITools.SetActive(positionNameLabel.gameObject, true);
        if (memberInfo.mPosition == FactionPosition.FP_Leader)
        {
            positionNameLabel.text = LanguageMgr.languageData.faction_leader;
        }
        else if (memberInfo.mPosition == FactionPosition.FP_ViceLeader)
        {
            positionNameLabel.text = LanguageMgr.languageData.faction_ViceLeader;
        }
        else
        {
            NGUITools.SetActive(positionNameLabel.gameObject, false);
        }

        contributeValue.text = memberInfo.mHistoryContribute.ToString();
        contributeDesc.text = string.Format("（{0}）",TimeUtil.GetTimeDurationSoFarForFaction(memberInfo.mLastContirbuteTime));
        contributeRankLabel.text = memberInfo.mContributeRank.ToString();
        totalPowerLabel.text = UIUtil.GetBitmapNumberWithPrefix(memberInfo.mPower, "y");
        // An arena rank of -1 shows the no-rank text instead of a number.
        arenaRankLabel.text = memberInfo.mArenaRank != -1 ? string.Format(LanguageMgr.languageData.faction_arenaRank, memberInfo.mArenaRank) : LanguageMgr.languageData.faction_arenaNoRank;
        if (null == headItem)
        {
            // The head item is spawned on the first call and reused afterwards.
            headItem = headItemContainer.SetSpawnCount<GeneralCardHeadItem>();
        }
        if (memberInfo.mMainTemplate != null)
        {
            headItem.SetData(memberInfo.mMainTemplate.mStar, 0, memberInfo.mMainTemplate.mQua, memberInfo.mMainTemplate.mHead, "UI/HeadIcon/", QualityType.general, false,
            false, memberInfo.mVipLevel);
        }
    }

    void OnClickDetailHandler()
    {
        // Does nothing when no handler is set.
        if (null != onClickItemButtonHandler)
        {
            onClickItemButtonHandler(mMemberInfo, mIsMySelf);
        }
    }
}
