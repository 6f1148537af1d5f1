/*
 * Runs a confirm window for buying or using one consumable of type endurance, energy or money.
 * Before opening, the caller sets mItemType and can set isShort and mNeedCount. OnOpenView
 * subscribes to the shop and item module callbacks and the three buttons, picks the matching shop
 * commodity, then fills the window through UpdateWindow. The buy and use buttons send requests; a
 * successful reply shows a tip and refreshes, while a failed one closes the window and reports the
 * error. OnCloseView removes every subscription OnOpenView added, so each open/close pair leaves
 * no handlers behind.
 */
using System.Collections.Generic;
using System;

public class BuySingleItemController : GameUIController
{
	/// <summary>
	/// isShort and mNeedCount only change the title text, and OnClickCloseBtn resets both.
	/// </summary>
	public bool isShort = false;
	public ItemType mItemType;

	public int mNeedCount = 0;


	private Commodity mCommodity;

	private NormalItem mNormalItem;

	/// <summary>
	/// Undoes each Combine and Add from OnOpenView, so reopening does not fire callbacks or clicks
	/// twice.
	/// </summary>
	protected override void OnCloseView()
	{
		
		CoverMask(false);
		
		IShop mall = GetGameModule<IShop>();
		mall.mOnBuyCommodityCB = (OnBuyCommodityCB)Delegate.Remove(mall.mOnBuyCommodityCB, new OnBuyCommodityCB(OnBuyCommodityCB));
		
		IItem itemModule = GetGameModule<IItem>();
		itemModule.mOnUseItemCb=(OnUseItemCb)Delegate.Remove(itemModule.mOnUseItemCb,new OnUseItemCb(OnUseItemCb));
		
		BuyItemConfirmBoxWindow view = GameView<BuyItemConfirmBoxWindow>();
		EventDelegate.Remove(view.useBt.onClick, OnClickUseBtn);
		EventDelegate.Remove(view.confirmBt.onClick, OnClickBuyBtn);
		EventDelegate.Remove(view.forceCloseBt.onClick, OnClickCloseBtn);
	}
	
	protected override void OnOpenView()
	{
		CoverMask(true);
		
		IItem itemModule = GetGameModule<IItem>();
		itemModule.mOnUseItemCb=(OnUseItemCb)Delegate.Combine(itemModule.mOnUseItemCb,new OnUseItemCb(OnUseItemCb));

		IShop mall = GetGameModule<IShop>();
		mall.mOnBuyCommodityCB = (OnBuyCommodityCB)Delegate.Combine(mall.mOnBuyCommodityCB, new OnBuyCommodityCB(OnBuyCommodityCB));
		
		// Only these three item types have a commodity. For any other type an error is logged and
		// mCommodity keeps its earlier value.
		switch (mItemType)
		{
		case ItemType.IT_AddEndurance:
			mCommodity = mall.GetEnduranceItemCommodity();
			break;
		case ItemType.IT_AddEnergy:
			mCommodity = mall.GetEnergyItemCommodity();
			break;
		case ItemType.IT_AddMoney:
			mCommodity = mall.GetMoneyItemCommodity();
			break;
		default:
			LogWrapper.LogError("未对当前类型" + mItemType + "的逻辑 进行编码！");
			break;
		}
		
		BuyItemConfirmBoxWindow view = GameView<BuyItemConfirmBoxWindow>();
		EventDelegate.Add(view.useBt.onClick, OnClickUseBtn);
		EventDelegate.Add(view.confirmBt.onClick, OnClickBuyBtn);
		EventDelegate.Add(view.forceCloseBt.onClick, OnClickCloseBtn);
		
		UpdateWindow();
	}
	
	
	private void UpdateWindow()
	{

        IItem itemModule = GetGameModule<IItem>();
		Item existItem=itemModule.GetItemByTemplateId(mCommodity.mResourceId);
		// Counts as 0 when the player owns no item with the commodity's resource id.
		int existCount=existItem!=null?existItem.mCount:0;
		string needCountDesStr=string.Empty;
		// The need-count rich text is built only for a positive count, with the icon and count put
		// in through Replace on {0} and {1}.
		if(mNeedCount>0)
		{
			needCountDesStr=(
			
			"<font name='Arial' size='18'><effect style='outline' color='#002d7f' x='2' y='2'>"+
			
			"<gradient topColor='#ffffff' bottomColor='#d2fffc'>("+LanguageMgr.languageData.shop_needStr+"<img name='{0}'></img>{1})</gradient>"
			+"</effect>"+
			"</font>"
			
			).Replace("{0}",ItemLogicUtil.GetItemResIconByType(mItemType))
			.Replace("{1}",mNeedCount.ToString());
		}
		
		// When short, the title is the effect name, the not-enough text and the need text.
		// Otherwise it is text_propBuy_3 followed by the effect name.
		string titleDesStr=
			isShort?
				ItemLogicUtil.GetItemEffectNameByType(mItemType)+LanguageMgr.languageData.shop_notEnough+needCountDesStr
				:LanguageMgr.languageData.text_propBuy_3+ItemLogicUtil.GetItemEffectNameByType(mItemType);
		
		// Each color attribute is red when its count is zero or less and green otherwise. One
		// applies to the remaining buy count, the other to the owned count.
		string propInfoStr=string.Format(LanguageMgr.languageData.text_propBuy_now, 
			ItemLogicUtil.GetItemNameByType(mItemType),
		        existCount<=0?"0":existCount.ToString(),GetBuyCount(),
		                 GetBuyCount()<=0?"color='#FF0000'":"color='#00FF00'",
		                 existCount<=0? "color='#FF0000'":"color='#00FF00'");
		                 
		string buyCostStr= "<img name='cash'></img>"+GetBuyCost()+LanguageMgr.languageData.text_propBuy_3;
		string useBtnString=LanguageMgr.languageData.propItem_use;
		
		// Makes the window visible before filling it, because the reply callbacks also call
		// UpdateWindow.
		if(!IsActive())
		{

			SetViewActive(true);
		}

		BuyItemConfirmBoxWindow view = GameView<BuyItemConfirmBoxWindow>();
		
		LogWrapper.LogInfo(propInfoStr);
		
		List<Item> items = itemModule.mAllItem;
		Item filterItem= FilterItems(items,mItemType);
		PropItemVO propItemVo;
		// With no owned item of this type, the first template of the type is shown with count 0,
		// so the type needs at least one template.
		if(filterItem==null)
		{
			List<ItemTemplate> itemTemplateList = itemModule.GetItemTemplateListByType(mItemType);
			propItemVo = PropItemVOUtil.CreatPropItemVO(itemTemplateList[0], 0);
		}
		else
		{
			ItemTemplate t = itemModule.GetItemTemplate(filterItem.mTemplateId);
			// When the commodity's own item is owned, its template and count are used instead of
			// the first owned item of the type.
			if(existItem!=null)
			{
				t = itemModule.GetItemTemplate(existItem.mTemplateId);
			}
			propItemVo = PropItemVOUtil.CreatPropItemVO(t, (existItem!=null) ? existItem.mCount : filterItem.mCount);
		}
        // Use is enabled only when an item of this type is owned, and buy only while the buy count
        // is above 0. The last SetData argument tells whether the diamonds cover the cost.
        view.useBt.isEnabled = (filterItem != null);
		view.confirmBt.isEnabled = GetBuyCount()>0;
		view.SetData(
			titleDesStr,
			propInfoStr,
			true,
			buyCostStr,
			useBtnString,
			true,
			false,
			propItemVo,
			GetGameModule<IUser>().mUserInfo.mDiamond>=GetBuyCost()
		);
	}
	
	private int GetBuyCount()
	{
		return GetGameModule<IShop>().GetComodityBuyCount(ShopType.ST_Item,mCommodity.mId);
	}
	
	private int GetBuyCost()
	{
		return GetGameModule<IShop>().GetCommodityBuyShowMoney(ShopType.ST_Item,mCommodity.mId);
	}
	
	#region event
	
	private void OnClickUseBtn()
	{
		IItem itemModule = GetGameModule<IItem>();

		List<Item> items = itemModule.GetItemListByType(mItemType);
		// Sorting by template id makes the use button always use one unit of the lowest-id item.
		// mNormalItem is kept so OnUseItemCb can read mParam1 for its tip.
		items.Sort((x,y)=>{
			return x.mTemplateId.CompareTo(y.mTemplateId);
		});
		mNormalItem=itemModule.GetItemByTemplateId(items[0].mTemplateId) as NormalItem;
		itemModule.SendUseOtherItemRequest(items[0].mId, 1);

	}
	
	private void OnClickBuyBtn()
	{

		GetGameModule<IShop>().SendBuyCommodityRequest(ShopType.ST_Item, mCommodity.mId, 1);
	}
	
	
	
	
	/// <summary>
	/// On success a "+1" tip is shown and the window refreshes in place. On failure the window
	/// closes before the error is processed.
	/// </summary>
	private void OnBuyCommodityCB(int error_code, ShopType type, int commodity_id)
	{
		if (error_code == 0)
		{
			ShowMessageTip(ItemLogicUtil.GetItemNameByType(mItemType)+"+1");
			UpdateWindow();
		}
		else
		{
			OnClickCloseBtn();
			ProcessErrorCode(error_code);
		}
	}
	
	private void OnUseItemCb(int error_code,ResourceRewardInfo info)
	{
		if (error_code == 0)
		{
			ShowMessageTip(string.Format("{0}+{1}",ItemLogicUtil.GetItemEffectNameByType(mItemType),mNormalItem.mParam1));
			UpdateWindow();
		}
		else
		{
			OnClickCloseBtn();
			ProcessErrorCode(error_code);
		}
	}

	/// <summary>
	/// Clearing the need fields means the next opening starts as a plain purchase unless the caller
	/// sets them again.
	/// </summary>
	private void OnClickCloseBtn()
	{
		mNeedCount = 0;
		isShort = false;
		SetViewActive(false);
	}
	
	#endregion

	/// <summary>
	/// Returns the first item of the given type in list order, or null if there is none.
	/// </summary>
	private  Item FilterItems(List<Item> items,ItemType type)
	{
		for (int i = 0; i < items.Count; i++)
        {
            Item item = items[i];
            if (item.mType == type)
            {
				return  item;
            }
        }
		return null;
	}
}
