/*
 * Fills the player-info window's labels, exp bar, head image and two recover items from a
 * UserInfo. SetData is the full fill and also installs the callbacks the controller placed in the
 * public fields. FreshData only rewrites the resource counts and bar values.
 */
using UnityEngine;
using Logic;

public class LobbyUserInfoWindow : UIBasePane
{
	public UIButton closeBt;
	public UIButton settingBt;
	public UIButton reChangeBt;

	public UILabel power;
	public UILabel nameLabel;
	public UILabel viplevelLabel;
	public UIButton vipButton;
	// 进度.
	public ExpGrowAniProgressBar expGrowAni;
	// 家族.
	public UILabel familyNameLabel;

	// 水晶.
	public UILabel cashLabel;
	// 金钱.
	public UILabel moneyLabel;
	// 藏宝符.
	public UILabel geneSoul;
	// 元灵.
	public UILabel soul;
	// 体力.
	public ResRecoverItem staminaItem;
	// 能量.
	public ResRecoverItem energryItem;

	// callback
	public ExpGrowAniProgressBar.OnGetCurrentLevelUpExpHandler onGetCurLevUpHandler;
	/// <summary>
	/// These must be set before SetData, which copies them into the recover items.
	/// </summary>
	public UITimeCountDownLabel.OnTimeCountFinishHandler onEnergryItemCountFinishHandler;
	public UITimeCountDownLabel.OnTimeCountFinishHandler onStaminaItemCountFinishHandler;

	public CardHeadTexture headCardTexture;
	public Color noFamilyNameColor;
	public Color haveFamilyNameColor;

	/// <summary>
	/// The callbacks are copied into the child items before those items get their data, because
	/// ResRecoverItem.SetData hands its own handler to its countdown label at that point.
	/// </summary>
	public void SetData(UserInfo userInfo, int totalPower, int levelCurExp, int leftStaminaTime, int totalLeftStaminaTime, int maxEnergry,
		int leftEnergryTime, int totalLeftEnergryTime, string accoudId, int mainCardQua, string familyName)
	{
		power.text = UIUtil.GetBitmapNumberWithPrefix(totalPower, "y");
		viplevelLabel.text = userInfo.mVipLevel.ToString();
		expGrowAni.onGetCurLevUpExpHandler = this.onGetCurLevUpHandler;

		// 刷新事件.
		energryItem.onCountFinishHandler = onEnergryItemCountFinishHandler;
		staminaItem.onCountFinishHandler = onStaminaItemCountFinishHandler;

		expGrowAni.SetData(userInfo.mLevel, userInfo.mExp, 0);
		cashLabel.text = userInfo.mDiamond.ToString();
		moneyLabel.text = userInfo.mMoney.ToString();
		geneSoul.text = userInfo.mSoul.ToString();

		staminaItem.SetData(userInfo.mMaxEndurance, userInfo.mEndurance, leftStaminaTime, totalLeftStaminaTime);
		energryItem.SetData(maxEnergry, userInfo.mEnergy, leftEnergryTime, totalLeftEnergryTime);

		soul.text = userInfo.mSoulJade.ToString();
		nameLabel.text = accoudId;
		// The name is colored by the quality of the main general card, taken as a general-type
		// card.
		nameLabel.color = CardUtil.GetICardTextColor(mainCardQua, CardType.CT_General);
		headCardTexture.SetData(userInfo.mMainGeneralsCard.mHead, userInfo.mMainGeneralsCard.mPreHead, CardLevel.CL_SL);
		// A null or empty family name picks the no-family color and the localized no-faction tip.
		// Any other name uses the have-family color and the name itself.
		familyNameLabel.color = !string.IsNullOrEmpty(familyName) ? haveFamilyNameColor : noFamilyNameColor;
		if (string.IsNullOrEmpty(familyName))
		{
			familyNameLabel.text = LanguageMgr.languageData.userInfo_nofactiontips;
		}
		else
		{
			familyNameLabel.text = familyName;
		}
	}

	public void FreshUserName(string accoudId)
	{
		nameLabel.text = accoudId;
	}

	/// <summary>
	/// Unlike SetData, this leaves the countdown labels running and only updates counts and bar
	/// fills.
	/// </summary>
	public void FreshData(UserInfo userInfo, int maxEnergry)
	{
		cashLabel.text = userInfo.mDiamond.ToString();
		moneyLabel.text = userInfo.mMoney.ToString();
		geneSoul.text = userInfo.mSoul.ToString();

		soul.text = userInfo.mSoulJade.ToString();

		staminaItem.FreshValue(userInfo.mMaxEndurance, userInfo.mEndurance);
		energryItem.FreshValue(maxEnergry, userInfo.mEnergy);
	}
}
