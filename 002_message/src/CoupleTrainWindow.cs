/*
 * Renders the couple training screen. SetData records the baseline level, exp and title and fills
 * everything without playing effects. After a training result, UpdateData animates the exp bar
 * from the stored baseline by the added exp, refreshes the texts and queues the exp and level-up
 * tips. FreshData fills the skill, title, cost and level-up texts and picks the normal or
 * max-level style, and FreshChangeToFansData sets the name, color and portraits. StartBlick,
 * called once the bar animation ends, plays the level blink only after an upgrade.
 */
using UnityEngine;

public class CoupleTrainWindow :UIBasePane
{
    public enum State
    { 
        normal , 
        maxLevel
    }

    public UIButton askbt;
    public UIButton changeBt;
    public GameObject changeObj;
    public GameResourceItem changeRes;
    public GameResourceItem trainCosGoldRes;
    public GameResourceItem trainCosItemRes;
    public UIButton trainBt;
    public UIButton quickTrainBt;
    public ExpGrowAniProgressBar aniProBar;
    public UILabel coupleName;
    public UILabel skillName;
    public UISprite coupleTitleSpr;
    public UIRichText nowSkillDesc;
    public UIRichText getSkillDesc;
    public UIRichText coupleSkillDesc;
    public UIRichText upSkillDesc;
    public UIRichText upSkillDesc2;
    public ExpGrowAniProgressBar.OnGetCurrentLevelUpExpHandler onGetCurrentLevelExpHandler;
    public ExpGrowAniProgressBar.OnAnimationDoHandler onAnimationDoHandler;
    public CoupleTrainWindowState uiState;
    public UIRichText addExpTip;
    public UIRichText levelUpTip;
    public GameAnimationShowAttr aniShowAttr;
    public UITexture leftTexture;
    public UITexture rightTexture;
    public GameObject changerEffect;
    public GameObject titleEffect;
    public LabelBlickItem levelBlickItem;
    public Color normalLevelColor;
    /// <summary>
    /// These fields hold the level, exp and title from the last SetData or UpdateData; UpdateData
    /// animates from them before overwriting them.
    /// </summary>
    int mCoupleLevel;
    int mCoupleExp;
    string mCoupleTitleStr;
    bool mHasUpgrade = false;

    public void SetData(SkillInfo skillInfo, float skillParam, CoupleExpTemplate nowLevelInfo, CoupleExpTemplate nextLevelInfo, int coupleLevel , int coupleExp , CoupleTrainTemplate trainTemp , CoupleTrainTemplate nextTemp ,
        bool idol , int trainItemCount , int selfGold , bool isMan , bool fansServer , GeneralsTemplate coupleTemp, int changeItemCount )
    {
        mCoupleLevel = coupleLevel;
        mCoupleExp = coupleExp;
        // Storing the title before FreshData keeps it from playing the title effect on open.
        mCoupleTitleStr = nowLevelInfo.mTitle;
        NGUITools.SetActive(titleEffect, false);
        NGUITools.SetActive(changerEffect, false);
        aniProBar.aniTime = 1f;
        aniProBar.onGetCurLevUpExpHandler = onGetCurrentLevelExpHandler;
        aniProBar.onAnimationDoHandler = onAnimationDoHandler;
        // Zero added exp puts the bar at the current level and exp with nothing to animate.
        aniProBar.SetData(coupleLevel, coupleExp, 0);
        levelBlickItem.Reset(normalLevelColor, 3, 0);
        FreshData(skillInfo, skillParam, nowLevelInfo, nextLevelInfo, trainTemp, nextTemp, idol, trainItemCount, selfGold);
        // Passing false keeps the changer effect from playing on open.
        FreshChangeToFansData(isMan, fansServer, coupleTemp.mCouplePic, changeItemCount, coupleTemp, false);
    }

    public bool HasChangeToFans(string pic)
    {
        return pic == "make";
    }

    public void UpdateData(SkillInfo skillInfo, float skillParam, CoupleExpTemplate nowLevelInfo, CoupleExpTemplate nextLevelInfo, int coupleLevel, int coupleExp, CoupleTrainTemplate trainTemp, CoupleTrainTemplate nextTemp,
        bool idol, int trainItemCount, int selfGold, int addExp)
    {
        // This must run before the fields are overwritten: the bar starts from the previous level
        // and exp and grows by addExp.
        aniProBar.SetData(mCoupleLevel, mCoupleExp, addExp);
        mCoupleExp = coupleExp;
        // The flag is read by StartBlick, which plays the level blink once the bar animation has
        // ended.
        mHasUpgrade = coupleLevel > mCoupleLevel;
        mCoupleLevel = coupleLevel;
        FreshData(skillInfo, skillParam, nowLevelInfo, nextLevelInfo, trainTemp, nextTemp, idol, trainItemCount, selfGold);
        addExpTip.text = LanguageMgr.languageData.geneLabel_needExp + string.Format("<font name='Arial' size = '28'>+{0}</font>", addExp);
        aniShowAttr.Reset();
        aniShowAttr.AddOtherShow(addExpTip.transform, GameAnimationShowAttr.ShowInListPosition.front, true);
        // The level-up tip is queued after the exp tip only when the level went up.
        if (mHasUpgrade)
            aniShowAttr.AddOtherShow(levelUpTip.transform, GameAnimationShowAttr.ShowInListPosition.back, true);
    }

    public void FreshChangeToFansData(bool isMan, bool fansServer , string couplePic , int changeItemCount , GeneralsTemplate coupleTemp , bool freshChangerEffect = true)
    {
        if(freshChangerEffect)
        {
            // Turning the object off and then on restarts the effect.
            NGUITools.SetActive(changerEffect, false);
            NGUITools.SetActive(changerEffect, true);
        }

        coupleName.text = coupleTemp.mName;
        coupleName.color = CardUtil.GetGeneralCardTextColor(coupleTemp.mQua);

        // The left portrait is chosen by the player's sex, and the right one is loaded from the
        // couple's picture name.
        if (isMan)
        {
            leftTexture.mainTexture = ResourceManager.LoadResource("UI/CoupleTrain/nanzhujinjie") as Texture2D;
            leftTexture.MakePixelPerfect();
            rightTexture.mainTexture = ResourceManager.LoadResource("UI/CoupleTrain/" + couplePic) as Texture2D;
            rightTexture.MakePixelPerfect(); 
        }
        else
        {
            leftTexture.mainTexture = ResourceManager.LoadResource("UI/CoupleTrain/nvzhujinjie") as Texture2D;
            leftTexture.MakePixelPerfect();
            rightTexture.mainTexture = ResourceManager.LoadResource("UI/CoupleTrain/" + couplePic) as Texture2D;
            rightTexture.MakePixelPerfect(); 
        }

        changeRes.SetData(1, -1);
        // The change area is shown only when at least one transfer item is owned.
        NGUITools.SetActive(changeObj, changeItemCount > 0);
    }

    public void FreshData(SkillInfo skillInfo , float skillParam , CoupleExpTemplate nowLevelInfo, CoupleExpTemplate nextLevelInfo, CoupleTrainTemplate trainTemp , CoupleTrainTemplate nextTemp , bool idol , int trainItemCount , int selfGold)
    {
        skillName.text = "【" + skillInfo.mName + "】";
        // mTriggerPort is shown divided by 100 with one decimal, so 1550 becomes 15.5; the 1f
        // factor keeps the division in floating point.
        string preDesc = string.Format(LanguageMgr.languageData.coupletrain_skill_pre_desc, (nowLevelInfo.mTriggerPort * 1f / 100f).ToString("f1"));
        nowSkillDesc.text = preDesc + CardUtil.GetCoupleSkillDesc(skillInfo, skillParam, "#88d52c");
        // With no next template, getSkillDesc keeps its previous text. Idol couples use the idol
        // parameter column, and the difference is scaled by 100 with two decimals, so 0.05 - 0.03
        // shows as 2.00.
        if (nextTemp != null)
        {
            if (!idol)
            { 
                getSkillDesc.text = string.Format(LanguageMgr.languageData.coupletrain_getskill_desc, skillInfo.mName,
                    (( nextTemp.mAddAttackSkillParam - trainTemp.mAddAttackSkillParam) * 1f * 100f).ToString("f2"));
            }
            else
            {
                getSkillDesc.text = string.Format(LanguageMgr.languageData.coupletrain_getskill_desc, skillInfo.mName,
                    (( nextTemp.mIdolAddAttackSkillParam - trainTemp.mIdolAddAttackSkillParam) * 1f * 100f).ToString("f2"));
            }
        }

        // The HP percent is scaled by 100 with one decimal, so 0.125 shows as 12.5.
        coupleSkillDesc.text = string.Format(LanguageMgr.languageData.coupletrain_coupleskill_desc , (nowLevelInfo.mAddHpPercent * 1f * 100f).ToString("f1"));
        coupleTitleSpr.spriteName = nowLevelInfo.mTitle;
        coupleTitleSpr.MakePixelPerfect();
        // The title effect is replayed only when the title differs from the last call, for example
        // after a level-up changes it.
        if (mCoupleTitleStr != nowLevelInfo.mTitle)
        {
            NGUITools.SetActive(titleEffect, false);
            NGUITools.SetActive(titleEffect, true);
        }
        mCoupleTitleStr = nowLevelInfo.mTitle;
        trainCosItemRes.SetData(trainTemp.mNeedItemCount, trainItemCount);
        trainCosGoldRes.SetData(trainTemp.mNeedGold, selfGold);
        // Exactly one cost is shown: items when the owned count covers the need, gold otherwise,
        // which matches the controller's choice of request.
        NGUITools.SetActive(trainCosItemRes.gameObject, trainItemCount >= trainTemp.mNeedItemCount);
        NGUITools.SetActive(trainCosGoldRes.gameObject, trainItemCount < trainTemp.mNeedItemCount);
        // Without a next level, the level-up texts are left untouched and the max-level style is
        // applied.
        if (nextLevelInfo != null)
        {
             upSkillDesc.text = string.Format(LanguageMgr.languageData.coupletrain_upskill_desc1, skillInfo.mName,
                 ((nextLevelInfo.mTriggerPort - nowLevelInfo.mTriggerPort) * 1f / 100f).ToString("f1"));

            upSkillDesc2.text = string.Format( LanguageMgr.languageData.coupletrain_upskill_desc2 , ((nextLevelInfo.mAddHpPercent - nowLevelInfo.mAddHpPercent) * 1f * 100f).ToString("f1"));
            uiState.styleState = CoupleTrainWindow.State.normal.ToString();
        }
        else
        {
            uiState.styleState = CoupleTrainWindow.State.maxLevel.ToString();
        }
    }

    public void StartBlick()
    {
        // Clearing the flag makes the blink play once per upgrade.
        if (mHasUpgrade)
        {
            levelBlickItem.Play();
            mHasUpgrade = false;
        }
    }

}


public class CoupleTrainWindowState :UIStyleStateItem
{

    /// <summary>
    /// The style strings set through State.ToString() in FreshData must match this enum's names.
    /// </summary>
    protected override System.Type stateType
    {
        get
        {
            return typeof(CoupleTrainWindow.State);
        }
    }

}
