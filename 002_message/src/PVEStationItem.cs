/*
 * A clickable station marker on the map, linked to one section and one 3D building. SetData picks
 * its state and shows the name, stars, player head and unlock-level tip. Pressing shrinks both the
 * marker and the building, and clicking reports the section and state to the owner's handler.
 */
using System;
using UnityEngine;
using ArtSharedDll;
using Logic;

public class PVEStationItem : UIStyleStateItem {

	public delegate UserInfo GetUserInfo();

	public enum StationState {
		hasDone,
		doing,
		unOpen,
	}

	public delegate void OnPVEStationItemClick(PveSection mSection, StationState state);

	#region Common UI Component
	public PVESceneData.Building buildingType;
	public UIWidget depthWidget;
	public UILabel stationNameLabel;
	public UILabel starLabel;
	public UISprite stationSprite;
	public GameObject starContainer;
	#endregion

	private PveSection mPveSection;
	private PVESceneData mPveSceneData;
	private Vector3 mBuildSceneScale;

	#region Follow Building Model Scale:ui

	public Color normalNameGraColor;
	public Color disableNameGraColor;
	public UISprite nameBgSprite;
	public UISprite inBattleSignSpr;
	#endregion


	#region Special Effect
	public GameObject newOpenEffectObj;
	public GameObject doingEffectObj;
	#endregion

	#region Control
	public OnPVEStationItemClick onPVEStationItemClickHandler;
	#endregion

	#region Current Challenger Need
	public GameObject headContainer;
	public CardHeadTexture headTexture;
	public GetUserInfo getUserInfo;
	public UIRichText openLevelTips;
	#endregion

	private string mSectionImg;

    private PVEStationItem.StationState mState;
    /// <summary>
    /// Write-only, so the state is read through mState, as in OnClick.
    /// </summary>
    private StationState curState { set { this.mState = value; } }


	#region API
	/// <summary>
	/// Needs getUserInfo to be set first, because it is called at once. The state order is passed,
	/// then locked, then open. The state name becomes styleState, which the base class matches
	/// against StationState (see stateType).
	/// </summary>
	public void SetData(PveSection pveSection, PVESceneData pveSceneData) {
		
		UserInfo userinfo = getUserInfo();
		mPveSection = pveSection;
		mPveSceneData = pveSceneData;
		mBuildSceneScale = mPveSceneData.transform.localScale;
		stationNameLabel.text = pveSection.mName;

		starLabel.text = pveSection.GetSectionSatrCount() + "/" + pveSection.GetSectionMaxStarCount();

		NGUITools.SetActive(openLevelTips.gameObject, false);

		if (pveSection.HasPassed()) {
			curState = StationState.hasDone;
		} else if (pveSection.mLocked) {
			curState = StationState.unOpen;
			ShowOpenLevelTips();
		} else {
			curState = StationState.doing;
			headTexture.SetData(userinfo.mMainGeneralsCard.mHead, userinfo.mMainGeneralsCard.mPreHead,3);
		}

        styleState = mState.ToString();

		// The player head also marks the last passed section when the next one is still locked.
		if (pveSection.HasPassed() && pveSection.NextSection != null && pveSection.NextSection.mLocked) {
			NGUITools.SetActive(headContainer.gameObject, true);
			headTexture.SetData(userinfo.mMainGeneralsCard.mHead, userinfo.mMainGeneralsCard.mPreHead, 3);
		}
	}

	/// <summary>
	/// The tip shows only on the first locked section after a passed one, and only while the player
	/// level is below mUnlockLevel.
	/// </summary>
	private void ShowOpenLevelTips() {
		if (mPveSection.PreSection != null && mPveSection.PreSection.HasPassed() && mPveSection.mLocked) {
			int needLevel = mPveSection.mUnlockLevel;
			if (getUserInfo().mLevel < needLevel) {
				NGUITools.SetActive(openLevelTips.gameObject, true);
				openLevelTips.text = string.Format(LanguageMgr.languageData.pveLevelLimit, "<font name='Arial'>" + needLevel + "</font>");
			} else {
				NGUITools.SetActive(openLevelTips.gameObject, false);
			}
		} else {
			NGUITools.SetActive(openLevelTips.gameObject, false);
		}
	}

	#endregion

	#region Unity MonoBehavior

	void OnClick() {
		if (onPVEStationItemClickHandler != null) {
			onPVEStationItemClickHandler(mPveSection, mState);
		}
		OnHover(false);
	}

	void OnPress(bool isPressed) {
		OnHover(isPressed);
	}

	private void OnHover(bool isOver) {
		// Over 0.2 s the marker shrinks to 0.85, and the building shrinks by 0.15 on each axis
		// from the scale saved in SetData.
		TweenScale.Begin(stationSprite.gameObject, 0.2f, isOver ? new Vector3(0.85f, 0.85f, 1) : new Vector3(1, 1, 1));
		TweenScale.Begin(mPveSceneData.gameObject, 0.2f, isOver ? mBuildSceneScale - new Vector3(0.15f, 0.15f, 0.15f) : mBuildSceneScale);
	}

	public void SetStationIcon(string iconName, Vector3 pos) {
	}
	#endregion

	protected override Type stateType {
		get { return typeof(StationState); }
	}
}
