/*
 * Fills a general's scrollable detail panel: couple info, stats, description, skills, fetters,
 * talents and an awake section. Both SetData overloads lay out each part, size the backgrounds,
 * and request NGUI table repositions. On first use they subscribe to the onReposition events of
 * the sub-tables. Each handler marks its part as placed, and ReposScroller repositions the outer
 * table only when all four flags are set, resetting the scroll once if requested. The card
 * overload reads live card and couple module data. The VO overload reads template data and
 * resolves buffs through onGetBuffInfoHandler, which must be assigned first.
 */
using UnityEngine;
using Match;
using Spark;

public class GeneralSkillInfosItem : MonoBehaviour
{
    public delegate BuffInfo OnGetBuffInfoHandler(int buffId);
	
	/// <summary>
	/// 为了区分(武将|情侣)信息卡界面，情侣界面需要隐藏情侣按钮
	/// </summary>
	public bool showOtherUserInfo;

    public CoupleInfoItem coupleInfoItem;

    public UISprite coupleBgSpr;

    public GeneralPropItem propItem;

    public UILabel desInfoLabel;

    public UISprite desBgSpr;

    public GeneralFetterContainer fetterContainer;

    public GeneralTalentContainer talentContainer;

    public UIScrollView scrollView;

    public UISprite skillBgSpr;

    /// <summary>
    /// Looked up once from the children, inactive ones included, and then reused. The first two
    /// hold the normal skills and any further item holds the assist skill.
    /// </summary>
    private GeneralSkillInfoItem[] skillItems;

    public UITable skillTable;

    public UITable table;

    public GeneralPropItem awakePropItem;

    public GeneralTalentContainer awakeTalentContainer;

    /// <summary>
    /// Makes sure the reposition handlers are subscribed only once per instance.
    /// </summary>
    private bool init;

    public OnGetBuffInfoHandler onGetBuffInfoHandler;
	
	/// <summary>
	/// Whether the next outer-table reposition should reset the scroll view; it is cleared after
	/// one reset.
	/// </summary>
	private bool mResetPostion;
	
	/// <summary>
	/// This and the three flags below track which sub-tables have been placed. Code in this file
	/// only ever sets them to true, so after the first full layout every later sub-table reposition
	/// triggers the outer one.
	/// </summary>
	private bool awakeHasPos;
    public int desWidth
    {
        get;
        set;
    }
    
	private bool talentHasPos;

	private bool fetterHasPos;

	private bool skillHasPos;
    
    public void SetData(GeneralsCard generalCard, bool resetPostion = true, int maxLevel = -1)
    {
		mResetPostion = resetPostion;
        // Couple info belongs only to the player's own general view; otherwise that section is
        // left as it is.
        if (!this.showOtherUserInfo)
        {
        	//只有武将信息需要情侣
        	SetCoupleInfo(generalCard.mMainCard);
        }
        propItem.SetData(generalCard, maxLevel);
        desInfoLabel.text = generalCard.mDesc;
        // The description background is 26 taller than the label. Example: a label 100 high gives
        // a background of 126.
        desBgSpr.height = (int)(desInfoLabel.height + 26);
        if(skillItems == null)
        {
        	skillItems = this.GetComponentsInChildren<GeneralSkillInfoItem>(true);
        }
        int skillItemLenght = skillItems.Length;
        SkillInfo curItemSkill;
        int totalHeight = 0;
        for (int i = 0; i < skillItemLenght; i++)
        {
            GeneralSkillInfoItem curItemObject = skillItems[i];
            // Items 0 and 1 show the card's skills from GetSkill(i); any later item shows the
            // assist skill.
            if (i < 2)
            {
                curItemSkill = generalCard.GetSkill(i);
                // Both the self buff and the target buff are looked up on the card itself.
                curItemObject.SetData(curItemSkill, CardUtil.GetSkillDesc(curItemSkill, generalCard.GetBuffInfo(curItemSkill.mSelfBuffInfoID), generalCard.GetBuffInfo(curItemSkill.mBuffInfoID), 1, "#fff0c2"));
                totalHeight += curItemObject.GetSkillItemTotalHeight();
            }
            else
            {
                curItemSkill = generalCard.mAssistSkill;
                if (curItemSkill != null)
                {
                    NGUITools.SetActive(curItemObject.gameObject, true);
                    // The assist skill parameter comes from the couple module. The attack bonus is
                    // chosen by advanced level, quality, and normal versus monster assist type; a
                    // null result counts as 0.
                    float curAssistSkillParam = GameApp.Inst.ModuleMgr.GetModule<ICouple>().GetAssistGeneralSkillParam(generalCard);
                    CoupleNormalGeneralAttr assistGeneralCoupleAttr = GameApp.Inst.ModuleMgr.GetModule<ICouple>().GetNoramlAssistGeneralSkillAddParam(generalCard.mAdvancedLevel, generalCard.mQua, generalCard.mType == GeneralsType.GT_NormalAssist ? GeneralAssistType.GAT_Normal : GeneralAssistType.GAT_Monster);
					int phyAttackValue = assistGeneralCoupleAttr == null ? 0 : assistGeneralCoupleAttr.mAttackValue;
                    curItemObject.SetData(curItemSkill, CardUtil.GetAssistSkillDesc(curItemSkill, curAssistSkillParam, phyAttackValue, "#fff0c2"), true);
                    totalHeight += curItemObject.GetSkillItemTotalHeight();
                }
                else
                {
                    NGUITools.SetActive(curItemObject.gameObject, false);
                }
            }
            // Marks the skill table for repositioning, which later fires SkillHasPosHandler once
            // the init block has subscribed it.
            this.skillTable.repositionNow = true;
        }
        // The background matches the summed heights of the filled skill rows, and a hidden assist
        // row adds nothing. Example: rows of 132 and 150 give 282.
        this.skillBgSpr.height = totalHeight;
        fetterContainer.SetData(generalCard.mFatterList, generalCard.mMainCard);
        talentContainer.SetData(generalCard.mTalentList);
		// The awake section appears only when awake info exists with an advanced level above 0.
		// Otherwise awakeHasPos is set here, since no awake data is laid out to report it.
		if(generalCard.mAwakeInfo != null && generalCard.mAwakeInfo.mAwakeAdvancedLevel > 0)
		{
			ShowAwakeInfo(true);
			awakeTalentContainer.SetData(generalCard.mAwakeInfo.mAwakeTalents);
			awakePropItem.SetData(generalCard.mAwakeInfo);	
		}
		else
		{
			awakeHasPos = true;
			ShowAwakeInfo(false);
		}
        if (this.init == false)
        {			
			// The skill table's callback is replaced, while the other three are chained with +=,
			// so the containers' own background-resize callbacks still run.
			this.skillTable.onReposition = this.SkillHasPosHandler;
		    fetterContainer.table.onReposition += FetterHasPosHandler;
		    talentContainer.table.onReposition += TalentHasPosHandler;
			awakeTalentContainer.table.onReposition += AwakeTalentHasPosHandler;
			init = true;
        }
    }
	
	private void ShowAwakeInfo(bool show)
	{
		NGUITools.SetActive(awakePropItem.transform.parent.gameObject, show);
		NGUITools.SetActive(awakeTalentContainer.gameObject, show);	
	}
	
	private void SetCoupleInfo(bool isMainGeneral)
	{
		ICouple coupleModule = GameApp.Inst.ModuleMgr.GetModule<ICouple>();
		IUser userModule = GameApp.Inst.ModuleMgr.GetModule<IUser>();
		// Couple info appears once the user's level reaches the couple module's open level. Below
		// that level, nulls are passed so the section is hidden.
		if (coupleModule.GetOpenLevel() <= userModule.mUserInfo.mLevel)
		{
			SetCoupleInfo(isMainGeneral, coupleModule.mCouple,coupleModule.mAttackAssistSkillInfo,coupleModule.GetAssistSkillParam(),coupleModule.GetCoupleLevelInfo(coupleModule.mCoupleLevel));
		}
		else
		{
			SetCoupleInfo(isMainGeneral,null,null,0,null);
		}			
	}
	
	public void SetCoupleInfo(bool isMainGeneral, GeneralsTemplate coupleCard, SkillInfo skillInfo, float skillParam, CoupleExpTemplate nowLevelInfo)
	{
		// A general that is not the main one never shows the couple section.
		if(!isMainGeneral)
		{
			NGUITools.SetActive(coupleInfoItem.transform.parent.gameObject,false);
			return;
		}			
		if(coupleCard != null)
		{
			NGUITools.SetActive(coupleInfoItem.transform.parent.gameObject,true);				
			coupleInfoItem.SetData(coupleCard, skillInfo, skillParam, nowLevelInfo);
			// The couple background height follows the height reported by the couple item.
			coupleBgSpr.height = coupleInfoItem.GetCoupleInfoItemTotalHeight();
		}					
		else		
		{
			NGUITools.SetActive(coupleInfoItem.transform.parent.gameObject,false);
			return;
		}
	}

    public void SetData(GeneralsCardVO generalsVO, bool resetPostion = true)
    {
  		mResetPostion = resetPostion;
        // The VO view has no couple or awake section. awakeHasPos is set directly so ReposScroller
        // does not wait on the awake table.
        SetCoupleInfo(false);
		ShowAwakeInfo(false);
		awakeHasPos = true;
        propItem.SetData(generalsVO);
        desInfoLabel.text = generalsVO.mDesc;
        desBgSpr.height = (int)(desInfoLabel.height + 26);
        if(skillItems == null)
        {
        	skillItems = this.GetComponentsInChildren<GeneralSkillInfoItem>(true);
        }
        int skillItemLenght = skillItems.Length;
        SkillInfo curItemSkill;
        int totalHeight = 0;
        for (int i = 0; i < skillItemLenght; i++)
        {
            GeneralSkillInfoItem curItemObject = skillItems[i];
            if (i < 2)
            {
                curItemSkill = generalsVO.skillInfoList[i];
                // Buffs are resolved through onGetBuffInfoHandler, so it must be assigned before
                // this overload runs; invoking a null delegate throws.
                curItemObject.SetData(curItemSkill, CardUtil.GetSkillDesc(curItemSkill, onGetBuffInfoHandler(curItemSkill.mSelfBuffInfoID), onGetBuffInfoHandler(curItemSkill.mBuffInfoID), 1, "#fff0c2"));
                totalHeight += curItemObject.GetSkillItemTotalHeight();
            }
            else
            {
                // The assist skill id is resolved through the generals module, and a null result
                // hides the row.
                curItemSkill = GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetSkillInfo(generalsVO.mAssistSkill);
                if (curItemSkill != null)
                {
                    NGUITools.SetActive(curItemObject.gameObject, true);
                    float curAssistSkillParam = curItemSkill.mSkillPara;
                    // The skill's own mSkillPara and advanced level 1 are used here, instead of
                    // values from a live card.
                    CoupleNormalGeneralAttr assistGeneralCoupleAttr = GameApp.Inst.ModuleMgr.GetModule<ICouple>().GetNoramlAssistGeneralSkillAddParam(1, generalsVO.mQua, generalsVO.mType == GeneralsType.GT_NormalAssist ? GeneralAssistType.GAT_Normal : GeneralAssistType.GAT_Monster);
					int phyAttackValue = assistGeneralCoupleAttr == null ? 0 : assistGeneralCoupleAttr.mAttackValue;                  
					curItemObject.SetData(curItemSkill, CardUtil.GetAssistSkillDesc(curItemSkill, curAssistSkillParam, phyAttackValue, "#fff0c2"), true);
                    totalHeight += curItemObject.GetSkillItemTotalHeight();
                }
                else
                {
                    NGUITools.SetActive(curItemObject.gameObject, false);
                }
            }
            this.skillTable.repositionNow = true;
        }
        this.skillBgSpr.height = totalHeight;
        // Passes false where the card overload passes the card's mMainCard.
        fetterContainer.SetData(generalsVO.fetterList, false);
        talentContainer.SetData(generalsVO.talentList);
        if (this.init == false)
        {
			this.skillTable.onReposition = this.SkillHasPosHandler;
		    fetterContainer.table.onReposition += this.FetterHasPosHandler;
		    talentContainer.table.onReposition += this.TalentHasPosHandler;
            init = true;
        }
    }

    /// <summary>
    /// Called by the window on each page change.
    /// </summary>
    public void ResetSkillScrollView()
    {
        scrollView.ResetPosition();
    }	
	
	private void AwakeTalentHasPosHandler()
	{
		awakeHasPos = true;
		ReposScroller();
	}

	private void TalentHasPosHandler()
	{
		talentHasPos = true;
		ReposScroller();
	}

	private void FetterHasPosHandler()
	{
		fetterHasPos = true;
		ReposScroller();
	}

	private void SkillHasPosHandler()
	{
		skillHasPos = true;
		ReposScroller();
	}

	/// <summary>
	/// Runs on every sub-table reposition. Once all four flags are true, it installs the
	/// outer-table callback and triggers a reposition. The scroll resets at most once per SetData
	/// call with resetPostion true, because the callback clears mResetPostion.
	/// </summary>
	private void ReposScroller()
	{
		if(talentHasPos && fetterHasPos && skillHasPos && awakeHasPos)
		{
			table.onReposition = ()=>
			{
				if(mResetPostion)
				{
					this.scrollView.ResetPosition();	
					mResetPostion = false;
				}
			};
			table.repositionNow = true;
		}		
	}	
}
