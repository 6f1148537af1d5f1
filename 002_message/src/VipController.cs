/*
 * Drives the VIP view. On open it wires the window's slider and buttons, subscribes to the VIP
 * module's box-query and daily-reward callbacks, and fills the window. On close it removes the
 * same bindings and disposes the window. FreshView builds one page for each VIP level from 0 up to
 * the next level and shows the progress toward it; it runs again after a daily reward is taken
 * successfully. The page the window reports as current is kept so the take button can send its
 * level to the server.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class VipController : GameUIController
{
	/// <summary>
	/// Daily reward entries copied from the VIP module in FreshView, which sets them before
	/// GetDataSourceArrayList reads them.
	/// </summary>
	private List<VipDailyReward> vipDayList;
	/// <summary>
	/// The page the window last reported. It is assigned only in OnChangePageHandler and is read by
	/// the take handler.
	/// </summary>
	private VipContentVO curVipContent;

	protected override void OnOpenView()
	{
		base.OnOpenView();
		CoverMask( true );
		// Going back from the menu hides this view and shows the lobby main view.
		ShowMenu( true, delegate()
		            {
			SetViewActive( false );
			GetController<LobbyMainController>( GameViewTag.lobbyMain ).SetViewActive( true );
		});
		VipWindow window = GameView<VipWindow>();
		EventDelegate.Set(window.slider.onChange, OnSliderValueChangeHandler);
		EventDelegate.Set(window.rechargeBtn.onClick, OnClickRechargeBtn);
		EventDelegate.Set(window.vipBoxBtn.onClick, OnClickVipBoxBtn );
		EventDelegate.Set (window.leftButton.onClick, OnClickLeftBtn);
		EventDelegate.Set (window.rightButton.onClick, OnClickRightBtn);
		IVip vipModule = GetGameModule<IVip>();
		// Assigned with =, replacing any earlier callback; OnCloseView removes them with -=.
		vipModule.mOnQueryVipboxRewardCb = QueryVipboxRewardCb;
		vipModule.mOnTakeDailyRewardCb = TakeDailyRewardCb;

		FreshView();
	}

	protected override void OnCloseView()
	{
		VipWindow window = GameView<VipWindow>();
		EventDelegate.Remove(window.slider.onChange, OnSliderValueChangeHandler);
		EventDelegate.Remove(window.rechargeBtn.onClick, OnClickRechargeBtn);
		EventDelegate.Remove( window.vipBoxBtn.onClick, OnClickVipBoxBtn );
		EventDelegate.Remove( window.leftButton.onClick, OnClickLeftBtn );
		EventDelegate.Remove( window.rightButton.onClick, OnClickRightBtn );
		IVip vipModule = GetGameModule<IVip>();
		vipModule.mOnQueryVipboxRewardCb -= QueryVipboxRewardCb;
		vipModule.mOnTakeDailyRewardCb -= TakeDailyRewardCb;
		// Passes the same card-logic click handler and take handler that FreshView gave SetData,
		// so the window can unsubscribe them.
		window.Dispose(GetController<CardLogicController>( GameViewTag.cardLogic ).HandleClickSmallItem, OnClickTakeBtnHandler);
		CoverMask( false );
		base.OnCloseView();
	}

	private void FreshView()
	{
        IVip vipModule = GetGameModule<IVip>();
        IUser userModule = GetGameModule<IUser>();
		// Progress toward the next level as a fraction, e.g. 300 exp against an upgrade cost of
		// 1200 gives 0.25.
		float sliderValue = (float)userModule.mUserInfo.mVipExp * 1f / ( userModule.GetVipLevelUpgradeExp() * 1f );
		vipDayList = vipModule.mVipDailyRewards;
		VipWindow window = GameView<VipWindow>();
		ArrayList dataSource = GetDataSourceArrayList();
		window.SetData((int)userModule.mUserInfo.mVipLevel, userModule.GetVipMaxLevel(), sliderValue, vipModule.GetCurVipLevelUpgradeNeedGold(), dataSource, OnChangePageHandler, GetController<CardLogicController>( GameViewTag.cardLogic ).HandleClickSmallItem, OnClickTakeBtnHandler);
	}

	private void OnSliderValueChangeHandler()
	{		
		VipWindow window = GameView<VipWindow>();
		UISlider slider = window.slider;
		UISprite foreSprite = window.foreSprite;
		UISprite thumbela = window.thumbSprite;
		float thumbWidth = thumbela.localSize.x;
		// Hides the thumb when the filled width is 2 or less. Below the thumb's own width, the
		// thumb shrinks to the filled width: a 400-wide fill at 0.05 gives 20, so a 30-wide thumb
		// becomes 20 wide.
		NGUITools.SetActive(thumbela.gameObject, foreSprite.width * slider.value > 2f);
		if (foreSprite.width * slider.value < thumbWidth)
		{			
			thumbela.width = Mathf.RoundToInt(foreSprite.width * slider.value);
		}
		else
		{
			thumbela.MakePixelPerfect();
		}
	}

	private void OnClickRechargeBtn()
	{
		SetViewActive(false);
		GetController<ChargeController>( GameViewTag.charge ).SetViewActive( true );
	}

	private void OnClickVipBoxBtn()
	{
		GetGameModule<IVip>().SendQueryVipboxRewardRequest();
	}

	private void QueryVipboxRewardCb(int error_code)
	{
		// 0 means success; any other code is shown as a message tip.
		if (error_code == 0)
		{	
			SetViewActive(false);
			PropShopVipBoxController viewController = GetController<PropShopVipBoxController>(GameViewTag.vipBox);
			viewController.SetViewActive( true );
		}
		else
		{
			ProcessErrorCode(error_code, ShowMessageType.messageTip);
		}
	}

	private void OnClickLeftBtn()
	{
		VipWindow window = GameView<VipWindow>();
		window.swipCom.PageUp();
	}

	private void OnClickRightBtn()
	{
		VipWindow window = GameView<VipWindow>();
		window.swipCom.PageDown();
	}

	private void OnChangePageHandler( VipContentVO vipContent )
	{
		curVipContent = vipContent;
	}

	private void OnClickTakeBtnHandler()
	{
		GetGameModule<IVip>().SendTakeDailyRewardRequest( curVipContent.curLevel );		
	}

	private void TakeDailyRewardCb( int error_code )
	{
		if ( error_code == 0 )
		{
			ShowMessageTip( LanguageMgr.languageData.registerRaw_ReceiveSuccess );		
			// Rebuilds all pages so the claimed reward's new status is shown.
			FreshView();
		}		
		else
		{
			ProcessErrorCode(error_code, ShowMessageType.messageTip);
		}
	}

	/// <summary>
	/// Builds a page for level 0, then for levels 1 up to the next level, capped at the maximum.
	/// For example, current 3 with max 10 gives levels 0 to 4, while current 10 gives 0 to 10.
	/// </summary>
	private ArrayList GetDataSourceArrayList()
	{
		IUser userModule = GetGameModule<IUser>();
		int curVipLevel = (int)userModule.mUserInfo.mVipLevel;
		int highestVipLevel = userModule.GetVipMaxLevel();
		IVip vipModule = GetGameModule<IVip>();
		List<VipContentVO> vopItem = new List<VipContentVO>();

		VipContentVO zeroVIPItem = new VipContentVO();
		zeroVIPItem.curLevel = 0;
		zeroVIPItem.needGold = 0;
		zeroVIPItem.powerStr = vipModule.GetVipDesc( 0 );
		zeroVIPItem.rewardsLevel = 1;
		// The level 0 page shows level 1's daily rewards and can never be claimed. A level-1 entry
		// must exist, because zeroReward is dereferenced.
		VipDailyReward zeroReward = vipDayList.Find( item => ( 1 == item.mVipLevel ) );
		zeroVIPItem.dailyRewards = DailyQuestResourceRewardToVo(zeroReward.mRewards);
		zeroVIPItem.status = VipDailyRewardStatus.VDRS_CanntRecive;

		vopItem.Add (zeroVIPItem);
		int t =  curVipLevel >= highestVipLevel ? highestVipLevel : curVipLevel + 1;
		for( int i=1; i<=t; ++i )
		{
			VipContentVO tempVo = new VipContentVO();
			// Levels with no daily-reward entry are skipped, so a page's index need not equal its
			// level.
			VipDailyReward temp = vipDayList.Find( item => ( i == item.mVipLevel ) );
			if( null == temp )
			{
				continue;
			}
			tempVo.curLevel = i;
			tempVo.needGold = vipModule.GetVipLevelNeedGold( i );
			tempVo.powerStr = vipModule.GetVipDesc(i);
			tempVo.rewardsLevel = i;
			tempVo.dailyRewards = DailyQuestResourceRewardToVo( temp.mRewards );
			tempVo.status = temp.mStatus;
			vopItem.Add( tempVo );
		}
		return new ArrayList( vopItem );
	}

	private List<GameSmallHeadItemVO> DailyQuestResourceRewardToVo( List<DailyQuestResourceReward> mRewards )
	{
		List<GameSmallHeadItemVO> itemList = new List<GameSmallHeadItemVO>();
		for( int i=0; i<mRewards.Count; ++i )
		{		
			GameSmallHeadItemVO vOitem = GameSmallHeadItemVOUtil.CreatSmallHeadItemVO( mRewards[i], mRewards[i].mRewardCount );
			itemList.Add( vOitem );

		}
		return itemList;
	}
}

public class VipContentVO
{
	public int curLevel;
	public int needGold;
	public string powerStr;
	public int rewardsLevel;
	public List<GameSmallHeadItemVO> dailyRewards;
	public VipDailyRewardStatus status;
}
