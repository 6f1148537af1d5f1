/*
 * Controls the view that shows another player's generals and pet. Setting pvpTargetUserInfo builds
 * dataArr: the main card is added to the generals if absent, the list is sorted with
 * PlayerGeneralsComparer, and the fight pet, if any, is appended last. OnOpenView hands that array
 * and this controller's lookup methods to PlayerInfoWindow, and OnCloseView removes the same
 * delegates, so pvpTargetUserInfo must be set before the view opens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Match;

public class PlayerInfoController : GameUIController
{
    protected int mSelectItemIndex = -1;
    private ArrayList dataArr;
    private PvpTargetUserInfo mPvpTargetUserInfo;

    public PvpTargetUserInfo pvpTargetUserInfo
    {
        set
        {
            mPvpTargetUserInfo = value;
            SetShowList();
        }
    }

    /// <summary>
    /// The main card is capped at the current user's max level from IUser. Every other card is
    /// capped at the level of the target's main card, which SetShowList stores.
    /// </summary>
    public int GetMaxLevel(GeneralsCard generalsCard)
    {
        if (generalsCard.mMainCard == true)
        {
            return GetGameModule<IUser>().GetUserMaxLevel();
        }        
        return mMainCardLevel;
    }

    int mMainCardLevel;
    void SetShowList()
    {
        List<GeneralsCard> cards = mPvpTargetUserInfo.mGenerals;
        // This inserts into mGenerals itself, so the target info object's list is changed as well.
        if (mPvpTargetUserInfo.mMainCard != null && !cards.Contains(mPvpTargetUserInfo.mMainCard))
        {
            cards.Insert(0, mPvpTargetUserInfo.mMainCard);
        }
        // This is 0 when no card is flagged as main.
        mMainCardLevel = cards.Find(p => p.mMainCard == true) == null ? 0 : cards.Find(p => p.mMainCard == true).mLevel;
        cards.Sort(new PlayerGeneralsComparer());
        // Selection resets to the first entry, which after sorting is a GPT_Mid card if there is
        // one.
        mSelectItemIndex = 0;
        dataArr = new ArrayList(cards);

        if (mPvpTargetUserInfo.mFightPet!=null)
        {
            dataArr.Add(mPvpTargetUserInfo.mFightPet);
        }
    }

    void LogOut(List<GeneralsCard> cards)
    {
        for (int i = 0; i < cards.Count; i++)
        {
            LogWrapper.LogInfo("武将名：" + cards[i].mName + " 位置索引：" + cards[i].mGridIndex);
        }
    }

    protected override void OnOpenView()
    {
        CoverMask(true);
          

        PlayerInfoWindow paneSign = GameView<PlayerInfoWindow>();
        paneSign.onCloseHandler = OnCloseHandler;
        paneSign.onGetBuffInfoHandler = OnGetBuffInfoHandler;
        paneSign.getCoupleGeneralInfo = GetCoupleGeneralInfo;
        paneSign.getOtherUserGeneralCardMaxLevel = GetMaxLevel;
        paneSign.SetData(dataArr, mSelectItemIndex);
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
                     
        PlayerInfoWindow paneSign = GameView<PlayerInfoWindow>();
        paneSign.onCloseHandler -= OnCloseHandler;
        paneSign.onGetBuffInfoHandler -= OnGetBuffInfoHandler;
        paneSign.getCoupleGeneralInfo -= GetCoupleGeneralInfo;
        paneSign.getOtherUserGeneralCardMaxLevel -= GetMaxLevel;

    }

    void OnClickMaskHandler()
    {

    }

    void OnCloseHandler()
    {
        SetViewActive(false);
    }

    BuffInfo OnGetBuffInfoHandler(int buffId)
    {
        return GetGameModule<IGenerals>().GetBuffInfo(buffId);
    }
    
    //觉醒技能中有配偶相关信息 所以需要把 配偶相关信息 提取出来
    GeneralsTemplate GetCoupleGeneralInfo(out SkillInfo skillInfo, out float skillParam, out CoupleExpTemplate nowLevelInfo)
    {
        GeneralsTemplate generalTemplate = mPvpTargetUserInfo.mCoupleAssistInfo == null ? null: mPvpTargetUserInfo.mCoupleAssistInfo.mGeneralsTemplate;

        // Without couple assist info, every out value is cleared and null is returned, so callers
        // get no couple skill.
        if(mPvpTargetUserInfo.mCoupleAssistInfo == null)
        {
            skillInfo = null;
            skillParam = 0;
            nowLevelInfo = null;
            return null;
        }
        ICouple couple = GetGameModule<ICouple>();
        IGenerals cardMgr = GetGameModule<IGenerals>();

        nowLevelInfo = couple.GetCoupleLevelInfo(mPvpTargetUserInfo.mCoupleAssistInfo.mLevel);
        skillInfo = cardMgr.GetSkillInfo(generalTemplate.mAssistSkill);
        skillParam = 0;
        CoupleTrainTemplate trainInfo = couple.GetTrainInfo(mPvpTargetUserInfo.mCoupleAssistInfo.mTrainCount);

        if (nowLevelInfo != null && skillInfo != null)
        {
            // The training bonus is chosen by couple type: GT_CoupleNormal uses
            // mAddAttackSkillParam and other types use the idol value. For example, a bonus of 0.1
            // plus a base mSkillPara of 0.5 gives 0.6. The value stays 0 unless both the level
            // info and the skill info were found.
            skillParam = trainInfo != null ? (generalTemplate.mType == GeneralsType.GT_CoupleNormal ? trainInfo.mAddAttackSkillParam : trainInfo.mIdolAddAttackSkillParam) : 0;
            skillParam += skillInfo.mSkillPara;
        }

        return generalTemplate;
    }
}

/// <summary>
/// Orders GPT_Mid cards first, then main cards before the others. bool.CompareTo ranks true above
/// false, so negating it puts cards with mMainCard true first.
/// </summary>
class PlayerGeneralsComparer : IComparer<GeneralsCard>
{
    public int Compare(GeneralsCard x, GeneralsCard y)
    {
        //主角在第一张牌
        if (x.mPos == GeneralPositionType.GPT_Mid && y.mPos != GeneralPositionType.GPT_Mid)
        {
            return -1;
        }

        if (y.mPos == GeneralPositionType.GPT_Mid && x.mPos != GeneralPositionType.GPT_Mid)
        {
            return 1;
        }

        return -(x.mMainCard.CompareTo(y.mMainCard));
    }
}
