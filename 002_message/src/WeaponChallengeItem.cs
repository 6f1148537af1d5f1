/*
 * Fills one challenge row for a magic-weapon duplicate level and reports clicks through three
 * delegates. SetData sets visibility from the duplicate type, the level type and the lock status,
 * wires the challenge and goal buttons, and creates the head item once for reuse. Boss rows also
 * show the remaining challenge count and a declaration that only the user holding the boss slot
 * can write or rewrite. SetInputActive swaps the input field and the read-only label and moves the
 * listeners to match.
 */
using UnityEngine;
using System;

public class WeaponChallengeItem : MonoBehaviour {
	public UISprite mBgSprite;
	public UILabel mNameLabel;
	public UILabel mChallengeNumLabel;
	public UIButton mGoalBtn;
	//挑战者宣言输入框
	public UIInput mDeclarationInput;
	//输入完成
	public UIButton mInputCompleteBtn;
	//挑战者宣言
	public UILabel mDeclarationLabel;
	//重写宣言
	public UIButton mReWriteBtn;

	public UIRichText mScoreRichText;
	public UIButton mChallengeBtn;
	public GameObject mForbiddenSprite;
	public GameObject	generalCardHeadItem_Prefab;
	public GameObject	generalCardHeadItemContainer;
	/// <summary>
	/// Created on the first SetData and reused afterwards; its click handler reads fields at click
	/// time, so it acts on the latest level.
	/// </summary>
	GeneralCardHeadItem mGeneralCardHeadItem;
	//点击目标事件
	public OnClickGoalBtnHandler onClickGoalBtnHandler;
	//挑战按钮点击事件
	public OnClickChallengeBtnHandler onClickChallengeBtnHandler;

	public OnClickDeclarationBtnHandler onClickDeclarationBtnHandler;

	MagicWeaponDuplicateLevel mCarbonLevelItem;
	MagicWeaponDuplicateBossLevel carbonBossItem;
	string mSignature;
	public delegate void OnClickChallengeBtnHandler (MagicWeaponDuplicateLevel carbonItem);
	public delegate void OnClickGoalBtnHandler (MagicWeaponDuplicateLevel carbonItem,Vector3 pos);
	public delegate void OnClickDeclarationBtnHandler (MagicWeaponDuplicateLevel carbonItem,string signatureStr);


	public void SetData (MagicWeaponDuplicate carbon,MagicWeaponDuplicateLevel carbonItem){
		mCarbonLevelItem = carbonItem;
		// Null for non-boss items; every boss-type branch below dereferences it, so Boss-type
		// items must be MagicWeaponDuplicateBossLevel.
		carbonBossItem = mCarbonLevelItem as MagicWeaponDuplicateBossLevel;
		// Forbidden means locked, or a boss level whose mCanChallengeCount is 0; forbidden rows
		// show the forbidden sprite in place of the challenge button.
		bool isForbidden = (MagicWeaponDuplicateLevelStatus.MWDLS_Locked == mCarbonLevelItem.mStatus) 
			|| (MagicMagicWeaponDuplicateLevelType.MWWDLT_Boss == mCarbonLevelItem.mType && carbonBossItem.mCanChallengeCount == 0);
		mBgSprite.spriteName = (MagicMagicWeaponDuplicateLevelType.MWWDLT_Boss == mCarbonLevelItem.mType) ? "CellBgSelect" : "CellBg";
		NGUITools.SetActive (mChallengeNumLabel.gameObject, MagicMagicWeaponDuplicateLevelType.MWWDLT_Boss == mCarbonLevelItem.mType);
		NGUITools.SetActive (mGoalBtn.gameObject, (MagicWeaponDuplicateType.MWDT_Normal == carbon.mType) && MagicMagicWeaponDuplicateLevelType.MWWDLT_Boss != mCarbonLevelItem.mType);
		NGUITools.SetActive (mScoreRichText.gameObject, (MagicWeaponDuplicateType.MWDT_Normal == carbon.mType) 
			&& MagicMagicWeaponDuplicateLevelType.MWWDLT_Normal == mCarbonLevelItem.mType);


		NGUITools.SetActive (mChallengeBtn.gameObject, !isForbidden);
		NGUITools.SetActive (mForbiddenSprite, isForbidden);
		if (isForbidden) {
			// Lets drags that start on the forbidden sprite still scroll the enclosing list.
			mForbiddenSprite.gameObject.AddComponent<UIDragScrollView> ();
		}else {
			// Assigning onClick replaces the listener from an earlier SetData, so the handler
			// receives the current level.
			UIEventListener.Get (mChallengeBtn.gameObject).onClick = delegate (GameObject go) {
				onClickChallengeBtnHandler (mCarbonLevelItem);
			};
		}
		if (MagicMagicWeaponDuplicateLevelType.MWWDLT_Normal == mCarbonLevelItem.mType){
			UIEventListener.Get (mGoalBtn.gameObject).onClick = delegate (GameObject go) {
				BoxCollider box = mGoalBtn.gameObject.GetComponent<BoxCollider> ();
				float posX;
				float posY;
				posX = mGeneralCardHeadItem.transform.position.x;
				posY = mGeneralCardHeadItem.transform.position.y;
				onClickGoalBtnHandler (mCarbonLevelItem, new Vector3 (posX, posY));
			};
		}
		if (mCarbonLevelItem.mType != MagicMagicWeaponDuplicateLevelType.MWWDLT_Boss) {
			NGUITools.SetActive (mDeclarationInput.gameObject, false);
			NGUITools.SetActive (mDeclarationLabel.gameObject, false);
		}
		if(null == mGeneralCardHeadItem){
			GameObject obj = NGUITools.AddChild(generalCardHeadItemContainer,generalCardHeadItem_Prefab);
			mGeneralCardHeadItem = obj.GetComponent<GeneralCardHeadItem>();
			// A 92 by 92 collider makes the head a second way to open the goal, but its handler
			// does nothing while the goal button is hidden.
			BoxCollider boxCollider = mGeneralCardHeadItem.gameObject.AddComponent<BoxCollider>();
			boxCollider.size = new Vector3 (92f, 92f,0f);

			UIEventListener.Get (mGeneralCardHeadItem.gameObject).onClick = delegate(GameObject go) {
				if (NGUITools.GetActive(mGoalBtn.gameObject)){
					float posX ;
					float posY ;
					posX = mGeneralCardHeadItem.transform.position.x;
					posY = mGeneralCardHeadItem.transform.position.y;	
					onClickGoalBtnHandler (mCarbonLevelItem, new Vector3 (posX,posY));
				}
			};
		}

		switch (mCarbonLevelItem.mType) {
			case MagicMagicWeaponDuplicateLevelType.MWWDLT_Normal:
				mNameLabel.text = mCarbonLevelItem.mName;
				// Overrides the visibility set above for normal levels: the score shows whenever
				// mScore is above 0, whatever the duplicate type.
				NGUITools.SetActive (mScoreRichText.gameObject, (mCarbonLevelItem.mScore > 0));
				mScoreRichText.text = string.Format (LanguageMgr.languageData.magicWC_MyHighestScore,"<font name='Arial' size='22' color='#ffce37'> " +mCarbonLevelItem.mScore.ToString()+ "</font>");
				mGeneralCardHeadItem.SetData (mCarbonLevelItem.mHead, "UI/HeadIcon/", null, 0);
				break;
			case MagicMagicWeaponDuplicateLevelType.MWWDLT_Boss:
				mNameLabel.text = carbonBossItem.mBossName;
				mSignature = carbonBossItem.mSignature.Trim();
				// Formats as label, remaining count, slash, total; a remaining count of 0 or less
				// is wrapped in red, e.g. remaining 0 of 3 gives the label followed by
				// [ff0000]0[-]/3.
				mChallengeNumLabel.text = string.Format ("{2} {0}/{1}"
					, carbonBossItem.mRemainChallengeCount > 0 ? carbonBossItem.mRemainChallengeCount.ToString ()
					: "[ff0000]" + carbonBossItem.mRemainChallengeCount + "[-]", carbonBossItem.mCanChallengeCount, LanguageMgr.languageData.magWc_playBossCount);
				// The user holds this boss slot when the boss id equals the local user id. That
				// user sees the input only while no declaration exists, and otherwise the label
				// with a rewrite button; other users see the label alone.
				bool isActive = (carbonBossItem.mBossId == GameApp.Inst.ModuleMgr.GetModule<IUser> ().mUserInfo.mId);
				SetInputActive(isActive && String.IsNullOrEmpty(mSignature),isActive);
				mGeneralCardHeadItem.SetData (carbonBossItem.mBossTemplate, 1, false, false, 0);
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// The label shows the declaration or the fallback text, and the input is prefilled from the
	/// label, so an empty declaration starts as the fallback text; completion and change listeners
	/// exist only while the input is shown.
	/// </summary>
	void SetInputActive(bool curInputActive,bool canInput = false){
		NGUITools.SetActive (mDeclarationInput.gameObject, curInputActive);
		NGUITools.SetActive (mDeclarationLabel.gameObject, !curInputActive);
		mDeclarationLabel.text = !string.IsNullOrEmpty (mSignature) ? mSignature : LanguageMgr.languageData.magWc_noMoreAnyThing;
		if (curInputActive) {
			EventDelegate.Add (mInputCompleteBtn.onClick, OnInputComplete);
			EventDelegate.Add (mDeclarationInput.onChange,OnInputChange);
			mDeclarationInput.value = mDeclarationLabel.text;

			// With canInput the rewrite listener is removed while editing; OnStartInput passes
			// canInput false, so after a rewrite click that listener stays attached.
			if (canInput) {
				EventDelegate.Remove (mReWriteBtn.onClick, OnStartInput);
			}

		} else {
			EventDelegate.Remove (mInputCompleteBtn.onClick, OnInputComplete);
			EventDelegate.Remove (mDeclarationInput.onChange,OnInputChange);

			if (canInput) {
				NGUITools.SetActive (mReWriteBtn.gameObject, true);
				EventDelegate.Add (mReWriteBtn.onClick, OnStartInput);
			} else {
				NGUITools.SetActive (mReWriteBtn.gameObject, false);
			}
		}
	}

	void OnStartInput(){
		SetInputActive (true);
	}

	/// <summary>
	/// Sends the level with the raw input text; the handler is optional.
	/// </summary>
	void OnInputComplete(){
		if (null != onClickDeclarationBtnHandler) {
			onClickDeclarationBtnHandler (mCarbonLevelItem,mDeclarationInput.value);
		}
	}

	void OnInputChange(){

	}

}
