/*
 * Fills the challenge result window. Money and soul counters animate up from zero, and the
 * experience bar animates from the previous level and exp. Target rows and reward cards come from
 * pooled prefabs. TitleItem picks the header layout: a single name label for boss levels or
 * non-normal duplicates, or a normal name with an animated score otherwise. SetObjShow toggles the
 * widgets of both layouts together.
 */
using UnityEngine;
using System.Collections.Generic;

public class MagicWeaponWinUIWindow : UIBasePane
{
    public GameResourceItem moneyNumberLable;
    public GameResourceItem soulNumberLable;

    public UIButton damageInfoBtn;
    public UIButton backBtn;

    public UILabel magicWeaponNameLalbe;

    public TitleItem title;

    public UIPrefabPool goalInfoPool;
    public UIGridPlusComp goalInfoGrid;

    public GameObject cardContainer;

    public UIPrefabPool gameSmallHeadItemPool;

    public GameObject targetLable;

    public ExpGrowAniProgressBar expItem;
    /// <summary>
    /// Assigned by the controller before SetData runs, and handed to expItem to supply the
    /// experience each level needs.
    /// </summary>
    public ExpGrowAniProgressBar.OnGetCurrentLevelUpExpHandler onGetCurrentLevelUpExpHandler;

    public GameObject awardLableObj;

    List<GoalInfoItem> goalInfoItemList = new List<GoalInfoItem>();

    UITweenValue moneyResItemTweenValue;
    UITweenValue soulResItemTweenValue;

    List<GameSmallHeadItem> mGameSmallHeadItemList = new List<GameSmallHeadItem>();

    public void SetData(int add_exp, int add_silver, int add_soul, int curScore, List<MagicWeaponDuplicateLevelTarget> targets, 
        List<GameSmallHeadItemVO> voList, LevelUpShowInfo levInfo, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, bool isMaxScore, 
        MagicWeaponDuplicateLevel level, string weaponName)
    {
        bool isBossLevel = level.mType == MagicMagicWeaponDuplicateLevelType.MWWDLT_Boss;

        title.SetData(level, isMaxScore, curScore);
         
        // Counts from 0 to add_silver over two seconds, and each tween value is truncated to int
        // before display.
        moneyResItemTweenValue = UITweenValue.Begin(moneyNumberLable.gameObject, 2f, 0f, add_silver, (value) =>
        {
            moneyNumberLable.SetData((int)value, -1);
        });

        soulResItemTweenValue = UITweenValue.Begin(soulNumberLable.gameObject, 2f, 0f, add_soul, (value) =>
        {
            soulNumberLable.SetData((int)value, -1);
        });

        soulNumberLable.SetData(add_soul, -1);

        // The handler is given to expItem before SetData starts the bar at mPreLev and mPreExp
        // with add_exp to add.
        expItem.onGetCurLevUpExpHandler = onGetCurrentLevelUpExpHandler;
        expItem.SetData(levInfo.mPreLev, levInfo.mPreExp, add_exp);

        int targetCount = targets.Count;

        if(targetCount > 0)
        {
            // The target label is shown only when the parent duplicate type is not MWDT_Normal.
            NGUITools.SetActive(targetLable, !(level.mParent.mType == MagicWeaponDuplicateType.MWDT_Normal));
            // goalInfoPool must leave goalInfoItemList with at least targetCount entries, because
            // the loop indexes up to targetCount - 1.
            goalInfoPool.SetSpawnCount(targetCount, ref goalInfoItemList);

            for (int i = 0; i < targetCount; i++)
            {
                GoalInfoItem item = goalInfoItemList[i];
                item.SetData(WeaponExtraMissionItem.GetTargetDescStr(targets[i].mTemplate), targets[i].mTemplate.mScore, targets[i].mFinished);
            }

            goalInfoGrid.repositionNow = true;
        }
        else
        {
            // With no targets, only a boss level turns the label on; otherwise the label keeps
            // whatever state it already had.
            if(isBossLevel)
            {
                NGUITools.SetActive(targetLable, true);
            }
        }

        if(voList.Count > 0)
        {
            int count = voList.Count;

            gameSmallHeadItemPool.SetSpawnCount(count, ref mGameSmallHeadItemList);

            for(int i = 0; i < count; i++)
            {
                GameSmallHeadItem gameItem = mGameSmallHeadItemList[i];
                gameItem.SetData(voList[i], onSmallHeadItemClickHandler, false);
            }

            magicWeaponNameLalbe.text = weaponName;
            // The name colour comes from the star of the first reward entry.
            magicWeaponNameLalbe.color = CardUtil.GetCardTextColor(voList[0].star);
            NGUITools.SetActive(magicWeaponNameLalbe.gameObject, true);

            NGUITools.SetActive(cardContainer, true);
            NGUITools.SetActive(awardLableObj, false);

        }
        else
        {
            NGUITools.SetActive(magicWeaponNameLalbe.gameObject, false);
            NGUITools.SetActive(awardLableObj, true);
            NGUITools.SetActive(cardContainer, false);
        }

    }
}

public class TitleItem : MonoBehaviour
{
    public UILabel magicWeaponNameLable;
    public UILabel scoreNumberLable;
    public GameObject theBestLable;

    public UILabel bossMagicWeaponNameLable;

    public GameObject scoreLabel;

    public GameObject EffectObj;

    public GameObject gridObj;

    bool isBossLevel = true;
    bool mMaxScores;

    /// <summary>
    /// Examples: an unlocked boss level gets the boss name layout. A locked boss level in a
    /// duplicate whose type is not MWDT_Normal gets the boss name through the second branch. A
    /// locked boss level in an MWDT_Normal duplicate falls through to the score layout.
    /// </summary>
    public void SetData(MagicWeaponDuplicateLevel bossLevel, bool maxScores, int curScore)
    {
        mMaxScores = maxScores;

        isBossLevel = bossLevel.mType == MagicMagicWeaponDuplicateLevelType.MWWDLT_Boss;

        // A boss level with any status other than MWDLS_Locked shows the boss name; the cast assumes
        // every boss-type level is a MagicWeaponDuplicateBossLevel.
        if (isBossLevel && bossLevel.mStatus != MagicWeaponDuplicateLevelStatus.MWDLS_Locked)
        {
            MagicWeaponDuplicateBossLevel tmpLevel = bossLevel as MagicWeaponDuplicateBossLevel;

            bossMagicWeaponNameLable.text = tmpLevel.mBossName;

            SetObjShow(true);
        }
        else if (bossLevel.mParent.mType != MagicWeaponDuplicateType.MWDT_Normal)
        {
            // Here the duplicate type is not MWDT_Normal and the level is either not a boss or is
            // a locked boss; non-boss levels show their own mName.
            if(isBossLevel)
            {
                MagicWeaponDuplicateBossLevel tmpLevel = bossLevel as MagicWeaponDuplicateBossLevel;
                bossMagicWeaponNameLable.text = tmpLevel.mBossName;
            }
            else
            {
                bossMagicWeaponNameLable.text = bossLevel.mName;
            }

            SetObjShow(true);
        }
        else
        {
            magicWeaponNameLable.text = bossLevel.mTemplate.mName;

            // The score counts from 1 up to curScore over two seconds and is drawn as a bitmap
            // number with the prefix "y".
            UITweenValue scoreTween = UITweenValue.Begin(scoreNumberLable.gameObject, 2f, 1f, curScore, (value) =>
                {
                    scoreNumberLable.text = UIUtil.GetBitmapNumberWithPrefix((int)value, "y");
                });
            // The effect and best label appear only after the count finishes; theBestLable is set
            // in both cases, so an earlier true value is cleared.
            EventDelegate.Set(scoreTween.onFinished, () =>
                {
                    NGUITools.SetActive(EffectObj, true);

                    if(maxScores)
                    {
                        NGUITools.SetActive(theBestLable, true);
                    }
                    else
                    {
                        NGUITools.SetActive(theBestLable, false);
                    }
                });

            SetObjShow(false);
        }
    }

    /// <summary>
    /// show true hides the grid, the normal name, the score number and the score label, leaving
    /// only the boss name label; false does the reverse.
    /// </summary>
    void SetObjShow(bool show)
    {
        NGUITools.SetActive(gridObj, !show);
        NGUITools.SetActive(magicWeaponNameLable.gameObject, !show);
        NGUITools.SetActive(scoreNumberLable.gameObject, !show);
        NGUITools.SetActive(bossMagicWeaponNameLable.gameObject, show);
        NGUITools.SetActive(scoreLabel, !show);

    }
}
