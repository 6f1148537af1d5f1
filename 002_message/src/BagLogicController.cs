/*
 * Shows the prompts for full inventory packages and sends the player either to the matching bag
 * view or to a capacity purchase. The Check methods ask the IUser module about capacity and, when
 * it fails, return false after calling a Handle method that builds a localized message box.
 * PackageCapacityUtil converts between ResourceType and PackageType, so each query and message can
 * start from either one. Box buttons lead to OpenBagPag, which leaves the summary state for the
 * lobby before opening a view, or to ExpandPackageCapacity. ExpandPackageCapacity subscribes a
 * callback for the purchase reply, and that callback unsubscribes itself when the reply arrives.
 */
using System;
using UnityEngine.UI;

public class BagLogicController : GameUIController
{
	public BagLogicController()
	{
	}

	/// <summary>
	/// Returns true when the capacity query passes. Otherwise it shows the max-capacity box using
	/// the max the query reported and returns false. The query's last argument is false here, while
	/// HandleBagCapactity passes true.
	/// </summary>
	public  bool CheckHandleBagMaxCapactity(
	ResourceType resourceType, 
	bool isShowClear = false)
	{
		int total;
		int max;
		if(!GetGameModule<IUser>().CheckResourcePackageCapacity(resourceType, out total, out max, false))
		{
			HandleBagMaxCapactity(PackageCapacityUtil.GetPackageTypeByResourceType(resourceType), max, isShowClear);
			return false;
		}
		return true;
	}

	/// <summary>
	/// Runs the capacity query only to read max and ignores its result, so the box appears whether
	/// or not the package is full, and it has no clear button.
	/// </summary>
	public void HandleBagMaxCapactity(ResourceType resourceType)
	{
		int total;
		int max;
		GetGameModule<IUser>().CheckResourcePackageCapacity(resourceType, out total, out max, false);
		HandleBagMaxCapactity(PackageCapacityUtil.GetPackageTypeByResourceType(resourceType), max);
	}

	/// <summary>
	/// Converts the package type to its resource type for the query, then goes through the same
	/// message path.
	/// </summary>
	public void HandleBagMaxCapactity(PackageType packageType)
	{
		int total;
		int max;
		GetGameModule<IUser>().CheckResourcePackageCapacity(PackageCapacityUtil.GetResourceTypeByPackageType(packageType), out total, out max, false);
		HandleBagMaxCapactity(packageType, max);
	}

	/// <summary>
	/// With isShowClear the box has two buttons: confirm opens the package's bag view and the other
	/// just closes. Without it, one button closes the box.
	/// </summary>
	public void HandleBagMaxCapactity(
		PackageType packageType, 
		int max, 
		bool isShowClear = false)
	{
		string msg = string.Format(
			LanguageMgr.languageData.com_bag_isMax,
			PackageCapacityUtil.ConvertPackageName(packageType, true),max);
		if (isShowClear) {
			MessageBox(
				string.Empty,
				msg,
				delegate() {
					OpenBagPag(packageType);
				},
				true,
				delegate() {
					CloseMessageBox();
				},
				LanguageMgr.languageData.com_bag_clearBag,
				LanguageMgr.languageData.confirmBox_cancle,
				null,
				true,
				UIRichText.Direction.Center);

		} else {
			MessageBox(
				string.Empty,
				msg,
				delegate() { CloseMessageBox(); });
		}
	}

	/// <summary>
	/// Uses CheckPackageCanAdd instead of the capacity query. On failure it shows the
	/// purchase-or-tidy prompt, not the max-capacity box.
	/// </summary>
	public bool CheckHandleBagCapactity(PackageType packageType)
	{
		if(!GetGameModule<IUser>().CheckPackageCanAdd(packageType, true))
		{
			HandleBagCapactity(packageType);
			return false;
		}
		return true;
	}

	public bool CheckHandleBagCapactity(ResourceType resourceType)
	{
		if(!GetGameModule<IUser>().CheckResourcePackageCapacity(resourceType, true))
		{
			HandleBagCapactity(resourceType);
			return false;
		}
		return true;
	}

	public void HandleBagCapactity(PackageType packageType)
	{
		HandleBagCapactity(PackageCapacityUtil.GetResourceTypeByPackageType(packageType));
	}

	/// <summary>
	/// Queries with true to fetch total and max, then maps back to a package type so the message
	/// can name the package.
	/// </summary>
	public void HandleBagCapactity(ResourceType resourceType)
	{
		int total;
		int max;
		GetGameModule<IUser>().CheckResourcePackageCapacity(resourceType, out total, out max, true);
		PackageType packageType = PackageCapacityUtil.GetPackageTypeByResourceType(resourceType);
		ShowTwoOpMessage(packageType, total, max);
	}

	/// <summary>
	/// Nothing is shown here when JudgeBuyNumMax returns false, because that method has already
	/// shown its own "no more expansions" box.
	/// </summary>
	private void ShowTwoOpMessage(PackageType packageType, int total,  int max)
	{
		if(JudgeBuyNumMax(packageType))
		{

			string msg=string.Format(
				LanguageMgr.languageData.com_bag_bagCount_isMax,
				PackageCapacityUtil.ConvertPackageName(packageType, true),total, max);
			// In the summary state the second button is turned off (false, null), so only
			// expanding is offered. In other states the second button opens the bag for tidying.
			if(GameApp.Inst.StateMgr.GetCurrentState() is SummaryStateHandler)
			{
				MessageBox(
				LanguageMgr.languageData.com_bag_bagCount_notEnough,msg,
				delegate() {
					ExpandPackageCapacity(packageType);
				},
				false,
				null, 
				LanguageMgr.languageData.com_bag_bagCount_add,
				string.Empty, 
				delegate() { CloseMessageBox(); },
				true,
				UIRichText.Direction.Center);
			}
			else
			{
				MessageBox(
				LanguageMgr.languageData.com_bag_bagCount_notEnough,msg,
				delegate() {
					ExpandPackageCapacity(packageType);
				},
				true,
				delegate() {
					OpenBagPag(packageType);
				}, 
				LanguageMgr.languageData.com_bag_bagCount_add,
				LanguageMgr.languageData.com_bag_bagCount_neaten, 
				delegate() { CloseMessageBox(); },
				true,
				UIRichText.Direction.Center);

			}
		}
	}

	//判断扩展次数是否已经用完了
	private bool JudgeBuyNumMax(PackageType packageType)
	{
		PackageInfo info = GetGameModule<IUser>().mUserInfo.GetPackageInfo(packageType);
		// True while purchases remain. For example, 3 bought with a limit of 5 gives true; 5 of 5
		// gives false.
		bool flag= info.mHasBuyCount < info.mMaxAddCount;
		if(!flag)
		{
			// With no purchases left, the summary state offers only an OK button. Other states
			// offer tidying, which opens the bag.
			if(GameApp.Inst.StateMgr.GetCurrentState() is SummaryStateHandler)
			{
				MessageBox(
					LanguageMgr.languageData.com_bag_bagCount_notEnough,
					LanguageMgr.languageData.com_bag_bagCount_notFight,
					delegate() { CloseMessageBox(); },
					false,
					null,
					LanguageMgr.languageData.global_prompt_OK,
					string.Empty,
					delegate() { CloseMessageBox(); },
					true,
					UIRichText.Direction.Center);
			}
			else
			{
				MessageBox(
					LanguageMgr.languageData.com_bag_bagCount_notEnough,
					LanguageMgr.languageData.com_bag_bagCount_toDo,
					delegate() {
						OpenBagPag(packageType);
					},
					true,
					null,
					LanguageMgr.languageData.com_bag_bagCount_neaten,
					LanguageMgr.languageData.global_prompt_NO,
					delegate() { CloseMessageBox(); },
					true,
					UIRichText.Direction.Center);
			}
		}
		return flag;
	}

	//打开到背包界面
	public void OpenBagPag(PackageType packageType)
	{
		//进入大厅状态，从结算界面点击整理跳转过来
		//只有从结算界面跳转过来才会切换状态
		if(GameApp.Inst.StateMgr.GetCurrentState() is SummaryStateHandler)
		{
			// The state changes to the lobby's main view only when arriving from the summary
			// screen, so the bag view opens inside the lobby.
			LobbyStateParam param = new LobbyStateParam();
			param.ViewTag = GameViewTag.lobbyMain;
			GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
		}
		// Closes every open view first, so the chosen bag view is the only one showing.
		CloseAllView();
		// Equip, treasure and equip pieces share the equip bag and pick tabs 0, 1 and 2. Any
		// package type not listed opens nothing. The battle-soul and pet views get no
		// onCloseHandler, so closing them does not call ReturnNormalView.
		switch (packageType) {
		case PackageType.PKG_GENERAL:
			
			BagController bagCtrl = GetController<BagController>(GameViewTag.bag);
			bagCtrl.selectIndex = 0;
			bagCtrl.onCloseHandler = ReturnNormalView;
			bagCtrl.SetViewActive(true);

			break;

		case PackageType.PKG_Item:

			PropItemBagController itemBagCtrl = GetController<PropItemBagController>(GameViewTag.propItemBag);
			itemBagCtrl.onCloseHandler = ReturnNormalView;
			itemBagCtrl.SetViewActive(true);

			break;

		case PackageType.PKG_EQUIP:

			OpenEquipPage(0);

			break;
		case PackageType.PKG_MAGIC_WEAPON:

			OpenMagicWeaponPage();

			break;
		case PackageType.PKG_TREASURE:

			OpenEquipPage(1);

			break;
		case PackageType.PKG_EQUIP_PIECES:

			OpenEquipPage(2);

			break;
		case PackageType.PKG_BATTLE_SOUL:

			FightSpiritBagController fightSpiritBagCtrl = GetController<FightSpiritBagController>(GameViewTag.fightSpiritBag);
			fightSpiritBagCtrl.SetViewActive(true);

			break;
		case PackageType.PKG_PET:
            PetBagController petBagCtrl = GetController<PetBagController>(GameViewTag.petBag);
            petBagCtrl.SetViewActive(true);
			break;
		}

	}

	/// <summary>
	/// 购买扩充背包空间
	/// </summary>
	/// <param name="packageType">所属资源包</param>
	public void ExpandPackageCapacity(PackageType packageType)
	{
		IUser userModule = GetGameModule<IUser>();
		PackageInfo info = userModule.mUserInfo.GetPackageInfo(packageType);
		//判断扩展次数是否已经用完了

		if(info.mHasBuyCount < info.mMaxAddCount)
		{
			// The price is read when the box opens, and the confirm delegate compares the diamond
			// count against that captured value.
			int price =userModule.mUserInfo.GetPackageInfo(packageType).GetBuyNeedMoney();
			MessageBox(
				LanguageMgr.languageData.com_bag_addBagCount,
				string.Format(LanguageMgr.languageData.com_bag_addBagCount_useGold,
				              ConfirmStrFormatUtil.GetGoldImgAndCount(price),
				              ConfirmStrFormatUtil.GetNormalCount(5),
				              ConfirmStrFormatUtil.GetImportantText(PackageCapacityUtil.ConvertPackageName(packageType, false))),
				delegate() {
					// If there are not enough diamonds, only a tip is shown and no request is
					// sent. The box closes in both branches.
					if(userModule.mUserInfo.mDiamond< price)
					{
						ShowMessageTip(LanguageMgr.languageData.activityPve_NoMoney);
					}
					else
					{
						// The callback is added before the request is sent so the reply reaches
						// it. Each accepted purchase adds one subscription, and the reply removes
						// it.
						userModule.mOnBuyPackageCapacityUICb=(OnBuyPackageCapacityCb)Delegate.Combine(userModule.mOnBuyPackageCapacityUICb, new OnBuyPackageCapacityCb(OnBuyPackageCapacityUICb));
						userModule.SendBuyPackageCapacityRequest(packageType);
					}
					CloseMessageBox();
				},
				true);
		}
		else
		{
			MessageBox(
				LanguageMgr.languageData.com_bag_bagCount_notAdd,
				LanguageMgr.languageData.com_bag_bagCount_notAddOther,
				delegate() { CloseMessageBox(); },
				false,
				null,
				LanguageMgr.languageData.pveRewardBox_known,
				string.Empty,
				null,
				true,
				UIRichText.Direction.Center);
		}
	}

	/// <summary>
	/// 购买回包
	/// </summary>
	/// <param name="retCode">Ret.</param>
	private void OnBuyPackageCapacityUICb(int retCode, PackageType packageType)
	{
		IUser userModule = GetGameModule<IUser>();
		// Unsubscribes first, so this handler runs once per request and doesn't pile up over
		// repeated purchases.
		userModule.mOnBuyPackageCapacityUICb = (OnBuyPackageCapacityCb)Delegate.Remove(userModule.mOnBuyPackageCapacityUICb, new OnBuyPackageCapacityCb(OnBuyPackageCapacityUICb));

		// A return code of 0 shows a success tip naming the package. Any other code goes to the
		// shared error handling.
		if(retCode==0)
		{
			ShowMessageTip(
				string.Format(LanguageMgr.languageData.com_bag_bagCount_addSucc, PackageCapacityUtil.ConvertPackageName(packageType, false)));
		}
		else
		{
			ProcessErrorCode(retCode);
		}
	}

	//打开装备界面
	private void OpenEquipPage(int selectIndex)
	{
		// selectIndex picks which tab of the equip bag opens.
		EquipBagController bagCtrl = GetController<EquipBagController>(GameViewTag.equipBag);
		bagCtrl.selectIndex = selectIndex;
		bagCtrl.onCloseHandler = ReturnNormalView;
		bagCtrl.SetViewActive(true);
	}
    
    //打开神兵背包界面
	private void OpenMagicWeaponPage()
	{
		MagicWeaponListController bagCtrl = GetController<MagicWeaponListController>(GameViewTag.magicWeapoList);
		bagCtrl.onCloseHandler = ReturnNormalView;
		bagCtrl.SetViewActive(true);
	}
	
	/// <summary>
	/// 返回正常界面
	/// </summary>
	private void ReturnNormalView()
	{
		// Shows the lobby menu's footer again after a bag view that used this handler is closed.
		LobbyMenuController lobbyCtrl = GetController<LobbyMenuController>(GameViewTag.lobbyMenu);
		lobbyCtrl.footStoneController.SetViewActive(true);
	}
}
