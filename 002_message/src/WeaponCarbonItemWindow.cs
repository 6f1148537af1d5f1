/*
 * Fills the detail popup for a magic weapon in one of two ways. With a duplicate, it shows name,
 * model and chip count, plus the open conditions for a locked normal duplicate, and keeps the
 * go-to button visible. With only a template, it hides the go-to button and the condition grid and
 * shows a fixed drop text. Both paths set mCarbonDup before calling GetWeaponNum, which reads the
 * owned count and chip count through the magic-weapon module.
 */
using System.Collections.Generic;
using UnityEngine;

public class WeaponCarbonItemWindow : UIBasePane
{
    public UIButton goToBtn;
    public UIButton closeBtn;

    public UILabel nameLabel;

    public Camera rtCamera;
    public UITexture renderTexture;
    public CardModelContainer mCardModel;

    public UILabel piecesNumLabel;

    public GameObject mOpenConditionPanel;
    public UIPrefabPool mOpenConditionPool;
    public UIGridPlusComp mOpenConditionContainer;
    public UILabel labelObj;
	
	public RenderTexture mRenderTexture;

    private MagicWeaponTemplate mCarbonDup;

    private bool hadMagicWeapon;

    /// <summary>
    /// Resets the go-to button, text label and piece count first, so a null duplicate still leaves
    /// them in that state before returning. Non-normal duplicates show a drop text instead of
    /// conditions.
    /// </summary>
    public void SetData(MagicWeaponDuplicate mCarbon, bool isShowPieceNum = true)
    {
        NGUITools.SetActive(goToBtn.gameObject, true);
        NGUITools.SetActive(labelObj.gameObject, false);
        NGUITools.SetActive(piecesNumLabel.gameObject, true);

        if (mCarbon == null) 
        {
            return;
        }

        mCarbonDup = mCarbon.mMagicWeaponTemplate;
        nameLabel.text = mCarbon.mName;

        if (mRenderTexture != null)
        {
            rtCamera.targetTexture = mRenderTexture;
            renderTexture.mainTexture = mRenderTexture;
        }
        // Unlike the list cell, the camera position here does not depend on an index.
        rtCamera.transform.localPosition = new Vector3(2000, 2000, 0);
        mCardModel.SetData(GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetMagicWeaponData(mCarbon.mMagicWeaponTemplate.mAvatar));
        GetWeaponNum(isShowPieceNum);

        LogWrapper.LogInfo(string.Format("mCarbon name :{0} ===== > type :{1}", mCarbon.mName, mCarbon.mType.ToString()));

        if (mCarbon.mType == MagicWeaponDuplicateType.MWDT_Normal)
        {
            NGUITools.SetActive(labelObj.gameObject, false);
            if (mCarbon.mStatus == MagicWeaponDuplicateStatus.MWDS_Locked)
            {
                List<SingLeftleLabelItem> list = new List<SingLeftleLabelItem>();
                // One pooled label per lock condition; filling stops at the first null entry, and
                // the grid is laid out again afterwards.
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
                mOpenConditionContainer.repositionNow = true;
            }
        }
        else
        {
            NGUITools.SetActive(labelObj.gameObject, true);
            labelObj.text = LanguageMgr.languageData.magWc_luanru_diaoluo;
        }
    }

    /// <summary>
    /// hadMagicWeapon is stored, but the count text here does not depend on it: it shows have/need,
    /// or need/need once have reaches need, e.g. need 40 and have 45 shows 40/40.
    /// </summary>
    private void GetWeaponNum(bool isShowPieceNum = true)
    {
        IMagicWeapon mComp = GameApp.Inst.ModuleMgr.GetModule<IMagicWeapon>();
        IItem iitem = GameApp.Inst.ModuleMgr.GetModule<IItem>();
        hadMagicWeapon = mComp.GetSameTemplateMagicWeaponCount(mCarbonDup.mTemplateId) != 0 ? true : false;
        int haveNum = mComp.GetMagicWeaponChipCount(mCarbonDup.mTemplateId);

        NGUITools.SetActive(piecesNumLabel.gameObject, isShowPieceNum );

        if (isShowPieceNum)
        {
            int needNum = mCarbonDup.mComposeCount;
            int pieceNum = haveNum;
            LogWrapper.LogInfo(string.Format("Need number :{0} ----- have number :{1}", mCarbonDup.mComposeCount,haveNum));

            piecesNumLabel.text = needNum <= pieceNum ?   string.Format("[aeff00]{0}/{1}[-]", needNum, needNum) : string.Format("[ff0000]{0}[-][ffdcc2]/{1}[-]", pieceNum, needNum);
        }
    }

    /// <summary>
    /// Template-only view: hides the go-to button and the condition grid, shows the fixed drop text
    /// and always shows the piece count.
    /// </summary>
    public void SetData(MagicWeaponTemplate mCarbon)
    {
        mCarbonDup = mCarbon;
        NGUITools.SetActive(labelObj.gameObject,true);
        NGUITools.SetActive(goToBtn.gameObject, false);
        NGUITools.SetActive(mOpenConditionContainer.gameObject, false);
        nameLabel.text = mCarbon.mName;
        if (mRenderTexture != null)
        {
            rtCamera.targetTexture = mRenderTexture;
            renderTexture.mainTexture = mRenderTexture;
        }
        labelObj.text = LanguageMgr.languageData.magWc_feifabao_diaoluo;
        rtCamera.transform.localPosition = new Vector3(2000, 2000, 0);
        mCardModel.SetData(GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetMagicWeaponData(mCarbon.mAvatar));
        GetWeaponNum(true);
    }
    /// <summary>
    /// Same formatting as the list cell: text colored by mFinished, template ids in mParam resolved
    /// to names for the last two types, and an empty string for unknown types.
    /// </summary>
    private string GetDuplicateDescStr(MagicWeaponDuplicateLockCond item)
    {
        LogWrapper.LogInfo("MagicWeaponDuplicateLockType is" + item.mType.ToString());
        switch (item.mType)
        {
            case MagicWeaponDuplicateLockType.MWDLT_UserLevel:
                return string.Format("<font name='FZY3JW' size='18' color='#{1}'><effect style='shadow' color='#251a10' x='1' y='1'>>{2}{0}</effect></font>", item.mParam, item.mFinished ? "ffdcc2" : "ff0000",LanguageMgr.languageData.gp_playerLevel);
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
}
