/*
 * Fills the magic-weapon detail panel from either an owned weapon instance or a bare template, and
 * turns its buttons into delegate calls. Both SetData overloads reset the skill scroll area, take
 * the tall card from a pool and fill the quality and attribute rows. They then write the skill
 * name, description, magic cost, transfer count and cooldown, request repositioning and set button
 * visibility. The instance overload picks buttons from the weapon type, mInWay and ownership; the
 * template overload hides all action buttons and can show a check button instead.
 */
using UnityEngine;

public class WeaponInfoItem : UIStyleStateItem {
	/// <summary>
	/// Only MagWapList changes the button flags in SetData; the other values leave the flags as
	/// they were.
	/// </summary>
	public enum InWay {
		MagWapList = 0,
		MagWepSt = 1,
		Ohter=2
	}
	public UILabel ownerName;

	public GameObject ownerObj;
	public AttributeItem levelItem;
	public UIPrefabPool attriContainer;
	public UIGridPlusComp gridContainer;
	public UILabel skillNameLabel;
	public UIRichText skillDescLabel;
	public UILabel descLabel;
	public UIWidget descWidget;
	GeneralCardHeadItem mGeneralHeadItem;
	public Vector3 haveBtAnchorTargetPos;
	public Vector3 noBtAnchorTargetPos;
	public Transform anchorTarget;

	public int haveBtInnerSprHeight = 193;
	public int noBtInnerSprHeight = 266;

	/// <summary>
	/// These flags are public, so values from the inspector or an earlier call stay in effect
	/// unless SetData overwrites them.
	/// </summary>
	public bool IsShowReplaceBtn;
	public bool IsShowTakeOffBtn;
	public bool IsShowIntensifyBtn;
	public bool IsShowTkakeOnBtn;
	public UIButton replaceButton;
	public UIButton takeOffButton;
	public UIButton intensifyButton;
	public UIButton takeOnButton;
	public UIButton checkBtn;
	public UIPanel skillInfoPanel;
	public UIScrollView skillInfoScollView;
	public UIRichText needMagicNum;
	public UILabel needMagicLable;

	public UIRichText transferCountLable;
	public UIRichText skillCdLable;
	public UIScrollView scrollView;
	GeneralBaseTallCardItem gbTallItem;
	public MagicWeaponEquipItem mgeneralItem;

	public UIScrollView EquipAttributeScroll;
	public UITable descTalble;

	public GameObject SkillItemDescContainerObj;
	public UIPrefabPool baseTallPool;

	/// <summary>
	/// Style states are named by IntensifyState values, matching the strings assigned to styleState
	/// in SetData.
	/// </summary>
	protected override System.Type stateType{
		get{ return typeof(IntensifyState);}
	}

	public InWay mInWay = InWay.MagWepSt;
	public enum IntensifyState{
		normal,
		intensify
	}

	public OnClickBtnHandler onReplaceBtnHandler;
	public OnClickBtnHandler onTakeOffBtnHandler;
	public OnClikcBtnHandler2 onIntensifyBtnHandler;
	public OnClikcBtnHandler2 onTakeOnBtnHandler;
	public OnClikcBtnHandler3 onCheckBtnHandler;

	public delegate void OnClickBtnHandler();
	public delegate void OnClikcBtnHandler2(MagicWeapon baseEquip);
	public delegate void OnClikcBtnHandler3(MagicWeaponTemplate baseEquip);
	/// <summary>
	/// Both lookups come from the caller; buff info is requested twice per skill, once for
	/// mSelfBuffInfoID and once for mBuffInfoID.
	/// </summary>
	public delegate Match.BuffInfo GetBuffInfoHandler (int buffId);
	public delegate SkillInfo GetMagicWeaponSkillInfoHandler(int skillId);

	MagicWeapon mWeapon;
	MagicWeaponTemplate magTmp;
	public bool init;
	int magicWeaponId;
	public	void SetData(MagicWeapon weapon, GetBuffInfoHandler onGetBuffInfoHandler, bool showCheckBtn=false, bool removeColider = true){

		// Puts the skill panel back at its start offset and position so a scroll from a previously
		// shown weapon does not carry over.
		skillInfoPanel.clipOffset = new Vector2 (0f, 0f);
		skillInfoPanel.gameObject.transform.localPosition = new Vector3 (79f, -74f, 0f);
		skillInfoScollView.enabled = true;
		mWeapon = weapon;
		// Normal weapons show no action buttons and hide the owner block and skill container.
		// Other weapons show the skill container and, when opened from the weapon list, offer
		// take-on if unowned or replace and take-off if owned.
		if (weapon.mTemplate.mMagicWeaponType == MagicWeaponType.MWT_Normal) {
			IsShowReplaceBtn = IsShowIntensifyBtn = IsShowTakeOffBtn = IsShowTkakeOnBtn = false;
			GeneralsCard owner = weapon.mOwner;
			if (weapon.mOwner != null) {
				ownerName.text = owner.mName;
			}
			NGUITools.SetActive (ownerObj, false);
			NGUITools.SetActive (SkillItemDescContainerObj, false);
		} else {
			if (mInWay == InWay.MagWapList) {
				if (weapon.mOwner == null) {
					IsShowReplaceBtn = IsShowTakeOffBtn = false;
					IsShowTkakeOnBtn = true;
				} else {
					IsShowReplaceBtn = IsShowTakeOffBtn = true;
					IsShowTkakeOnBtn = false;
				}
			}
			NGUITools.SetActive (SkillItemDescContainerObj, true);
		}

		// The pool keeps a single tall card that both overloads reuse; its collider's enabled
		// state follows removeColider.
		gbTallItem = baseTallPool.SetSpawnCount<GeneralBaseTallCardItem>();
		gbTallItem.SetData(weapon,false,true);
		gbTallItem.isColliderItem = false;
		gbTallItem.inScrollView = false;
		gbTallItem.GetComponent<BoxCollider>().enabled = removeColider;
		mgeneralItem.SetData (weapon.mMagicWeaponType, weapon.mEffectShowType, true);
		levelItem.SetData (LanguageMgr.languageData.equip_Quality, weapon.mQua.ToString ());
		
		var showAttrInfo = weapon.GetMagiceWeaponCurShowAttrInfo ();
		var attributeItemChildList = new System.Collections.Generic.List<AttributeItemChild>();

		// The pool resizes to one row per shown attribute and fills the list; the loop indexes
		// showAttrInfo by list position, so the list must not be longer than showAttrInfo.
		attriContainer.SetSpawnCount<AttributeItemChild>(showAttrInfo.Count,ref attributeItemChildList);
		for (int i = 0; i < attributeItemChildList.Count; i++) {
			AttrShowAddValue attrShowAddValue = showAttrInfo [i];
			attributeItemChildList [i].SetData (ModuleUtility.GetGeneralEffectNameShowStr (showAttrInfo [i].mAttrType),
				ModuleUtility.GetGeneralEffectValueShowStr (attrShowAddValue.mAttrType, attrShowAddValue.mAddValue, false),
				CardUtil.GetAttriButeItemIcon (attrShowAddValue.mAttrType));
		}

		gridContainer.repositionNow = true;
		// An MWT_Normal weapon gets the "normal" style, any other type "intensify".
		if (weapon.mMagicWeaponType == MagicWeaponType.MWT_Normal) {
			styleState = IntensifyState.normal.ToString ();
		} else {
			styleState = IntensifyState.intensify.ToString ();
		}

		SkillInfo skillInfo = weapon.mSkill;
		skillNameLabel.text = skillInfo.mName;
		// The description is built at the weapon's current level in the given colour; the template
		// overload uses level 1 instead.
		skillDescLabel.text = CardUtil.GetSkillDesc(skillInfo, onGetBuffInfoHandler(skillInfo.mSelfBuffInfoID), onGetBuffInfoHandler(skillInfo.mBuffInfoID), weapon.mLevel, "#ffdcc2");
		descLabel.text = weapon.mDesc;

		needMagicNum.text = string.Format ("<font name='Arial' size='22' >{0}</font>{1}", skillInfo.mNeedMagic, LanguageMgr.languageData.magicWeaponInfo_SkillNeedMagic);
		needMagicLable.text = skillInfo.mNeedMagic.ToString();
		transferCountLable.text = string.Format (LanguageMgr.languageData.magicWeaponInfo_SkillTransferCount, skillInfo.mUseCanTransferCount.ToString());
		// The cooldown shows mCd divided by 1000, e.g. 3000 is shown as 3.
		skillCdLable.text = string.Format ("<font name='Arial' size='22' >{0}</font>{1}",(skillInfo.mCd / 1000).ToString(), LanguageMgr.languageData.magicWeaponInfo_SkillCd);

		// Repositioning is only requested here; the table and grid carry it out later, after the
		// texts above have set their sizes.
		descTalble.repositionNow = true;

		EquipAttributeScroll.ResetPosition ();

		NGUITools.SetActive (replaceButton.gameObject, IsShowReplaceBtn);
		// The take-off button follows IsShowReplaceBtn, and its listener is set together with the
		// replace one.
		NGUITools.SetActive (takeOffButton.gameObject, IsShowReplaceBtn);
		NGUITools.SetActive (takeOnButton.gameObject, IsShowTkakeOnBtn);
		NGUITools.SetActive (intensifyButton.gameObject, IsShowIntensifyBtn);
		if (IsShowReplaceBtn) {
			// EventDelegate.Set replaces earlier listeners, so repeated SetData calls do not stack
			// click handlers.
			EventDelegate.Set (replaceButton.onClick, OnClickReplaceBtn);
			EventDelegate.Set (takeOffButton.onClick, OnClickTakeOffBtn);
		}
		if (IsShowIntensifyBtn) {
			EventDelegate.Set (intensifyButton.onClick, OnClickIntensifyBtn);
		}
		NGUITools.SetActive (takeOnButton.gameObject, IsShowTkakeOnBtn);
		if (IsShowTkakeOnBtn) {
			EventDelegate.Set (takeOnButton.onClick, OnClickTakeOnBtn);
		}
		NGUITools.SetActive (checkBtn.gameObject, showCheckBtn);
	}

	void OnClickReplaceBtn(){
		if (onReplaceBtnHandler != null) {
			onReplaceBtnHandler ();
		}
	}

	void OnClickTakeOffBtn(){
		if (onTakeOffBtnHandler != null) {
			onTakeOffBtnHandler ();
		}
	}

	void OnClickIntensifyBtn(){
		if (onIntensifyBtnHandler != null) {
			onIntensifyBtnHandler (mWeapon);
		}
	}

	/// <summary>
	/// mWeapon is assigned only by the instance overload, so after a template-only SetData this
	/// passes the instance shown before, or null.
	/// </summary>
	void OnClickTakeOnBtn(){
		if (onTakeOnBtnHandler != null) {
			onTakeOnBtnHandler (mWeapon);
		}
	}

	/// <summary>
	/// Sends the template stored by the template overload, logging its name first.
	/// </summary>
	void OnClickCheckBtn(){
		if (onCheckBtnHandler != null) {
			LogWrapper.LogInfo ("=====>:" +magTmp.mName);
			onCheckBtnHandler(magTmp);
		}
	}




	/// <summary>
	/// Template view without an owner or weapon level: the owner block is hidden, the skill comes
	/// from getInfoHandler via template.mMagicWeaponSkill, and all four action buttons end up
	/// hidden.
	/// </summary>
	public	void SetData(MagicWeaponTemplate template,GetMagicWeaponSkillInfoHandler getInfoHandler, GetBuffInfoHandler getBuffInfoHandler, bool showCheckBtn =false, bool removeColider = true){
		NGUITools.SetActive(checkBtn.gameObject, showCheckBtn);
		NGUITools.SetActive(intensifyButton.gameObject, !showCheckBtn);
		magTmp = null;
		magTmp = template;
		magicWeaponId = template.mTemplateId;
		skillInfoPanel.clipOffset = new Vector2 (0f, 0f);
		skillInfoPanel.gameObject.transform.localPosition = new Vector3 (79f, -74f, 0f);
		skillInfoScollView.enabled = true;		
		NGUITools.SetActive (ownerObj, false);
		gbTallItem = baseTallPool.SetSpawnCount<GeneralBaseTallCardItem>();
		// The card uses the template's name, star, quality and head icon from the magic-weapon
		// icon path, typed as a weapon chip.
		gbTallItem.SetData(template,template.mName,template.mStar,template.mQua,template.mHead,"UI/MagicWeaponIcon/",false,1,false,true,CardType.CT_MagicWeaponChip);
		gbTallItem.GetComponent<BoxCollider>().enabled = removeColider;
		mgeneralItem.SetData (template.mMagicWeaponType, template.mEffectShowType, true);

		levelItem.SetData (LanguageMgr.languageData.equip_Quality, template.mQua.ToString ());

		var showAttrInfo = template.GetCurShowAttrInfo();
		var attributeItemChildList = new System.Collections.Generic.List<AttributeItemChild>();

		attriContainer.SetSpawnCount<AttributeItemChild>(showAttrInfo.Count,ref attributeItemChildList);
		for (int i = 0; i < attributeItemChildList.Count; i++) {
			AttrShowAddValue attrShowAddValue = showAttrInfo [i];
			attributeItemChildList [i].SetData (ModuleUtility.GetGeneralEffectNameShowStr (showAttrInfo [i].mAttrType),
				ModuleUtility.GetGeneralEffectValueShowStr (attrShowAddValue.mAttrType, attrShowAddValue.mAddValue, false),
				CardUtil.GetAttriButeItemIcon (attrShowAddValue.mAttrType));
		}

		gridContainer.repositionNow = true;

		SkillInfo skillInfo = getInfoHandler(template.mMagicWeaponSkill);
		skillNameLabel.text = skillInfo.mName;
		skillDescLabel.text = CardUtil.GetSkillDesc(skillInfo, getBuffInfoHandler(skillInfo.mSelfBuffInfoID), getBuffInfoHandler(skillInfo.mBuffInfoID), 1, "#ffdcc2");
		descLabel.text = template.mDesc;

		needMagicNum.text = string.Format ("<font name='Arial' size='22' >{0}</font>{1}", skillInfo.mNeedMagic, LanguageMgr.languageData.magicWeaponInfo_SkillNeedMagic);
		needMagicLable.text = skillInfo.mNeedMagic.ToString();
		transferCountLable.text = string.Format (LanguageMgr.languageData.magicWeaponInfo_SkillTransferCount, skillInfo.mUseCanTransferCount.ToString());
		skillCdLable.text = string.Format ("<font name='Arial' size='22' >{0}</font>{1}",(skillInfo.mCd / 1000).ToString(), LanguageMgr.languageData.magicWeaponInfo_SkillCd);

		descTalble.repositionNow = true;

		EquipAttributeScroll.ResetPosition ();
		
		NGUITools.SetActive(replaceButton.gameObject, false);
		NGUITools.SetActive(takeOffButton.gameObject, false);
		NGUITools.SetActive(takeOnButton.gameObject, false);
		NGUITools.SetActive(intensifyButton.gameObject, false);

		// The check button is wired only when it is requested; Set replaces any earlier listener.
		if (showCheckBtn) {
			EventDelegate.Set(checkBtn.onClick, OnClickCheckBtn);
		}
		// While IsShowIntensifyBtn is set, the take-on listener is attached only on the first such
		// call, tracked by init.
		if(IsShowIntensifyBtn){
			if(!init){
				EventDelegate.Set (takeOnButton.onClick, OnClickTakeOnBtn);
			}
			init = true;
		}
	}

}
