/*
 * Fills one page of the pet nest screen from a PetNest, switching between a locked nest, an
 * unlocked empty nest and a nest with a training pet. SetGameItemData is the entry point: it
 * caches the nest and its pet, wires the buttons once through RegistComponentDelegate, sets the
 * room art, then either shows the empty or locked panels or calls FreshHasPetData for the full pet
 * view. Button clicks go to the public handler delegates with whatever mPet or mPetNest is cached
 * at click time, so a reused item reports its current data. Two countdown labels drive the chest
 * and experience timers, and the evolve button's state decides whether the evolve effect shows.
 */
using Spark;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Logic;

public class PetNestItem : UIDynamicScrollItem
{
	/// <summary>
	/// Pet of the current nest, copied from mPetNest.mPet in SetGameItemData; null when the nest
	/// holds no pet.
	/// </summary>
	private Pet            mPet;
	
	public GameObject mNestPanel;	
	public GameObject mPetInfoPanel;
	public GameObject mNoPetPanel;
	public GameObject mOpenPanel;
	public UILabel    mOpenNeedLevelTip;
	
	//养成信息
	public GameObject mLeveShowPanel;
	public GameObject mLevelTopPanel;
	public UILabel    mLevelTopLabel;
	public UILabel    mLevelTipsLabel;
	public UITexture  mNestRoom;
	public UIEffectPrefabSpawn effectNestRoom;
	public UITexture         mNestEmptyRoom;
	public UIEffectPrefabSpawn effectEmptyNestRoom;
	public UILabel    mNestNameLabel;
    public CardModelContainer modelLoader;
    public UITexture  avatarTexture;
	public UITimeCountDownLabel mChestCountDown;
	public GameObject mChestLight;
	public GameObject mChestEffect;
	public UILabel    mPetNameLabel;
	public CardExpPreviewItem mCardExpPreviewItem;
	public UILabel mExpRateLabel;
	public UITimeCountDownLabel mExpCountDown;
	public GameObject mIsFight;
	public PetSkillBriefItem mSkill1;
	public PetSkillBriefItem mSkill2;
	public UILabel mMoodNameLabel;
	public UISprite mMoodIcon;
	public UILabel mMoodValueLabel;
	public UILabel mExpUpRateLabel;
	public UILabel mFightStateLabel;
	
	//操作按钮
	public UIButton mNestUpdateBtn;	
	public UIButton mChangePetBtn;
	public UIButton mStopTrainBtn;
	public UIButton mChestBtn;
	public UIButton mEvolveMapBtn;
	public UIButton mPetGiftBtn;
	public UIButton mSetFightBtn;
	public UIButton mEvolveBtn;
	
	public UIButton mOpenLockBtn;
	public UIButton mAddPetBtn;
	
	public UIButton mChangeSkillBtn;
	
	/// <summary>
	/// Called once, during the first RegistComponentDelegate, with no null check, so it must be
	/// assigned before the first SetGameItemData; its result decides whether the change-skill
	/// button shows.
	/// </summary>
	public delegate bool OnGetPetEquipSwitch();
	public OnGetPetEquipSwitch onGetPetEquipSwitch;
	public GameObject evolevEffect;
	
	/// <summary>
	/// Nest currently shown; the button closures read this field at click time rather than
	/// capturing a value.
	/// </summary>
	private PetNest  mPetNest;
	
	private UIGestureDirection[] gesDirections;
	
	/// <summary>
	/// Set after the first RegistComponentDelegate so listeners and gesture hooks are attached only
	/// once per item.
	/// </summary>
	private bool     init = false;
	
	public delegate void OnClickNestUpdateBtn(PetNest petNest);
	public OnClickNestUpdateBtn onClickNestUpdateBtnHandler;
	
	public delegate void OnClickChangePetBtn(Pet pet);
	public OnClickChangePetBtn onClickChangePetBtnHandler;
	
	public delegate void OnClickStopTrainBtn(Pet pet);
	public OnClickStopTrainBtn onClickStopTrainBtnHandler;
	
	public delegate void OnClickChestBtn(Pet pet);
	public OnClickChestBtn onClickChestBtnHandler;
	
	public delegate void OnClickEvolveMapBtn(Pet pet);
	public OnClickEvolveMapBtn onClickEvolveMapBtnHander;
	
	public delegate void OnClickPetGiftBtn(Pet pet);
	public OnClickPetGiftBtn onClickPetGiftBtnHandler;
	
	public delegate void OnClickSetFightBtn(Pet pet);
	public OnClickSetFightBtn onClickSetFightBtnHandler;
	
	public delegate void OnClickEvolveBtn(Pet pet);
	public OnClickEvolveBtn onClickEvolveBtnHandler;
	
	public delegate void OnClickOpenLockBtn(PetNest petNest);
	public OnClickOpenLockBtn onClickOpenLockBtnHandler;
	
	public delegate void OnClickAddPetBtn(PetNest petNest);
	public OnClickAddPetBtn onClickAddPetBtnHandler;
	
	public delegate void OnClickSkillItem(Pet pet);
	public OnClickSkillItem onClickSkillItemHandler;
	
	/// <summary>
	/// Called by FreshHasPetData without a null check; an advanced level below its result selects
	/// the petNest_levelUpperLimit2 tip.
	/// </summary>
	public delegate int GetPetMaxAdvancedLevel(Pet pet);
	public GetPetMaxAdvancedLevel getPetMaxAdvancedLevel;
	
	/// <summary>
	/// Called on every evolve button state change and at the end of FreshHasPetData, so it must be
	/// set before any pet is shown.
	/// </summary>
	public delegate bool GetPetCanAdvanced(Pet pet);
	public GetPetCanAdvanced getPetCanAdvanced;
	
	public delegate void OnClickChangePetSkillBtnHandler(Pet pet);
	public OnClickChangePetSkillBtnHandler onClickChangePetSkillBtnHandler;
	
	public override void SetGameItemData (ArrayList itemArr)
	{
		base.SetGameItemData (itemArr);
		// On an empty list the base call still runs but nothing is refreshed, so the previous
		// nest's display stays.
		if(itemArr.Count == 0){
			return;
		}

        // Only the first element is read, and it must be a PetNest for the lines below to work.
        mPetNest = itemArr[0] as PetNest;
		mPet = mPetNest.mPet;
		
		// Wires listeners on the first call and, on every call, stops both countdowns before this
		// nest's timers are restarted.
		RegistComponentDelegate();
		//隐藏效果
		NGUITools.SetActive(this.effectNestRoom.gameObject,false);
		NGUITools.SetActive(this.effectEmptyNestRoom.gameObject,false);

		// Room art is picked by nest level, e.g. level 3 loads "UI/PetIcon/nestBg-3"; the empty
		// room reuses the same texture.
		mNestRoom.mainTexture = ResourceManager.LoadResource("UI/PetIcon/nestBg-"+mPetNest.mLevel) as Texture2D;
		mNestEmptyRoom.mainTexture = mNestRoom.mainTexture;
		
		NGUITools.SetActive(mNestPanel,true);
		
		// The name label is written only for unlocked nests, so a locked nest keeps whatever text
		// the label already had.
		if(mPetNest.mLocked == false) {
			mNestNameLabel.text = string.Format("{0}({1})",mPetNest.mName,mPetNest.mLevelInfo.mName);
		}
		
		// Locked nests and unlocked nests without a pet share this branch; mLocked then picks the
		// open panel with the unlock level tip, or the nest panel with the add-pet button.
		if(mPetNest.mLocked || mPet == null) {
			// The upgrade button shows only while the nest level is below
			// PetNestController.MAX_NEST_LEVEL, here and in FreshHasPetData.
			NGUITools.SetActive(mNestUpdateBtn.gameObject, mPetNest.mLevel < PetNestController.MAX_NEST_LEVEL );
			NGUITools.SetActive(mPetInfoPanel, false);
			NGUITools.SetActive(mNoPetPanel, true);
			
			NGUITools.SetActive(mOpenPanel.gameObject,mPetNest.mLocked);
			// Overrides the activation above, hiding the nest panel for locked nests.
			NGUITools.SetActive(mNestPanel,!mPetNest.mLocked);
			NGUITools.SetActive(mAddPetBtn.gameObject, !mPetNest.mLocked);
			
			if(mPetNest.mLocked) {
				mOpenNeedLevelTip.text = string.Format(LanguageMgr.languageData.AstrologyReward_OneKeyTakeNeedLevel,mPetNest.mUnLockLevel);
			}
		} else {
			FreshHasPetData();
		}
	}

	private void RegistComponentDelegate()
	{
		// EventDelegate.Set replaces a button's listener list, and the closures read the fields
		// when clicked, so one registration serves every later nest this item shows.
		if(init == false ) {
			// Full-width parentheses wrap the remaining time of the experience countdown.
			mExpCountDown.formatStr = "（{0}）";
			
			EventDelegate.Set(mNestUpdateBtn.onClick,delegate() {
				if(onClickNestUpdateBtnHandler != null) {
					onClickNestUpdateBtnHandler(mPetNest);
				}
			});
			
			EventDelegate.Set(mChangePetBtn.onClick, delegate() {
				if(onClickChangePetBtnHandler != null) {
					onClickChangePetBtnHandler(this.mPet);
				}
			});
			
			EventDelegate.Set(mStopTrainBtn.onClick, delegate() {
				if(onClickStopTrainBtnHandler != null) {
					onClickStopTrainBtnHandler(this.mPet);
				}
			});
			
			EventDelegate.Set(mChestBtn.onClick, delegate() {
				if(onClickChestBtnHandler != null) {
					onClickChestBtnHandler(this.mPet);
				}
			});
			
			EventDelegate.Set(mEvolveMapBtn.onClick, delegate() {
				if(onClickEvolveMapBtnHander != null) {
					onClickEvolveMapBtnHander(this.mPet);
				}
			});
			
			EventDelegate.Set(mPetGiftBtn.onClick, delegate() {
				if(onClickPetGiftBtnHandler != null) {
					onClickPetGiftBtnHandler(this.mPet);
				}
			});
			
			EventDelegate.Set(mSetFightBtn.onClick, delegate() {
				if(onClickSetFightBtnHandler != null) {
					onClickSetFightBtnHandler(this.mPet);
				}
			});
			
			EventDelegate.Set(mEvolveBtn.onClick, delegate() {
				if(onClickEvolveBtnHandler != null) {
					onClickEvolveBtnHandler(this.mPet);
				}
			});
			
			EventDelegate.Set(mOpenLockBtn.onClick, delegate() {
				if(onClickOpenLockBtnHandler != null) {
					onClickOpenLockBtnHandler(mPetNest);
				}
			});
			
			EventDelegate.Set(mChangeSkillBtn.onClick,delegate() {
				if(onClickChangePetSkillBtnHandler != null) {
					onClickChangePetSkillBtnHandler(this.mPet);
				}
			});
			
			EventDelegate.Set(mAddPetBtn.onClick,delegate() {
				if(onClickAddPetBtnHandler != null) {
					onClickAddPetBtnHandler(mPetNest);
				}
			});
			
			// Both skill icons report the same pet; which skill was tapped is not passed on.
			UIEventListener.Get(mSkill1.gameObject).onClick = delegate(GameObject rego) {
				if(onClickSkillItemHandler != null) {
					onClickSkillItemHandler(mPet);
				}
			};
			UIEventListener.Get(mSkill2.gameObject).onClick = delegate(GameObject rego) {
				if(onClickSkillItemHandler != null) {
					onClickSkillItemHandler(mPet);
				}
			};
			
			// The true argument includes inactive children; each gesture is routed to
			// DragChangePage of the nearest UISwipeComp parent so swipes on the item change the
			// page.
			if(gesDirections == null) {
				gesDirections = gameObject.GetComponentsInChildren<UIGestureDirection>(true);
			}
			
			for(int i = 0, max = gesDirections.Length; i < max; i++) {
				gesDirections[i].showDirectionHandler = NGUITools.FindInParents<UISwipeComp>(this.gameObject.transform).DragChangePage;
			}
			
			// Evolve effect visibility follows the button's visual state, see OnEvolveStateChange.
			this.mEvolveBtn.onStateChange = OnEvolveStateChange;
			
			NGUITools.SetActive(this.mChangeSkillBtn.gameObject,this.onGetPetEquipSwitch());
			
			init = true;
		}
		
		// Runs on every call so timers from the previously shown nest stop; FreshHasPetData
		// restarts them only when a pet is present.
		this.mExpCountDown.run = false;
	    this.mChestCountDown.run = false;
	}
	
	/// <summary>
	/// Acts only when petNest is the nest this item shows (compared with ==); the empty-room effect
	/// plays for locked or petless nests, the room effect otherwise.
	/// </summary>
	public void PlayNestRoomEffect(PetNest petNest)
	{
		if(this.mPetNest == petNest) {
	        if (this.mPetNest.mLocked || this.mPet == null) {
				ShowNestRoomEffect(this.effectEmptyNestRoom);
			} else {
				ShowNestRoomEffect(this.effectNestRoom);
			}
		}
	}
	
	private void ShowNestRoomEffect(UIEffectPrefabSpawn uiEffectPrefabSpawn)
	{
		// Deactivating first makes the effect restart even if it is still active from an earlier
		// play.
		NGUITools.SetActive(uiEffectPrefabSpawn.gameObject,false);
		NGUITools.SetActive(uiEffectPrefabSpawn.gameObject,true);
	}
	
	/// <summary>
	/// Called only when the nest is unlocked and has a pet, so mPet is non-null throughout.
	/// </summary>
	private void FreshHasPetData()
	{
		NGUITools.SetActive(mNestUpdateBtn.gameObject, mPetNest.mLevel < PetNestController.MAX_NEST_LEVEL);
		NGUITools.SetActive(mPetInfoPanel, true);
		NGUITools.SetActive(mNoPetPanel, false);
			
		// Pets below level 20 show the level panel; at level 20 or more the top panel shows
		// "Lv.20" and a tip chosen by advanced level.
		NGUITools.SetActive(this.mLeveShowPanel, mPet.mLevel < 20);
		NGUITools.SetActive(this.mLevelTopPanel, mPet.mLevel >= 20);
        mLevelTopLabel.text = string.Format("Lv.{0}", 20);
		mLevelTipsLabel.text = mPet.mAdvancedLevel < getPetMaxAdvancedLevel(mPet) ? LanguageMgr.languageData.petNest_levelUpperLimit2 : LanguageMgr.languageData.petNest_levelUpperLimit;
        modelLoader.SetData(mPet.mAppearanceData);
		mPetNameLabel.text = mPet.mName;
		mPetNameLabel.color = CardUtil.GetPetCardTextColor(mPet.mQua);
		mCardExpPreviewItem.SetBgVisible(false);
		// The same level is passed as current and target, with 0 extra experience, so the bar
		// shows only the pet's present experience against GetLevelUpgradeExp.
		mCardExpPreviewItem.SetData(mPet.mLevel,mPet.mLevel,mPet.mExp,
			0,mPet.GetLevelUpgradeExp());
		mExpRateLabel.text = string.Format(LanguageMgr.languageData.petAdvence_addExp,mPetNest.mAddExpSpeed);
		NGUITools.SetActive(mIsFight, mPet.mIsFight);
		mSkill1.SetData(mPet.mManualSkill.mName,mPet.mManualSkillLevel);
		mSkill2.SetData(mPet.mPassiveSkill.mName,mPet.mPassiveSkillLevel);
		mMoodNameLabel.text = mPet.mMoodLevelInfo.mName;
		mMoodIcon.spriteName = "petMoodIcon-"+mPet.mMoodLevel;
		mMoodValueLabel.text = string.Format(LanguageMgr.languageData.petNest_moodValue,mPet.mMoodValue);
		// The mood's mAddExp is scaled by 100 before formatting, so a value of 0.2 would show as
		// 20.
		mExpUpRateLabel.text = string.Format(LanguageMgr.languageData.petNest_getExp, mPet.mMoodLevelInfo.mAddExp * 100);
		// A fighting pet gets the petNest_cancelBattle text, any other pet petNest_setBattle.
		mFightStateLabel.text = mPet.mIsFight ? LanguageMgr.languageData.petNest_cancelBattle : LanguageMgr.languageData.petNest_setBattle;
		
		// With an egg present the light and effect show and no countdown runs; without one the
		// countdown runs toward mGenerateEggTime.
		NGUITools.SetActive(mChestCountDown.gameObject,!mPetNest.mHasPetEgg);
		NGUITools.SetActive(mChestLight,mPetNest.mHasPetEgg);
		NGUITools.SetActive(mChestEffect,mPetNest.mHasPetEgg);
		if(mPetNest.mHasPetEgg == false) {
			StartChestTimeCountDown(mPetNest.mGenerateEggTime);
		}
		
		// The experience timer targets 3600 after the last experience gain, e.g. last gain 1000
		// and now 2000 gives a 2600 countdown.
		StartExpTimeCountDown(mPetNest.mLastAddPetExpTime + 3600);
		
		// Applies the evolve effect rule at once for the new pet instead of waiting for a button
		// state change.
		OnEvolveStateChange(UIButtonColor.State.Normal);
	}
	
	private void OnEvolveStateChange(UIButtonColor.State state)
	{
		// The effect shows only while the button is in its Normal state and the pet can advance,
		// so hover, press or disabled states hide it.
		ShowEvolevEffect(state == UIButtonColor.State.Normal && getPetCanAdvanced(mPet));
	}
	
	private void ShowEvolevEffect(bool show)
	{
		NGUITools.SetActive(evolevEffect.gameObject,show);
	}
	
	private void StartChestTimeCountDown(int happenTime)
	{
		// Both times are in GetNowUnixTicks units; gapTime is what remains until the egg is ready.
		int gapTime = happenTime - TimeUtil.GetNowUnixTicks();

        // A time already reached, or a zero gap, switches the chest straight to its ready look.
        bool gapTimeIsZero = gapTime <= 0;
        if (gapTimeIsZero)
        {
            FreshChestTime(true,true);
        }
        else
        {
            NGUITools.SetActive(mChestLight, false);
            NGUITools.SetActive(mChestEffect, false);

            mChestCountDown.SetValue(gapTime, true);
            // When the countdown ends, the same ready look is applied as for an elapsed time.
            mChestCountDown.onCountFinishHandler = delegate ()
            {
                FreshChestTime(true,true);
            };
        }
	}
	
	private void FreshChestTime(bool gapTimeIsZero, bool freshCall = true)
	{
        NGUITools.SetActive(mChestLight, true);
        NGUITools.SetActive(mChestEffect, true);
		NGUITools.SetActive(mChestCountDown.gameObject,false);
	}
	
	private void StartExpTimeCountDown(int happenTime)
	{
		int gapTime = happenTime - TimeUtil.GetNowUnixTicks();

        // An elapsed or zero gap stops the label instead of starting a countdown.
        if (gapTime <= 0)
        {
            FreshExpTime();
        }
        else
        {
            mExpCountDown.SetValue(gapTime, true);
            // On finish the label is only stopped; no experience refresh happens here.
            mExpCountDown.onCountFinishHandler = delegate ()
            {
                FreshExpTime();
            };
        }
	}
	
	private void FreshExpTime()
	{
        mExpCountDown.run = false;
	}
}
