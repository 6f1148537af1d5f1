/*
 * Fills one row of the snatch list for a target: name, level, drop-chance flag, main card head and
 * team-member heads. It also wires the snatch buttons to handlers that the window assigns before
 * calling SetData. Both click lambdas read the field mTarget when clicked, so a row that is reused
 * for another target calls back with the newest one.
 */
using System.Collections.Generic;
using UnityEngine;

public class TreasureCarbonSnatchItem : MonoBehaviour{

    public UISprite mBgSprite;
    public UILabel mNameLabel;
    public UILabel mLevelLabel;
    GeneralCardHeadItem mGeneralCardHeadItem;
    public UIPrefabPool mmGeneralCardHeadItemPool;
    public UIPrefabPool mTeamMemberPool;
    public UIGridPlusComp mTeamMemberContainer;
    List<GeneralCardHeadItem> mTeamMemberItems = new List<GeneralCardHeadItem>();

    public UISprite mProbableFlag;
    public UIButton mSnatchBtn;
    public UIButton mSnatchTenBtn;
    public UIGridPlusComp btnGrid;
    public UILabel fightButtonInfoLabel;

    public OnClickSnatchBtnHandler onClickSnatchBtnHandler;
    public OnClickSnatch10BtnHandler onClickSnatch10BtnHandler;
    SnatchTreasureTarget mTarget;

    public delegate void OnClickSnatchBtnHandler(SnatchTreasureTarget info);
    public delegate void OnClickSnatch10BtnHandler(SnatchTreasureTarget info);

    public void SetData(SnatchTreasureTarget info,int fightCount)
    {
        mTarget = info;
        // Counts of 9 or less are shown as they are and anything larger is shown as 10: a count of
        // 4 shows 4, and 12 shows 10.
        fightButtonInfoLabel.text = string.Format(LanguageMgr.languageData.treasurePicec_loot_ten, fightCount <= 9 ? fightCount.ToString() : "10");

        // The background sprite is shown only for user targets.
        NGUITools.SetActive(mBgSprite.gameObject, mTarget.mType == SnatchTreasureTargetType.STTT_User);
        mNameLabel.text = mTarget.mName;
        mNameLabel.color = CardUtil.GetICardTextColor(info.mMainCard.mQua, CardType.CT_General);
        mLevelLabel.text = string.Format("Lv.{0}", mTarget.mLevel);

        mProbableFlag.spriteName = GetProbableSpriteName(mTarget.mDropType);

        mGeneralCardHeadItem = mmGeneralCardHeadItemPool.SetSpawnCount<GeneralCardHeadItem>();
        mGeneralCardHeadItem.SetData(mTarget.mMainCard, mTarget.mLevel);

        // Spawns one head per team-member template; null template entries are skipped and get no
        // new data.
        mTeamMemberPool.SetSpawnCount<GeneralCardHeadItem>(mTarget.mOtherGeneralTemplate.Count, ref mTeamMemberItems);
        for (int i = 0; i < mTeamMemberItems.Count; i++)
        {
            if (mTarget.mOtherGeneralTemplate[i] != null)
            {
                mTeamMemberItems[i].SetData(mTarget.mOtherGeneralTemplate[i]);
            }
        }
        mTeamMemberContainer.repositionNow = true;

        UIEventListener.Get(mSnatchBtn.gameObject).onClick=(rego)=>
        {
            onClickSnatchBtnHandler(mTarget);
        };

        // The ten-times button is shown, and given a click handler, only for NPC targets.
        NGUITools.SetActive(mSnatchTenBtn.gameObject, mTarget.mType == SnatchTreasureTargetType.STTT_Npc);
        if(mTarget.mType==SnatchTreasureTargetType.STTT_Npc)
        {
            UIEventListener.Get(mSnatchTenBtn.gameObject).onClick = (rego) =>
            {
                onClickSnatch10BtnHandler(mTarget);
            };
        }

        btnGrid.repositionNow = true;
    }

    /// <summary>
    /// Maps a drop type to the sprite name of its flag; any other value gives an empty string.
    /// </summary>
    public static string GetProbableSpriteName(SnatchTreasureDropType type)
    {
        switch (type)
        {
            case SnatchTreasureDropType.STDT_High: return "gaogailv";
            case SnatchTreasureDropType.STDT_Low: return "digailv";
            case SnatchTreasureDropType.STDT_NomalHigh: return "jiaogaogailv";
            case SnatchTreasureDropType.STDT_Normal: return "yibangailv";
        }
        return string.Empty;
    }
}
