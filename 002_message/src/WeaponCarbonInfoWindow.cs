/*
 * Fills and manages the NGUI panel for one magic weapon duplicate. The controller calls SetData to
 * build the header, the weapon head icon and a pooled list of challenge level items, and then
 * calls SetChallengeNum and SetWeaponAndPieceNum for the counters. The window also shows a server
 * buff countdown and a goal popup placed over the level that opened it, with the mask panel shown
 * behind the popup. Dispose removes the click delegates from the pooled items.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponCarbonInfoWindow : UIBasePane
{
	public UILabel mChallengeNumLabel;
	public UIButton mAddChallengeNumBtn;

	public UIButton ruleBtn;

	public UISprite typeSprite;
	public UILabel mWeaponNameLabel;
	public UILabel mPiecesNumLabel;
	public UISprite mHadWeaponSpri;
	public UIButton mCompoundBtn;
	public UILabel mWeaponInfoLabel;
	
	
	public GameObject headContainer;
	public GameObject weapon_Prefab;
	/// <summary>
	/// Created on the first SetData and reused on every later call.
	/// </summary>
	private EquipCardHeadItem weaponItem;

    public UILabel mBuffCloseTips;
    public UITimeCountDownLabel timeCountLabel;
	public UIRichText mPowerTips;

	public UIButton mRankBtn;
	public UIPrefabPool itemPool;
	public UIGridPlusComp container;
	public UIScrollView scrollView;

	public GameObject								carbon_Prefab;
    /// <summary>
    /// Created lazily in SetData and refreshed again by SetWeaponAndPieceNum, so SetData must run
    /// first.
    /// </summary>
    private WeaponCarbonItem weaponCarbonItem;
	public GameObject carbonContainer;

	public UIPanel mPopupPanel;
	public GameObject mExtraMissionPanel;
	public UISprite mExtraMissionBg;
	public UIPrefabPool autoExtraMissionPool;
	public UIGridPlusComp autoExtraMissionContainer;

	private MagicWeaponDuplicate mCarbon;

    /// <summary>
    /// Filled by the item pool, which resizes this same list on each SetData.
    /// </summary>
    private List<WeaponChallengeItem> challengeItems = new List<WeaponChallengeItem>();
    /// <summary>
    /// Builds the whole view from the duplicate. The rank button and the popup are hidden here, and
    /// the weapon head gets a click collider only when a handler is given.
    /// </summary>
    public void SetData(MagicWeaponDuplicate carbon, int energy, List<ServerBuff> buffs, WeaponChallengeItem.OnClickChallengeBtnHandler onClickChallengeBtnHandler, WeaponChallengeItem.OnClickDeclarationBtnHandler onClickDeclarationBtnHandler, EventDelegate.Callback onClickWeaponHeadHandler)
    {
        mCarbon = carbon;
        SetCountDown(buffs);
        NGUITools.SetActive(mPopupPanel.gameObject, false);
		mPowerTips.text = string.Format (LanguageMgr.languageData.magicWC_EveryTimeConsume, "<img name='enegryIcon'></img><font name='Arial' size='22' color='aeff00'>" + mCarbon.mCostEnergy.ToString () +  "</font>");
		NGUITools.SetActive(mRankBtn.gameObject, false);
		if (null == weaponCarbonItem)
		{
			weaponCarbonItem = NGUITools.AddChild(carbonContainer, carbon_Prefab).GetComponent<WeaponCarbonItem>();
		}
		weaponCarbonItem.SetData(mCarbon, 0, null, false, false);
        typeSprite.spriteName = CardUtil.GetEquipTypeIcon(mCarbon.mMagicWeaponTemplate.mEffectShowType);

        mWeaponNameLabel.text = mCarbon.mMagicWeaponTemplate.mName;
        mWeaponInfoLabel.text = mCarbon.mMagicWeaponTemplate.mDesc;


		if (null == weaponItem)
		{
			GameObject go = NGUITools.AddChild(headContainer, weapon_Prefab);
			weaponItem = go.GetComponent<EquipCardHeadItem>();
		}

	    if (onClickWeaponHeadHandler != null)
	    {
			NGUITools.AddWidgetCollider(weaponItem.gameObject);
            UIEventListener.Get(weaponItem.gameObject).onClick = (GameObject rego) =>
            {
                onClickWeaponHeadHandler();
            };
	    }

		NGUITools.SetActive(weaponItem.levelObj.gameObject, false);
        weaponItem.SetData(mCarbon.mMagicWeaponTemplate.mStar, 0, mCarbon.mMagicWeaponTemplate.mQua, mCarbon.mMagicWeaponTemplate.mHead, "UI/MagicWeaponIcon/", QualityType.magic, false, true);


	    // Collects levels in order up to and including the first locked one. The boss level is
	    // added only when it exists and is not locked. For example, levels A and B open, C locked,
	    // D and an open boss give A, B, C, boss.
	    List<MagicWeaponDuplicateLevel> levelList = new List<MagicWeaponDuplicateLevel>();
        int i;
        for (i = 0; i < mCarbon.mLevelList.Count; i++)
        {
            levelList.Add(mCarbon.mLevelList[i]);
            if (mCarbon.mLevelList[i].mStatus == MagicWeaponDuplicateLevelStatus.MWDLS_Locked)
            {
                break;
            }
        }
        if (mCarbon.mBossLevel != null && mCarbon.mBossLevel.mStatus != MagicWeaponDuplicateLevelStatus.MWDLS_Locked)
        {
            levelList.Add(mCarbon.mBossLevel);
        }

        // Reversed so the newest reachable level, or the boss, sits at the top. The example above
        // becomes boss, C, B, A.
        levelList.Reverse();

        // Spawns exactly one item per collected level, so the indexes of challengeItems and
        // levelList line up in the loop below.
        itemPool.SetSpawnCount(levelList.Count, ref challengeItems);

        for (i = 0; i < challengeItems.Count; i++)
        {
            if (levelList[i] != null)
            {
                challengeItems[i].onClickGoalBtnHandler = onClickGoalBtnHandler;
                challengeItems[i].onClickChallengeBtnHandler = onClickChallengeBtnHandler;
                challengeItems[i].onClickDeclarationBtnHandler = onClickDeclarationBtnHandler;
                challengeItems[i].SetData(mCarbon, levelList[i]);
            }
            else
            {
                break;
            }
        }

        container.repositionNow = true;
        scrollView.ResetPosition();
    }

    /*更新boss关卡*/
    public void UpdateBossLevelItem()
    {
        // After the reversal in SetData, the boss level, when it was added, is the item at index
        // 0.
        if (challengeItems != null && (challengeItems[0] != null))
        {
            challengeItems[0].SetData(mCarbon,mCarbon.mBossLevel);
        }
    }

	public void SetWeaponAndPieceNum(bool hadWeapon, int needPieceCount, int pieceItemCount)
	{
		NGUITools.SetActive(mHadWeaponSpri.gameObject,hadWeapon);
		NGUITools.SetActive(mCompoundBtn.gameObject,!hadWeapon);
        // Before the weapon is owned, the label shows held chips over needed chips, with one color
        // code when there are enough and another when there are not. For example, 3 of 10 gives
        // "[ba3232]3[-]/10". Once the weapon is owned, only the held count is shown.
        mPiecesNumLabel.text = !hadWeapon ? string.Format("[{0}]{1}[-]/{2}", (needPieceCount <= pieceItemCount) ? "aeff00" : "ba3232", pieceItemCount, needPieceCount) : string.Format("{0}", pieceItemCount);

		weaponCarbonItem.SetData(mCarbon, 0, null, false, false);
	}

    public void SetChallengeNum(int num)
    {
        mChallengeNumLabel.text = string.Format("{0}", num) ;
    }

	public bool IsPopUpTipItem()
	{
		return NGUITools.GetActive(mPopupPanel.gameObject);
	}

	/// <summary>
	/// Hides the goal popup and lowers the mask back to depth 3.
	/// </summary>
	public void OnClosePopUp()
	{
		NGUITools.SetActive(mPopupPanel.gameObject, false);
		GameApp.Inst.maskPanel.MaskCover(false, 3, GameViewTag.weaponCarbonInfo, null);
	}

	/// <summary>
	/// Opens the goal popup for one level. The mask is raised to depth 13, just below the popup at
	/// 14, and clicking the mask closes the popup and lowers the mask again.
	/// </summary>
	private void onClickGoalBtnHandler(MagicWeaponDuplicateLevel carbonItem, Vector3 pos)
	{
		mPopupPanel.depth = 14;
		GameApp.Inst.maskPanel.MaskCover(true, 13, GameViewTag.weaponCarbonInfo, () =>
		                                      {
			if(NGUITools.GetActive(mPopupPanel))
			{
				NGUITools.SetActive(mPopupPanel.gameObject, false);
				GameApp.Inst.maskPanel.MaskCover(false, 3, GameViewTag.weaponCarbonInfo, null);
			}
		});
		NGUITools.SetActive(mPopupPanel.gameObject, true);

		List<WeaponExtraMissionItem> autoExtraMissionItems = new List<WeaponExtraMissionItem>();
		// Spawns one extra mission item per target of the clicked level.
		autoExtraMissionPool.SetSpawnCount(carbonItem.mTargets.Count, ref autoExtraMissionItems);

		for (int i = 0; i < autoExtraMissionItems.Count; i++)
		{
			if(carbonItem.mTargets[i] != null)
			{
				autoExtraMissionItems[i].SetData(carbonItem.mTargets[i]);
			}else
			{
				break;
			}
		}

		autoExtraMissionContainer.repositionNow = true;

		// The panel is first moved to the world position of the clicked item and then shifted by a
		// fixed local offset.
		mExtraMissionPanel.transform.position = pos;
		mExtraMissionPanel.transform.localPosition = mExtraMissionPanel.transform.localPosition + new Vector3(210f, 117f);
	}


	#region buff 倒计时


    /// <summary>
    /// Only the first buff is shown: its opener's name and a countdown to its end time. The tip is
    /// hidden when the list is empty.
    /// </summary>
    public void SetCountDown(List<ServerBuff> buffs)
    {
        NGUITools.SetActive(mBuffCloseTips.gameObject, buffs.Count != 0);
        if (buffs.Count > 0)
        {
            mBuffCloseTips.text = buffs[0].mOpenUserName;
            StartTimeCountDown(buffs[0].mEndTime);
        }
    }

    /// <summary>
    /// The gap is the end time minus the current Unix time. A gap that is zero or negative hides
    /// the tip at once instead of starting the label's countdown.
    /// </summary>
    void StartTimeCountDown(int happenTime)
    {
        var gapTime = happenTime - TimeUtil.GetNowUnixTicks();

        if (gapTime <= 0)
        {
            FreshTime(true, true);
            return;

        }

        timeCountLabel.SetValue(gapTime);
        timeCountLabel.onCountFinishHandler = () =>
        {
            FreshTime(true, true);
        };
    }

    /// <summary>
    /// Hides the buff tip only when both flags are true, which holds for every call shown here.
    /// </summary>
    private void FreshTime(bool gapTimeIsZero, bool freshCall = true)
    {
        if (gapTimeIsZero)
        {
            if (freshCall)
            {
                NGUITools.SetActive(mBuffCloseTips.gameObject, false);
            }
        }
    }

	#endregion

	#region dispose
	/// <summary>
	/// Unsubscribes the goal handler and the given delegates from every pooled challenge item.
	/// </summary>
	public void Dispose(WeaponChallengeItem.OnClickChallengeBtnHandler onClickChallengeBtnHandler, WeaponChallengeItem.OnClickDeclarationBtnHandler onClickDeclarationBtnHandler)
	{
		for (int i = 0; i < challengeItems.Count; i++)
		{
			challengeItems[i].onClickGoalBtnHandler -= onClickGoalBtnHandler;
			challengeItems[i].onClickChallengeBtnHandler -= onClickChallengeBtnHandler;
			challengeItems[i].onClickDeclarationBtnHandler -= onClickDeclarationBtnHandler;
		}
	}
	#endregion

}
