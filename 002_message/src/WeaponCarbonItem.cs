/*
 * Fills one list cell for a magic-weapon duplicate. SetData takes a MagicWeaponDuplicate, looks up
 * its chip item and template through the item and magic-weapon modules, and points the render
 * camera at the given texture. It then shows either the lock-condition list, when the status is
 * MWDS_Locked, or the content panel with chip name, boss head and, for non-normal duplicates, a
 * close-time countdown. GetStateSprite and GetStateName map status, boss presence and type to an
 * icon and a text. hadMagicWeapon is set in SetData before GetWeaponNum reads it, so that order
 * must hold, and a click or the end of the countdown is passed out through the two public
 * delegates with the stored mCarbon.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;

public class WeaponCarbonItem : UIStyleStateItem
{
    /// <summary>
    /// Raised by OnClick with the duplicate last passed to SetData.
    /// </summary>
    public delegate void OnClickItemHandler(MagicWeaponDuplicate info);
    /// <summary>
    /// Raised when the close-time countdown ends or is already past, with this cell passed in so
    /// the listener can tell which cell expired.
    /// </summary>
    public delegate void OnFinishCountTimeHandler(WeaponCarbonItem weaponCarbonItem, MagicWeaponDuplicate info);

    /// <summary>
    /// Sprite names that GetStateSprite assigns to stateSprite.
    /// </summary>
    const string YI_TONG_GUAN = "yitongguan_icon";
    const string TONG_GUAN = "tongguan_icon";
    const string WEI_JIE_SUO = "weijiesuo_icon";
    const string TONG_GUAN_HUI = "tongguan_hui_icon";
    public UILabel nameLabel;

    public Camera rtCamera;
    public UITexture renderTexture;
    public CardModelContainer mCardModel;

    public GameObject mContentPanel = null;

    public UILabel piecesNumLabel;

    public UIRichText pieceNameLabel;
    public UITimeCountDownLabel timeCountLabel;
    public UIRichText dayCountLabel;
    public UILabel timePanelLabel;

    public GameObject randomCarbonObj;

    public GameObject bossPanel;
    public GameObject bossForbiddenSprite;

    public UILabel bossNameLabel;

    public GameObject headContainer;

    public GameObject bossItem_Prefab;
    private CardHeadTexture bossItem;

    public GameObject mOpenConditionPanel;
    public UIPrefabPool mOpenConditionPool;
    public UIGridPlusComp mOpenConditionContainer;

    public OnClickItemHandler onClickItemHandler;
    public OnFinishCountTimeHandler onFinishCountTimeHandler;

    public UISprite stateSprite;
    public UISprite lineSprite;

    public GameObject hadMgWeaponIcon;

    /// <summary>
    /// Style states this cell can take; stateType exposes this enum to the UIStyleStateItem base,
    /// and SetData sets normal for unlocked duplicates.
    /// </summary>
    public enum WeaponItemState
    {
        normal,
        gray
    }

    protected override System.Type stateType
    {
        get { return typeof(WeaponItemState); }
    }

    public UISprite backgroundSprite;
    public UIGridPlusComp typeIconGrid;
    public UILabel stateLabel;
    public GameObject lightObi;
    public UIPrefabPool headItemPool;
    public GameObject doubleObj;
    private bool hadMagicWeapon;
    /// <summary>
    /// Duplicate from the last SetData call; GetWeaponNum, FreshTime and OnClick all read it, so
    /// they act on whatever data was set last.
    /// </summary>
    private MagicWeaponDuplicate mCarbon;
    /// <summary>
    /// index offsets the render camera; a non-null mRenderTexture replaces both the camera target
    /// and the displayed texture; isShowPieceNum toggles the chip count; doubleState toggles
    /// doubleObj.
    /// </summary>
    public void SetData(MagicWeaponDuplicate carbon, int index = 0, RenderTexture mRenderTexture = null, bool isShowPieceNum = true,bool doubleState = false)
    {
        NGUITools.SetActive(doubleObj.gameObject,doubleState);
        mCarbon = carbon;

        IMagicWeapon mComp = GameApp.Inst.ModuleMgr.GetModule<IMagicWeapon>();
        IItem iitem = GameApp.Inst.ModuleMgr.GetModule<IItem>();
        Item pieceItem = iitem.GetItemByTemplateId(mCarbon.mMagicWeaponChipId);
        ItemTemplate mChip = iitem.GetItemTemplate(mCarbon.mMagicWeaponChipId);
        nameLabel.text = mCarbon.mMagicWeaponTemplate.mName;

        if (mRenderTexture != null)
        {
            rtCamera.targetTexture = mRenderTexture;
            renderTexture.mainTexture = mRenderTexture;
        }
        // Each index step moves the camera 2000 units along x, e.g. index 3 puts it at (6000,
        // 2000, 0), so cells with different indexes keep their cameras apart; cells given the same
        // index share one position.
        rtCamera.transform.localPosition = new Vector3(2000 * index, 2000, 0);
        mCardModel.SetData(GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetMagicWeaponData(mCarbon.mMagicWeaponTemplate.mAvatar));
        // A boss counts only when both the boss level and its template are present; this flag
        // drives the icon, the state text and the boss panel.
        bool hasboss = mCarbon.mBossLevel != null && mCarbon.mBossLevel.mBossTemplate != null;
        // Locked duplicates show the open-condition panel instead of the content panel; lightObi
        // follows the content panel.
        NGUITools.SetActive(mContentPanel, mCarbon.mStatus != MagicWeaponDuplicateStatus.MWDS_Locked);
        NGUITools.SetActive(mOpenConditionPanel, mCarbon.mStatus == MagicWeaponDuplicateStatus.MWDS_Locked);
        NGUITools.SetActive(lightObi, carbon.mStatus != MagicWeaponDuplicateStatus.MWDS_Locked);
        string stateSpIconStr = GetStateSprite(mCarbon.mStatus, hasboss, mCarbon.mType);
        // An empty sprite name, as for an open non-normal duplicate, hides the state sprite
        // instead of showing a blank one.
        NGUITools.SetActive(stateSprite.gameObject, !string.IsNullOrEmpty(stateSpIconStr));
        stateSprite.spriteName = stateSpIconStr;

        // Locked duplicates keep the previous stateLabel text; the label is hidden for them just
        // below.
        if (mCarbon.mStatus != MagicWeaponDuplicateStatus.MWDS_Locked)
        {
            stateLabel.text = GetStateName(mCarbon.mStatus, hasboss, mCarbon.mType);
        }
        // The state text shows only for unlocked duplicates without a boss; with a boss, the boss
        // panel takes its place.
        if (hasboss||mCarbon.mStatus == MagicWeaponDuplicateStatus.MWDS_Locked)
        {
            NGUITools.SetActive(stateLabel.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(stateLabel.gameObject, true);
        }

        // Owning at least one weapon of this template switches GetWeaponNum to showing only the
        // owned chip count, so this must run before GetWeaponNum.
        if (mComp.GetSameTemplateMagicWeaponCount(mCarbon.mMagicWeaponTemplate.mTemplateId) != 0)
        {
            hadMagicWeapon = true;
            NGUITools.SetActive(hadMgWeaponIcon, true);
        }
        else
        {
            hadMagicWeapon = false;
            NGUITools.SetActive(hadMgWeaponIcon, false);
        }

        GetWeaponNum(pieceItem, isShowPieceNum);

        if (mCarbon.mStatus == MagicWeaponDuplicateStatus.MWDS_Locked)
        {
            List<SingLeftleLabelItem> list = new List<SingLeftleLabelItem>();
            // Spawns one pooled label per lock condition and returns them in list; filling stops
            // at the first null condition.
            mOpenConditionPool.SetSpawnCount<SingLeftleLabelItem>(mCarbon.mLockCondList.Count, ref list);

            for (int i = 0; i < list.Count; i++)
            {
                if (mCarbon.mLockCondList[i] != null)
                {
                    list[i].SetData(GetDuplicateDescStr(mCarbon.mLockCondList[i]), false);
                }
                else
                {
                    break;
                }
            }
            // Asks the grid to lay out the spawned condition labels again.
            mOpenConditionContainer.repositionNow = true;
        }
        else
        {
            // Rich text where {2} is the localized prefix and {0} the chip name, colored from the
            // weapon's star and quality.
            pieceNameLabel.text = string.Format("<font color='ffdcc2'>{2} <font name='FZY3JW' size='20' color='{1}'><effect style='shadow' color='#251a10' x='1' y='1'>{0}</effect></font></font>",
                mChip.mName, NGUIText.EncodeColor32(CardUtil.GetCardNameTextColor(ResourceType.RT_MagicWeapon, carbon.mMagicWeaponTemplate.mStar, carbon.mMagicWeaponTemplate.mQua, 1)), LanguageMgr.languageData.catchMonster_can_get);
            NGUITools.SetActive(bossPanel, hasboss);
            if (hasboss)
            {
                bossNameLabel.text = mCarbon.mBossLevel.mBossName;
                bossNameLabel.color = CardUtil.GetGeneralCardTextColor(mCarbon.mBossLevel.mBossTemplate.mQua);

                // The pool is set to hold one head item, which shows the boss template and its VIP
                // level.
                GeneralCardHeadItem item = headItemPool.SetSpawnCount<GeneralCardHeadItem>();
                item.SetData( mCarbon.mBossLevel.mBossTemplate, 1, false, false,mCarbon.mBossLevel.mBossVipLevel);

                // The forbidden sprite marks a boss level that is still locked even though the
                // duplicate itself is open.
                NGUITools.SetActive(bossForbiddenSprite.gameObject, mCarbon.mBossLevel.mStatus == MagicWeaponDuplicateLevelStatus.MWDLS_Locked);
            }

            // Non-normal duplicates get the alternate background, the random-duplicate marker, the
            // time panel and a countdown to mCloseTime; normal ones hide all of these.
            backgroundSprite.spriteName = mCarbon.mType != MagicWeaponDuplicateType.MWDT_Normal ? "beijingkuang_2" : "beijingkuang";
            NGUITools.SetActive(randomCarbonObj, mCarbon.mType != MagicWeaponDuplicateType.MWDT_Normal);
            NGUITools.SetActive(timePanelLabel.gameObject, mCarbon.mType != MagicWeaponDuplicateType.MWDT_Normal);
            if (mCarbon.mType != MagicWeaponDuplicateType.MWDT_Normal)
            {
                StartTimeCountDown(mCarbon.mCloseTime);
            }
            // Only unlocked duplicates set the style state here; a locked cell keeps whatever
            // state it had before.
            styleState = WeaponItemState.normal.ToString();
        }
        typeIconGrid.repositionNow = true;
    }
    /// <summary>
    /// Turns one lock condition into a rich-text line colored by mFinished. mParam is a level, VIP
    /// level or star count for the first three types, and a template id resolved to a name for the
    /// last two; unknown types give an empty line.
    /// </summary>
    private string GetDuplicateDescStr(MagicWeaponDuplicateLockCond item)
    {
        LogWrapper.LogInfo("MagicWeaponDuplicateLockType is" + item.mType.ToString());
        switch (item.mType)
        {
            case MagicWeaponDuplicateLockType.MWDLT_UserLevel:
                return string.Format("<font name='FZY3JW' size='18' color='#{1}'><effect style='shadow' color='#251a10' x='1' y='1'>>{2}{0}</effect></font>", item.mParam, item.mFinished ? "ffdcc2" : "ff0000", LanguageMgr.languageData.gp_playerLevel);
            case MagicWeaponDuplicateLockType.MWDLT_VipLevel:
                return string.Format("<font name='FZY3JW' size='18' color='#{1}'><effect style='shadow' color='#251a10' x='1' y='1'>>Vip. {0}</effect></font>", item.mParam, item.mFinished ? "ffdcc2" : "ff0000");
            case MagicWeaponDuplicateLockType.MWDLT_PveStar:
                return string.Format(LanguageMgr.languageData.magWC_hadStarNum, item.mParam, item.mFinished ? "ffdcc2" : "ff0000");
            case MagicWeaponDuplicateLockType.MWDLT_GetMagicWeapon:
                return string.Format("<font name='FZY3JW' size='18' color='#{1}'><effect style='shadow' color='#251a10' x='1' y='1'>>{2} {0}</effect></font>", GameApp.Inst.ModuleMgr.GetModule<IMagicWeapon>().GetMagicWeaponTemplate(item.mParam).mName,
                                item.mFinished ? "ffdcc2" : "ff0000", LanguageMgr.languageData.saleBag_getLabel);
            case MagicWeaponDuplicateLockType.MWDLT_PassMagicWeaponDuplicate:
                return string.Format("<font name='FZY3JW' size='18' color='#{1}'><effect style='shadow' color='#251a10' x='1' y='1'>>{2} {0}</effect></font>", GameApp.Inst.ModuleMgr.GetModule<IMagicWeaponDuplicate>().GetMagicWeaponDuplicateTemplate(item.mParam).mName,
                                item.mFinished ? "ffdcc2" : "ff0000", LanguageMgr.languageData.factionPve_pass);
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// needNum comes from the template's compose count and haveNum from the chip item, or 0 when
    /// the player holds none. Without an owned weapon it shows have/need, capped at need/need once
    /// enough: need 50 and have 30 shows 30/50 in the shortage color, while have 60 shows 50/50.
    /// With an owned weapon only the held count is shown.
    /// </summary>
    private void GetWeaponNum(Item pieceItem, bool isShowPieceNum = true)
    {
        NGUITools.SetActive(piecesNumLabel.gameObject, isShowPieceNum);

        if (isShowPieceNum)
        {
            int needNum = mCarbon.mMagicWeaponTemplate.mComposeCount;
            int haveNum = pieceItem == null ? 0 : pieceItem.mCount;

            if (!hadMagicWeapon)
            {
                piecesNumLabel.text = needNum <= haveNum ? string.Format("[aeff00]{0}/{1}[-]", needNum, needNum) : string.Format("[ff0000]{0}[-][ffdcc2]/{1}[-]", haveNum, needNum);
            }
            else
            {
                piecesNumLabel.text = string.Format("[ffdcc2]{0}[-]", haveNum);
            }
        }
    }

    /// <summary>
    /// Maps star 1 to 5 to a color string; stars outside 3 to 5 get the same value as 1 and 2.
    /// </summary>
    private string GetNameColor(int star)
    {
        string mColor = string.Empty;
        switch (star)
        {
            case 1:
            case 2:
                mColor = "#ffffff";
                break;
            case 3:
                mColor = "#a5c442";
                break;
            case 4:
                mColor = "#0600fa";
                break;
            case 5:
                mColor = "#a267fa";
                break;
            default:
                mColor = "#ffffff";
                break;
        }
        return mColor;
    }

    /// <summary>
    /// Locked always gives the lock icon; open gives an icon only for normal duplicates; passed
    /// gives the boss icon for a normal duplicate with a boss and the other passed icon otherwise.
    /// Any other status yields an empty name, which hides the sprite.
    /// </summary>
    private string GetStateSprite(MagicWeaponDuplicateStatus status, bool hasBoss, MagicWeaponDuplicateType mType)
    {
        string mIcon = string.Empty;
        switch (status)
        {
            case MagicWeaponDuplicateStatus.MWDS_Locked:
                mIcon = WEI_JIE_SUO;
                break;
            case MagicWeaponDuplicateStatus.MWDS_Open:
                if (mType == MagicWeaponDuplicateType.MWDT_Normal)
                {
                    mIcon = TONG_GUAN_HUI;
                }
                break;
            case MagicWeaponDuplicateStatus.MWDS_Passed:
                if (mType == MagicWeaponDuplicateType.MWDT_Normal)
                {
                    mIcon = hasBoss ? TONG_GUAN : YI_TONG_GUAN;
                }
                else
                {
                    mIcon = YI_TONG_GUAN;
                }
                break;
        }
        LogWrapper.LogCritical(status.ToString()+"///"+mType+ "magic namename:"+mIcon );
        return mIcon;
    }

    /// <summary>
    /// Same case split as GetStateSprite without a locked case: open normal duplicates share the
    /// boss text, passed ones choose by boss and type, and every other combination returns empty.
    /// </summary>
    private string GetStateName(MagicWeaponDuplicateStatus status, bool hasBoss, MagicWeaponDuplicateType mType)
    {
        string str = string.Empty;
        switch (status)
        {
            case MagicWeaponDuplicateStatus.MWDS_Open:
                if (mType == MagicWeaponDuplicateType.MWDT_Normal)
                {
                    str = LanguageMgr.languageData.magWC_havePassBoss;
                }
                break;
            case MagicWeaponDuplicateStatus.MWDS_Passed:
                if (mType == MagicWeaponDuplicateType.MWDT_Normal)
                {
                    str = hasBoss ? LanguageMgr.languageData.magWC_havePassBoss : LanguageMgr.languageData.magWC_havePassMagicWeapon;
                }
                else
                {
                    str = LanguageMgr.languageData.magWC_havePassMagicWeapon;
                }
                break;
        }
        return str;
    }

    /// <summary>
    /// Times are Unix seconds and whole days come from integer division, e.g. 90000 s gives
    /// 90000/60/60/24 = 1, so the day label shows and the ticking label hides. Under a day the
    /// ticking label counts down and calls FreshTime at zero; a time already reached calls
    /// FreshTime at once without starting a countdown.
    /// </summary>
    private void StartTimeCountDown(int happenTime)
    {
        int layGapTime = happenTime - TimeUtil.GetNowUnixTicks();
        int days = layGapTime / 60 / 60 / 24;
        NGUITools.SetActive(timeCountLabel.gameObject, days == 0);
        NGUITools.SetActive(dayCountLabel.gameObject, days > 0);

        if (days > 0)
        {
            dayCountLabel.text = string.Format("<font name='Arial' size='20' color='#00f6ff'>{0}</font>{1}", days, LanguageMgr.languageData.activityreward_dayname);
        }
        else
        {
            if (layGapTime <= 0)
            {
                FreshTime();
                return;
            }
            timeCountLabel.SetValue(layGapTime, true);
            // Assigning rather than adding replaces any finish handler left from an earlier
            // SetData on this reused cell.
            timeCountLabel.onCountFinishHandler = delegate()
            {
                FreshTime();
            };
        }
    }

    /// <summary>
    /// Forwards expiry to the owner with this cell and its duplicate; does nothing when no handler
    /// is set.
    /// </summary>
    private void FreshTime()
    {
        if (onFinishCountTimeHandler != null)
        {
            onFinishCountTimeHandler(this, mCarbon);
        }
    }

    /// <summary>
    /// Receives NGUI's OnClick message for this object and passes the current duplicate to the
    /// click handler if one is set.
    /// </summary>
    private void OnClick()
    {
        if (onClickItemHandler != null)
        {
            onClickItemHandler(mCarbon);
        }
    }
}
